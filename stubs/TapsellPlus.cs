// Stand-in for the Tapsell Plus ads SDK: every request fills for the zone asked; a rewarded ad opens, rewards and closes.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TapsellPlusSDK
{
    public class TapsellPlusAdModel
    {
        public string responseId;
        public string zoneId;
    }

    public class TapsellPlusRequestError
    {
        public string message;
    }

    public class TapsellPlusErrorModel
    {
        public string errorMessage;
    }

    public class TapsellPlusNativeBannerAd
    {
        public string zoneId;
        public string title;
        public string description;
        public string callToActionText;
        public Texture2D landscapeBannerImage;

        // The SDK would route taps on these objects to the ad; nothing to do here.
        public void RegisterImageGameObject(GameObject image) { }
        public void RegisterHeadlineTextGameObject(GameObject headline) { }
        public void RegisterBodyTextGameObject(GameObject body) { }
        public void RegisterCallToActionGameObject(GameObject callToAction) { }
    }

    public static class TapsellPlus
    {
        static int nextResponse;
        // responseId -> zoneId of each filled request not shown yet
        static readonly Dictionary<string, string> filled = new Dictionary<string, string>();

        public static void Initialize(string appId, Action<string> onSuccess, Action<string> onError)
        {
            Console.WriteLine("[ads] initialize app=" + appId);
            onSuccess("TapsellPlus");
        }

        /// <summary>
        /// Both requests fill at once for any zone and answer before returning, never through
        /// onError, while the SDK fetches over the network and can fail with no fill.
        /// </summary>
        public static void RequestRewardedVideoAd(string zoneId, Action<TapsellPlusAdModel> onResponse, Action<TapsellPlusRequestError> onError) =>
            onResponse(Fill("rewarded", zoneId));

        public static void RequestNativeBannerAd(string zoneId, Action<TapsellPlusAdModel> onResponse, Action<TapsellPlusRequestError> onError) =>
            onResponse(Fill("native banner", zoneId));

        /// <summary>
        /// The ad opens, rewards and closes within this call, so the reward is always given, while
        /// a real rewarded video plays first and may close without a reward.
        /// </summary>
        public static void ShowRewardedVideoAd(string responseId, Action<TapsellPlusAdModel> onOpen, Action<TapsellPlusAdModel> onReward,
            Action<TapsellPlusAdModel> onClose, Action<TapsellPlusErrorModel> onError)
        {
            if (!filled.Remove(responseId, out var zoneId))
            {
                Console.WriteLine("[ads] show rewarded response=" + responseId + ": no such ad");
                onError(new TapsellPlusErrorModel { errorMessage = "No ad for response " + responseId });
                return;
            }
            Console.WriteLine("[ads] show rewarded zone=" + zoneId + ": open, reward, close");
            var ad = new TapsellPlusAdModel { responseId = responseId, zoneId = zoneId };
            onOpen(ad);
            onReward(ad);
            onClose(ad);
        }

        public static void ShowNativeBannerAd(string responseId, MonoBehaviour owner, Action<TapsellPlusNativeBannerAd> onOpen, Action<TapsellPlusErrorModel> onError)
        {
            if (!filled.Remove(responseId, out var zoneId))
            {
                Console.WriteLine("[ads] show native banner response=" + responseId + ": no such ad");
                onError(new TapsellPlusErrorModel { errorMessage = "No ad for response " + responseId });
                return;
            }
            Console.WriteLine("[ads] show native banner zone=" + zoneId);
            onOpen(new TapsellPlusNativeBannerAd
            {
                zoneId = zoneId,
                title = "Sample ad",
                description = "A sample native banner ad.",
                callToActionText = "Open",
                landscapeBannerImage = new Texture2D(2, 2)
            });
        }

        static TapsellPlusAdModel Fill(string kind, string zoneId)
        {
            var responseId = "response-" + ++nextResponse;
            filled[responseId] = zoneId;
            Console.WriteLine("[ads] request " + kind + " zone=" + zoneId + " filled: " + responseId);
            return new TapsellPlusAdModel { responseId = responseId, zoneId = zoneId };
        }
    }
}
