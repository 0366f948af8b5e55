// Stand-ins for engine namespaces that the game's scripts import but take nothing from
// (UnityEngine.Video, UnityEngine.Rendering(.Universal), UnityEngine.U2D, UnityEngine.Animations):
// each holds one empty marker type so that its using directive resolves.
namespace UnityEngine.Video { internal static class VideoNamespace { } }
namespace UnityEngine.Rendering { internal static class RenderingNamespace { } }
namespace UnityEngine.Rendering.Universal { internal static class UniversalNamespace { } }
namespace UnityEngine.U2D { internal static class U2DNamespace { } }
namespace UnityEngine.Animations { internal static class AnimationsNamespace { } }
