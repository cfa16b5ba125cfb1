// Part of the Unity engine stand-in: camera, screen, sprites, physics bodies and audio. Nothing is
// drawn or simulated: AddForce changes a body's velocity and nothing moves by itself; audio prints
// what plays; a screenshot is a blank PNG.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 and assignable, unlike Unity, where these report the actual
        /// screen.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public float aspect
        {
            get { return (float)Screen.width / Screen.height; }
        }

        public static Camera main
        {
            // Returns any Camera and ignores the MainCamera tag that Unity's Camera.main requires.
            get { return FindObjectOfType<Camera>(); }
        }
    }

    public class Renderer : Component
    {
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;

        public override Bounds bounds
        {
            get
            {
                // Uses localScale alone and ignores rotation and parent scale, unlike Unity's
                // world-space bounds.
                Vector3 size = sprite.bounds.size, scale = transform.localScale;
                return new Bounds(transform.position, new Vector3(size.x * scale.x, size.y * scale.y, 0));
            }
        }
    }

    public enum FilterMode
    {
        Point,
        Bilinear
    }

    public class Texture : Object
    {
        public int width, height;
        public FilterMode filterMode = FilterMode.Bilinear;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    // 100 pixels to a world unit, the engine's default.
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        Rect m_Rect;

        public Bounds bounds
        {
            get { return new Bounds(Vector3.zero, new Vector3(m_Rect.width / 100, m_Rect.height / 100, 0)); }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The pivot is ignored: bounds always centre on the origin, whereas Unity offsets them
            // by the pivot.
            return new Sprite { texture = texture, m_Rect = rect };
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public static class ScreenCapture
    {
        static readonly byte[] s_BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        // Writes into persistentDataPath, as on a phone.
        public static void CaptureScreenshot(string filename)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), s_BlankPng);
        }
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool isKinematic;
        public float gravityScale = 1;
        public float mass = 1;

        // A force acts for one physics step of 0.02 s; an impulse at once.
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity = velocity + force / mass * (mode == ForceMode2D.Impulse ? 1 : 0.02f);
        }
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
    }

    public class HingeJoint2D : Component
    {
        public JointMotor2D motor;
        public bool useMotor;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public readonly GameObject gameObject;

        internal Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("[Audio] plays " + clip?.name + (loop ? " (loop)" : ""));
        }

        public void Pause()
        {
            isPlaying = false;
            Console.WriteLine("[Audio] paused " + clip?.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("[Audio] plays " + clip.name);
        }
    }
}
