// Stand-in for the engine namespaces the scripts import but never call into: TMPro and UnityEngine.SocialPlatforms*.
// A namespace reaches another assembly only through a type, so each holds one internal marker.
namespace TMPro { internal static class Imported { } }
namespace UnityEngine.SocialPlatforms { internal static class Imported { } }
namespace UnityEngine.SocialPlatforms.GameCenter { internal static class Imported { } }
namespace UnityEngine.SocialPlatforms.Impl { internal static class Imported { } }
