// Stand-in for the SDK namespaces the scripts import but never call into (Google Mobile Ads, Google Play, ArabicSupport).
// A namespace reaches another assembly only through a type, so each holds one internal marker.
namespace GoogleMobileAds.Api { internal static class Imported { } }
namespace GoogleMobileAds.Common { internal static class Imported { } }
namespace Google { internal static class Imported { } }
namespace Google.Play.Review { internal static class Imported { } }
namespace Google.Play.Common { internal static class Imported { } }
namespace ArabicSupport { internal static class Imported { } }
