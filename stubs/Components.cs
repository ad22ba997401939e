// Stand-in for the Unity engine, not Unity's code: the plain components the game's scripts use
// (rendering, sound, camera, 2D colliders), the screen capture and scene loading.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.IO.Hashing;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Sprite sprite;
        public Color color = Color.white;
        public string sortingLayerName = "Default";
    }

    public class Animator : Behaviour
    {
        /// <summary>Every trigger set, in order.</summary>
        public List<string> triggers = new List<string>();

        public void SetTrigger(string name) { triggers.Add(name); }

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.triggers = new List<string>(triggers);
            return copy;
        }
    }

    /// <summary>
    /// Plays nothing aloud: lastPlayed is the clip it last played. A disabled source plays nothing.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public AudioClip lastPlayed;

        public void Play() { PlayOneShot(clip); }

        public void PlayOneShot(AudioClip audioClip)
        {
            if (enabled && gameObject.activeInHierarchy) lastPlayed = audioClip;
        }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
    }

    /// <summary>
    /// Orthographic, looking along +z from its position.
    /// </summary>
    public class Camera : Behaviour
    {
        float fixedAspect;
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.objects)
                {
                    Camera camera = go.activeInHierarchy && go.tag == "MainCamera" ? go.GetComponent<Camera>() : null;
                    if (camera != null && camera.enabled) return camera;
                }
                return null;
            }
        }

        public float aspect
        {
            get { return fixedAspect > 0 ? fixedAspect : (float)Screen.width / Screen.height; }
            set { fixedAspect = value; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(((w.x - c.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width, ((w.y - c.y) / orthographicSize + 1) / 2 * Screen.height, w.z - c.z);
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset;

        internal Vector2 Center { get { return transform.position + Vector3.Scale(offset, transform.lossyScale); } }
        internal abstract bool OverlapPoint(Vector2 point);
        internal abstract Vector2 Closest(Vector2 point);

        internal bool Overlaps(Collider2D other)
        {
            if (other is CircleCollider2D circle) return circle.OverlapPoint(Closest(circle.Center)) || OverlapPoint(circle.Center);
            var box = (BoxCollider2D)other;
            return box.OverlapPoint(Closest(box.Center)) || OverlapPoint(box.Closest(Center));
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }

        internal override bool OverlapPoint(Vector2 p)
        {
            float dx = p.x - Center.x, dy = p.y - Center.y;
            return dx * dx + dy * dy < WorldRadius * WorldRadius;
        }

        internal override Vector2 Closest(Vector2 p)
        {
            Vector2 c = Center;
            float dx = p.x - c.x, dy = p.y - c.y, d = (float)Math.Sqrt(dx * dx + dy * dy);
            if (d <= WorldRadius) return p;
            return new Vector2(c.x + dx / d * WorldRadius * 0.9999f, c.y + dy / d * WorldRadius * 0.9999f);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        Vector2 Half { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); } }

        internal override bool OverlapPoint(Vector2 p)
        {
            return Math.Abs(p.x - Center.x) < Half.x && Math.Abs(p.y - Center.y) < Half.y;
        }

        internal override Vector2 Closest(Vector2 p)
        {
            Vector2 c = Center, h = Half;
            return new Vector2(Math.Clamp(p.x, c.x - h.x * 0.9999f, c.x + h.x * 0.9999f), Math.Clamp(p.y, c.y - h.y * 0.9999f, c.y + h.y * 0.9999f));
        }
    }

    public class Texture2D : Object
    {
        public readonly int width, height;
        internal readonly byte[] rgba;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            rgba = new byte[width * height * 4];
        }
    }

    public static class ScreenCapture
    {
        /// <summary>Nothing is rendered here, so the picture is a blank one of the screen's size.</summary>
        public static Texture2D CaptureScreenshotAsTexture() { return new Texture2D(Screen.width, Screen.height); }
    }

    public static class ImageConversion
    {
        /// <summary>An 8-bit RGBA PNG file of the texture.</summary>
        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            var pixels = new MemoryStream();
            using (var zlib = new ZLibStream(pixels, CompressionLevel.Fastest, true))
            {
                for (int row = tex.height - 1; row >= 0; row--)
                {
                    zlib.WriteByte(0);
                    zlib.Write(tex.rgba, row * tex.width * 4, tex.width * 4);
                }
            }
            var header = new byte[13];
            BinaryPrimitives.WriteUInt32BigEndian(header.AsSpan(0), (uint)tex.width);
            BinaryPrimitives.WriteUInt32BigEndian(header.AsSpan(4), (uint)tex.height);
            header[8] = 8;
            header[9] = 6;
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", pixels.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteChunk(Stream png, string type, byte[] data)
        {
            var chunk = new byte[data.Length + 12];
            BinaryPrimitives.WriteUInt32BigEndian(chunk.AsSpan(0), (uint)data.Length);
            for (int i = 0; i < 4; i++) chunk[4 + i] = (byte)type[i];
            data.CopyTo(chunk, 8);
            BinaryPrimitives.WriteUInt32BigEndian(chunk.AsSpan(chunk.Length - 4), Crc32.HashToUInt32(chunk.AsSpan(4, data.Length + 4)));
            png.Write(chunk);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string activeName = "";
        internal static string pending;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { pending = sceneName; }

        public static Scene GetActiveScene() { return new Scene { name = activeName }; }
    }
}
