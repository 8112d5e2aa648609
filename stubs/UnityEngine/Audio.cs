// Stand-in for the engine's audio: nothing is heard; each play is recorded in Engine.sounds.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() { PlayClipAtPoint(clip, transform.position); }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (clip) Engine.sounds.Add((clip.name, position));
        }
    }
}
