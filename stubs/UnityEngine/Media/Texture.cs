// Stand-in for UnityEngine.Texture, Texture2D and RenderTexture (sizes and pixels in memory; PNG files written and read back).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        Default = 7
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
        public FilterMode filterMode = FilterMode.Bilinear;
        public TextureWrapMode wrapMode;
    }

    public class Texture2D : Texture
    {
        private static Texture2D white;
        // RGBA bytes, bottom row first, allocated on first use.
        private byte[] pixels;

        /// <summary>
        /// The format is only stored. Pixels are always kept as four bytes, so an RGB24 or Alpha8
        /// texture keeps the channels that Unity's would drop.
        /// </summary>
        public TextureFormat format;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
        }

        public static Texture2D whiteTexture
        {
            get
            {
                if (white == null)
                {
                    white = new Texture2D(4, 4) { name = "UnityWhite" };
                    for (int i = 0; i < 16; i++)
                    {
                        white.SetPixel(i % 4, i / 4, Color.white);
                    }
                }
                return white;
            }
        }

        private byte[] Pixels => pixels ?? (pixels = new byte[width * height * 4]);

        private static byte ToByte(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255f);

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= width || y >= height)
            {
                return;
            }
            int i = (y * width + x) * 4;
            Pixels[i] = ToByte(color.r);
            Pixels[i + 1] = ToByte(color.g);
            Pixels[i + 2] = ToByte(color.b);
            Pixels[i + 3] = ToByte(color.a);
        }

        public Color GetPixel(int x, int y)
        {
            // Out-of-range coordinates are always clamped, even when wrapMode is Repeat, where
            // Unity repeats them. For example, x = -1 reads column 0.
            x = Math.Clamp(x, 0, width - 1);
            y = Math.Clamp(y, 0, height - 1);
            int i = (y * width + x) * 4;
            return new Color(Pixels[i] / 255f, Pixels[i + 1] / 255f, Pixels[i + 2] / 255f, Pixels[i + 3] / 255f);
        }

        public void SetPixels(Color[] colors)
        {
            for (int i = 0; i < colors.Length && i < width * height; i++)
            {
                SetPixel(i % width, i / width, colors[i]);
            }
        }

        public Color[] GetPixels()
        {
            var result = new Color[width * height];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = GetPixel(i % width, i / width);
            }
            return result;
        }

        /// <summary>
        /// Nothing is uploaded here. Pixels set before Apply are already what GetPixel and
        /// EncodeToPNG read, whereas Unity's GPU copy changes only on Apply.
        /// </summary>
        public void Apply()
        {
        }

        public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false)
        {
        }

        public bool Resize(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = null;
            return true;
        }

        // Nothing is really rendered: the area read from the active render texture becomes that texture's fill colour.
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            Color fill = RenderTexture.active != null ? RenderTexture.active.fill : Color.black;
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    SetPixel(destX + x, destY + y, fill);
                }
            }
        }

        // Both encoders write a PNG (8-bit RGBA, no filtering); a real JPEG is not needed by anything that reads it back.
        public byte[] EncodeToJPG(int quality = 75) => EncodeToPNG();

        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                raw.Write(Pixels, y * width * 4, width * 4);
            }
            var zipped = new MemoryStream();
            using (var z = new ZLibStream(zipped, CompressionLevel.Fastest, true))
            {
                raw.Position = 0;
                raw.CopyTo(z);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            WriteInt(header, 0, width);
            WriteInt(header, 4, height);
            header[8] = 8;
            header[9] = 6;
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", zipped.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        // Reads the PNGs that EncodeToPNG writes; anything else leaves the texture unchanged and answers false.
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 33 || data[1] != 'P' || data[12] != 'I' || data[24] != 8 || data[25] != 6)
            {
                return false;
            }
            int w = ReadInt(data, 16), h = ReadInt(data, 20);
            var idat = new MemoryStream();
            for (int pos = 8; pos + 8 <= data.Length;)
            {
                int length = ReadInt(data, pos);
                if (data[pos + 4] == 'I' && data[pos + 5] == 'D' && data[pos + 6] == 'A' && data[pos + 7] == 'T')
                {
                    idat.Write(data, pos + 8, length);
                }
                pos += length + 12;
            }
            idat.Position = 0;
            var raw = new MemoryStream();
            using (var z = new ZLibStream(idat, CompressionMode.Decompress))
            {
                z.CopyTo(raw);
            }
            byte[] rows = raw.ToArray();
            if (rows.Length < h * (w * 4 + 1))
            {
                return false;
            }
            Resize(w, h);
            for (int y = 0; y < h; y++)
            {
                Array.Copy(rows, y * (w * 4 + 1) + 1, Pixels, (h - 1 - y) * w * 4, w * 4);
            }
            return true;
        }

        private static int ReadInt(byte[] b, int i) => (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];

        private static void WriteInt(byte[] b, int i, int v)
        {
            b[i] = (byte)(v >> 24);
            b[i + 1] = (byte)(v >> 16);
            b[i + 2] = (byte)(v >> 8);
            b[i + 3] = (byte)v;
        }

        private static void WriteChunk(Stream s, string type, byte[] data)
        {
            var b = new byte[data.Length + 12];
            WriteInt(b, 0, data.Length);
            for (int i = 0; i < 4; i++)
            {
                b[4 + i] = (byte)type[i];
            }
            Array.Copy(data, 0, b, 8, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < b.Length - 4; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            WriteInt(b, b.Length - 4, (int)~crc);
            s.Write(b, 0, b.Length);
        }
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// Textures given back stay in this pool for good, whereas Unity destroys temporaries left
        /// unused for a few frames.
        /// </summary>
        private static readonly List<RenderTexture> pool = new List<RenderTexture>();
        private static RenderTexture activeValue;
        private bool created;
        // What ReadPixels reads back from this texture (nothing is drawn into it).
        internal Color fill = Color.black;

        public int depth;
        public RenderTextureFormat format;

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default)
        {
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }

        // Setting a texture active creates it, as in the engine.
        public static RenderTexture active
        {
            get { return activeValue; }
            set
            {
                activeValue = value;
                value?.Create();
            }
        }

        public bool Create() => created = true;

        public void Release() => created = false;

        public bool IsCreated() => created && this != null;

        public void DiscardContents()
        {
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default)
        {
            RenderTexture texture = pool.Find(t => t != null && t.width == width && t.height == height && t.depth == depthBuffer && t.format == format);
            if (texture == null)
            {
                texture = new RenderTexture(width, height, depthBuffer, format);
            }
            pool.Remove(texture);
            texture.Create();
            return texture;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (temp != null && !pool.Contains(temp))
            {
                pool.Add(temp);
            }
        }
    }
}
