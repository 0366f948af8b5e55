// Stand-ins for namespaces that the game's scripts import but take nothing from (UnityEngine.Video,
// UnityEngine.Rendering(.Universal), UnityEngine.U2D, UnityEngine.Animations, Assets.HeroEditor):
// each holds one empty marker type so that its using directive resolves.
namespace UnityEngine.Video { internal static class VideoNamespace { } }
namespace UnityEngine.Rendering { internal static class RenderingNamespace { } }
namespace UnityEngine.Rendering.Universal { internal static class UniversalNamespace { } }
namespace UnityEngine.U2D { internal static class U2DNamespace { } }
namespace UnityEngine.Animations { internal static class AnimationsNamespace { } }
namespace Assets.HeroEditor.Common.CharacterScripts { internal static class CharacterScriptsNamespace { } }
namespace Assets.HeroEditor.Common.Scripts.Utils { internal static class UtilsNamespace { } }
