// Stand-in for the engine's namespaces that the scripts import but take no type from (scene management,
// advertisements, social platforms). Compiled into src/Game.csproj, since an empty namespace crosses no
// assembly.
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Advertisements { }
namespace UnityEngine.SocialPlatforms { }
