// Placeholders for SDK namespaces that the game's scripts import and do not use: Google Mobile Ads,
// Ultimate Mobile's UnionAssets.FLE, Unity Ads and Unity UI. Each namespace holds one empty type.
namespace GoogleMobileAds { public static class Placeholder { } }
namespace GoogleMobileAds.Api { public static class Placeholder { } }
namespace GoogleMobileAds.Common { public static class Placeholder { } }
namespace UnionAssets.FLE { public static class Placeholder { } }
namespace UnityEngine.Advertisements { public static class Placeholder { } }
namespace UnityEngine.UI { public static class Placeholder { } }
