// Stand-in for ZXing.Net's Unity build: BarcodeWriter renders a barcode to Unity pixels (Color32[], bottom row first).
using UnityEngine;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing
{
    public class BarcodeWriter : BarcodeWriter<Color32[]>
    {
        public BarcodeWriter()
        {
            Renderer = new Color32Renderer();
        }
    }

    internal class Color32Renderer : IBarcodeRenderer<Color32[]>
    {
        /// <summary>
        /// The colours are fixed in this stub, unlike ZXing.Net's Color32Renderer, whose Foreground
        /// and Background are settable properties that start as black and white.
        /// </summary>
        static readonly Color32 Foreground = new Color32(0, 0, 0, 255);
        static readonly Color32 Background = new Color32(255, 255, 255, 255);

        public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content)
        {
            return Render(matrix, format, content, null);
        }

        public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            int width = matrix.Width;
            int height = matrix.Height;
            var pixels = new Color32[width * height];
            for (int y = 0; y < height; y++)
            {
                // Texture rows run bottom to top.
                int row = (height - 1 - y) * width;
                for (int x = 0; x < width; x++)
                {
                    pixels[row + x] = matrix[x, y] ? Foreground : Background;
                }
            }
            return pixels;
        }
    }
}
