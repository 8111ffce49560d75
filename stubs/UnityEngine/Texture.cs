// Stand-in for Unity's textures (Texture, Texture2D, TextureFormat, RenderTexture, MovieTexture):
// Unity can't run here. Sizes are real (images are decoded through System.Drawing); nothing is drawn.
using System;
using System.IO;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        RGB565 = 7,
        BGRA32 = 14
    }

    public class Texture : Object
    {
        private int m_Width;
        private int m_Height;

        public virtual int width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public virtual int height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }
    }

    public class Texture2D : Texture
    {
        private TextureFormat m_Format;
        private bool m_MipChain;
        // Pixels, row by row from the bottom row up (Unity's order), as RGBA bytes.
        private byte[] m_Pixels;

        public Texture2D(int width, int height)
            : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            m_Format = textureFormat;
            m_MipChain = mipChain;
            m_Pixels = new byte[Math.Max(0, width) * Math.Max(0, height) * 4];
        }

        // Decodes PNG or JPG data and takes its size and pixels; false when the data is no image.
        public bool LoadImage(byte[] data)
        {
            System.Drawing.Bitmap bitmap;
            try
            {
                using (var stream = new MemoryStream(data))
                using (var image = System.Drawing.Image.FromStream(stream))
                {
                    bitmap = new System.Drawing.Bitmap(image);
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            using (bitmap)
            {
                int w = bitmap.Width;
                int h = bitmap.Height;
                byte[] pixels = new byte[w * h * 4];
                var rect = new System.Drawing.Rectangle(0, 0, w, h);
                var bits = bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                try
                {
                    byte[] row = new byte[w * 4];
                    for (int y = 0; y < h; y++)
                    {
                        System.Runtime.InteropServices.Marshal.Copy(bits.Scan0 + y * bits.Stride, row, 0, row.Length);
                        // Top row of the image file is the last row of the texture.
                        int dst = (h - 1 - y) * w * 4;
                        for (int x = 0; x < w; x++)
                        {
                            // Format32bppArgb is stored B, G, R, A in memory.
                            pixels[dst + x * 4] = row[x * 4 + 2];
                            pixels[dst + x * 4 + 1] = row[x * 4 + 1];
                            pixels[dst + x * 4 + 2] = row[x * 4];
                            pixels[dst + x * 4 + 3] = row[x * 4 + 3];
                        }
                    }
                }
                finally
                {
                    bitmap.UnlockBits(bits);
                }
                width = w;
                height = h;
                m_Pixels = pixels;
            }
            return true;
        }

        // Copies a block of the active render target into this texture at (destX, destY).
        // Nothing is ever rendered here, so the block read is the target's clear (transparent black).
        public void ReadPixels(Rect source, int destX, int destY)
        {
            int w = (int)source.width;
            int h = (int)source.height;
            for (int y = Math.Max(0, destY); y < Math.Min(height, destY + h); y++)
            {
                for (int x = Math.Max(0, destX); x < Math.Min(width, destX + w); x++)
                {
                    Array.Clear(m_Pixels, (y * width + x) * 4, 4);
                }
            }
        }

        // Uploads to the graphics card in Unity; there is no card here.
        public void Apply()
        {
        }

    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        public int depth { get; set; }

        // The render target that drawing and ReadPixels use; null is the screen.
        public static RenderTexture active { get; set; }
    }

    // A movie is not decoded here; Play only records the state.
    public class MovieTexture : Texture
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
