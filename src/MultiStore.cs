using UnityEngine;

/// <summary>
/// The store as the scenes call it. The splash sets the store type and starts it; each scene's
/// manager sets page (0 the game, 1 the map) and itself as gmmngr. A purchase is handed to the
/// BazaarInAppScript on gmmngr, which answers that scene's manager.
/// </summary>
public static class MultiStore
{
    public enum IABType { zarinpal = 0, cafeBazaar = 1, myket = 2 }

    public static int iabType;
    public static int page;
    public static GameObject gmmngr;

    public static void InitIAB(int iabTypeee)
    {
        BazaarInAppScript.InitIAB(iabTypeee);
    }

    public static void purchaseProduct(string sku, long qeimat)
    {
        BazaarInAppScript store = gmmngr.GetComponent<BazaarInAppScript>();
        store.page = page;
        store.gmmngr = gmmngr;
        store.purchaseProduct(sku, qeimat);
    }
}
