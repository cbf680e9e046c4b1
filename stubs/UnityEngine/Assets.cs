// Stand-in for the Unity engine: asset types. Textures hold bytes and a size (read from PNG/JPEG
// headers) and a pixel array; audio keeps play state only; materials keep their property values.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Textures take their size from a PNG or JPEG header and keep the loaded bytes. EncodeToPNG
    /// and EncodeToJPG hand those bytes back as copies until SetPixel or ReadPixels drops them.
    /// After that, the pixel array, created zeroed at width times height on demand, is written out
    /// as an RGBA PNG. AudioSource times playback against Time.time, and Material keeps set
    /// properties in a dictionary.
    /// </summary>
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

    public class Texture : Object
    {
        internal int m_Width, m_Height;
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
    }

    public class Texture2D : Texture
    {
        byte[] m_Bytes;
        Color32[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            // The format and mipmap arguments are ignored; Unity creates the texture in the
            // requested format.
            m_Width = width; m_Height = height;
        }

        /// <summary>The encoded bytes this texture was loaded from (stand-in accessor).</summary>

        public bool LoadImage(byte[] data) { return LoadImage(data, false); }
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            int w, h;
            if (data == null || !ImageSize(data, out w, out h)) { m_Width = m_Height = 8; m_Bytes = null; m_Pixels = null; return false; }
            // Only the header size is read and the pixels are not decoded, unlike Unity, which
            // decodes the image into the texture.
            m_Width = w; m_Height = h; m_Bytes = data; m_Pixels = null;
            return true;
        }

        internal static bool ImageSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d.Length > 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte m = d[i + 1];
                    if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                    {
                        h = (d[i + 5] << 8) | d[i + 6]; w = (d[i + 7] << 8) | d[i + 8];
                        return true;
                    }
                    if (m == 0xD8 || m == 0x01 || (m >= 0xD0 && m <= 0xD7)) { i += 2; continue; }
                    i += 2 + ((d[i + 2] << 8) | d[i + 3]);
                }
            }
            return false;
        }

        Color32[] Pixels
        {
            get
            {
                int n = Math.Max(0, m_Width * m_Height);
                if (m_Pixels == null || m_Pixels.Length != n) m_Pixels = new Color32[n];
                return m_Pixels;
            }
        }
        public void SetPixel(int x, int y, Color c)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            Pixels[y * m_Width + x] = c; m_Bytes = null;
        }
        /// <summary>
        /// Does nothing here; in Unity, Apply uploads pixel changes to the GPU.
        /// </summary>
        public void Apply() { }
        public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, false); }
        /// <summary>
        /// Copies no pixels, unlike Unity, which reads the given screen rectangle into the texture;
        /// here the held bytes are only dropped.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { m_Bytes = null; }

        public byte[] EncodeToPNG()
        {
            // Loaded PNG bytes come back unchanged rather than re-encoded as in Unity.
            if (m_Bytes != null && m_Bytes.Length > 8 && m_Bytes[0] == 0x89) return (byte[])m_Bytes.Clone();
            return EncodePng(Math.Max(1, m_Width), Math.Max(1, m_Height), m_Width * m_Height > 0 ? Pixels : new Color32[1]);
        }
        /// <summary>The held JPEG bytes, else the pixels as PNG (the stand-in has no JPEG encoder).</summary>
        public byte[] EncodeToJPG() { return EncodeToJPG(75); }
        /// <summary>
        /// The quality argument is ignored.
        /// </summary>
        public byte[] EncodeToJPG(int quality)
        {
            if (m_Bytes != null && m_Bytes.Length > 2 && m_Bytes[0] == 0xFF) return (byte[])m_Bytes.Clone();
            return EncodeToPNG();
        }

        static byte[] EncodePng(int w, int h, Color32[] px)
        {
            var raw = new MemoryStream();
            for (int y = h - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++)
                {
                    int i = y * w + x;
                    var c = i < px.Length ? px[i] : new Color32();
                    raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a);
                }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            var ihdr = new byte[13];
            BE(ihdr, 0, w); BE(ihdr, 4, h); ihdr[8] = 8; ihdr[9] = 6;
            Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static void BE(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            BE(head, 0, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            s.Write(head, 0, 8); s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= i < 8 ? head[i] : data[i - 8];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            var c = new byte[4];
            BE(c, 0, (int)~crc);
            s.Write(c, 0, 4);
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; }
    }

    public struct WebCamDevice
    {
        public string name { get; set; }
    }

    public class WebCamTexture : Texture
    {
        /// <summary>
        /// A fixed single device, unlike Unity, which lists the cameras present.
        /// </summary>
        public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "Camera 0" } }; } }
        public string deviceName { get; set; }
        public int requestedWidth { get; set; }
        public int requestedHeight { get; set; }
        public WebCamTexture() : this("Camera 0", 640, 480, 30) { }
        public WebCamTexture(string deviceName, int w, int h, int fps)
        {
            this.deviceName = deviceName; requestedWidth = w; requestedHeight = h;
            m_Width = 16; m_Height = 16;
        }
        public void Play() { m_Width = requestedWidth; m_Height = requestedHeight; }
        public void Stop() { }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            // Rect, pivot and pixelsPerUnit are ignored and no texture is kept, unlike Unity's
            // sprite, which refers to its texture.
            return new Sprite { m_Name = texture != null ? texture.name : "" };
        }
    }


    public class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

        /// <summary>Builds a clip from file bytes (a WAV header gives its length; anything else plays for 0 s).</summary>
        internal static AudioClip FromBytes(string name, byte[] data)
        {
            var clip = new AudioClip { m_Name = name, channels = 1, frequency = 44100 };
            if (data != null && data.Length > 44 && Encoding.ASCII.GetString(data, 0, 4) == "RIFF")
            {
                clip.channels = BitConverter.ToInt16(data, 22);
                clip.frequency = BitConverter.ToInt32(data, 24);
                int bits = BitConverter.ToInt16(data, 34);
                int bytesPer = Math.Max(1, clip.channels * bits / 8);
                clip.samples = (data.Length - 44) / bytesPer;
            }
            return clip;
        }
    }

    public class AudioSource : Behaviour
    {
        bool m_Playing, m_Paused;
        float m_StartedAt, m_Offset;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; }
        public AudioSource() { volume = 1f; }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Paused) return false;
                if (clip == null || loop) return true;
                if (Time.time - m_StartedAt + m_Offset >= clip.length) m_Playing = false;
                return m_Playing;
            }
        }
        public float time
        {
            get { return !m_Playing ? m_Offset : m_Paused ? m_Offset : m_Offset + Time.time - m_StartedAt; }
            set { m_Offset = value; m_StartedAt = Time.time; }
        }
        public void Play() { m_Playing = true; m_Paused = false; m_Offset = 0f; m_StartedAt = Time.time; }
        public void Stop() { m_Playing = false; m_Paused = false; m_Offset = 0f; }
        public void Pause() { if (m_Playing && !m_Paused) { m_Offset = time; m_Paused = true; } }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Never returns null, unlike Unity, which gives null for a shader name it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { m_Name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        public Shader shader { get; set; }
        public int renderQueue { get; set; }
        public Material(Shader shader) { this.shader = shader; m_Name = shader != null ? shader.name : ""; }
        public Material(Material source)
        {
            shader = source.shader; m_Name = source.name; renderQueue = source.renderQueue;
            foreach (var p in source.m_Props) m_Props[p.Key] = p.Value;
        }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        /// <summary>True when the property was set, or when the material has a shader (the stand-in knows no shader's property list).</summary>
        public bool HasProperty(string name) { return m_Props.ContainsKey(name) || shader != null; }
        T Get<T>(string name, T def) { object v; return m_Props.TryGetValue(name, out v) && v is T ? (T)v : def; }
        public void SetFloat(string name, float v) { m_Props[name] = v; }
        public void SetInt(string name, int v) { m_Props[name] = (float)v; }
        public void SetColor(string name, Color v) { m_Props[name] = v; }
        public void SetTexture(string name, Texture v) { m_Props[name] = v; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
    }

    public class Mesh : Object
    {
    }

    public class TextAsset : Object
    {
        byte[] m_Bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(string name, byte[] bytes) { m_Name = name; m_Bytes = bytes ?? new byte[0]; }
        public byte[] bytes { get { return m_Bytes; } }
        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }
        public override string ToString() { return text; }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.m_Name = "";
            EngineHost.CallMethod(so, "Awake", null, false);
            EngineHost.CallMethod(so, "OnEnable", null, false);
            return so;
        }
    }
}
