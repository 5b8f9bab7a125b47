// Stand-in for the Unity engine's renderer, UI and sound: nothing is drawn or heard. What would be
// seen is kept for the host to print, and a sound that plays writes its clip's name to standard
// output, the speaker.
using System;

namespace UnityEngine
{
    // A blank placeholder with a name.
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;

        // Given by the scene: the sprite's size in world units.
        public Vector3 size;

        public Bounds bounds => new Bounds(transform.position, size);
    }

    public class LineRenderer : Component
    {
        readonly Vector3[] positions = new Vector3[2];

        public bool enabled = true;

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }
    }

    public class CanvasRenderer
    {
        float alpha = 1f;

        public void SetAlpha(float alpha)
        {
            this.alpha = alpha;
        }

        public float GetAlpha()
        {
            return alpha;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

        // The fade is not drawn: the alpha is set at once.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            canvasRenderer.SetAlpha(alpha);
        }
    }
}
