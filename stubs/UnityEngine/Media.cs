// Stand-in for the game engine's rendering, sound and animation components (UnityEngine): blank assets and
// components that hold what the scripts set; nothing is drawn or heard.
namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        Material ownMaterial;

        public bool enabled = true;

        public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } set { ownMaterial = value; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public bool loop;
        public float volume = 1;
        public float pitch = 1;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void PlayDelayed(float delay) { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip last played.</summary>
        public string playing { get; private set; }

        public void Play(string animation) { playing = animation; }
    }

    public class Animator : Behaviour { }
}
