// Stand-in for the HeroEditor package, which one script imports but takes nothing from: each of
// its two namespaces holds one empty marker type so that the using directives resolve.
namespace Assets.HeroEditor.Common.CharacterScripts { internal static class CharacterScriptsNamespace { } }
namespace Assets.HeroEditor.Common.Scripts.Utils { internal static class UtilsNamespace { } }
