// Stand-in for the Android device bridges: local notifications, the native share/browser/mail/rating plugin and the Java bridge.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Notifications are printed and listed in Calls; nothing is shown.</summary>
public static class LocalNotification
{
    public static readonly List<string> Calls = new List<string>();
    static void Tell(string line) { Calls.Add(line); Console.WriteLine(line); }

    public static void SendNotification(int id, long delayMs, string title, string message, Color32 bgColor,
        bool sound, bool vibrate, bool lights, string bigIcon, string soundName = null, string channel = "default") =>
        Tell("[notify] id=" + id + " delay=" + delayMs + "ms title=" + title + " text=" + message);

    public static void SendRepeatingNotification(int id, long delayMs, long intervalMs, string title, string message, Color32 bgColor,
        bool sound, bool vibrate, bool lights, string bigIcon, string soundName = null, string channel = "default") =>
        Tell("[notify] id=" + id + " delay=" + delayMs + "ms every=" + intervalMs + "ms title=" + title + " text=" + message);

    public static void CancelNotification(int id) => Tell("[notify] cancel id=" + id);

    public static void ClearNotifications() => Tell("[notify] clear");
}

/// <summary>The share plugin on a device that has none of the apps asked about: printed and listed in Calls.</summary>
public class NativeShareScript : MonoBehaviour
{
    public static readonly List<string> Calls = new List<string>();
    static void Tell(string line) { Calls.Add(line); Console.WriteLine(line); }

    public bool IsAppInstalled(string package)
    {
        Tell("[device] is " + package + " installed: no");
        return false;
    }

    public void OpenBrowser(string url) => Application.OpenURL(url);

    public void givestar() => Tell("[share] rate the game: no store app on this device");

    public void GmailToUs(string to, string body, string package, string subject) =>
        Tell("[mail] to=" + to + " subject=" + subject + " body=" + body);

    public void shareTxt(string text, string package) => Tell("[share] " + (string.IsNullOrEmpty(package) ? "" : package + ": ") + text);
}

namespace UnityEngine
{
    /// <summary>The Java bridge of a device that has not granted the phone permission: the activity and its services
    /// answer, getDeviceId throws, Settings.Secure gives the device's ANDROID_ID.</summary>
    public class AndroidJavaObject
    {
        internal AndroidJavaObject() { }
        public T Call<T>(string method, params object[] args) =>
            method == "getDeviceId" ? throw new UnityException("java.lang.SecurityException: no READ_PHONE_STATE permission") : Answer<T>(method);
        public T GetStatic<T>(string field) => Answer<T>(field);
        public T CallStatic<T>(string method, params object[] args) => Answer<T>(method);
        static T Answer<T>(string name) =>
            (T)(typeof(T) == typeof(string) ? (name == "getString" ? SystemInfo.deviceUniqueIdentifier : name.ToLowerInvariant()) : (object)new AndroidJavaObject());
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
