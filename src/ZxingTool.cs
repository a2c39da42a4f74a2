/*
 * Builds QR code textures with ZXing. Encode returns pixel colors that CreatQr copies into a
 * 256×256 texture. GenerateQRImage3 draws the module matrix pixel by pixel, then overwrites the
 * middle with an icon. It sets the high error-correction level, which is what lets a code with a
 * covered center still be read.
 */
using System.Collections.Generic;
using UnityEngine.Sprites;
using UnityEngine.UI;
using UnityEngine;
using ZXing.QrCode.Internal;
using ZXing.QrCode;
using ZXing.Common;
using ZXing;

public class ZxingTool : MonoBehaviour
{
    public static Color32[] Encode(string textForEncoding, int width, int height)
    {
        BarcodeWriter writer = new BarcodeWriter
        {
            Format = BarcodeFormat.QR_CODE,
            Options = new QrCodeEncodingOptions
            {
                Height = height,
                Width = width
            }
        };
        return writer.Write(textForEncoding);
    }

    public static Texture2D CreatQr(string data)
    {
        Texture2D tex = new Texture2D(256, 256);

        // The encoder gets the texture's own size, so the color array matches the pixel count
        // SetPixels32 expects.
        Color32[] arr = Encode(data, tex.width, tex.height);
        tex.SetPixels32(arr);
        tex.Apply();
        return tex;
    }

    /// <summary>
    /// 优化美化影响二维码扫码，需要带上质量纠错等级
    /// </summary>
    /// <param name="centerIcon">中心二维码，不能太大，最大30%原二维码大小</param>
    public static Texture2D GenerateQRImage3(string content, int width, int height, Texture2D centerIcon)
    {
        MultiFormatWriter writer = new MultiFormatWriter();  //ZXing中用于对二进制数据进行编码的类
        Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
        hints.Add(EncodeHintType.CHARACTER_SET, "UTF-8");       //设置字符集编码类型
        hints.Add(EncodeHintType.MARGIN, 1);                         //设置空白边距的宽度
        hints.Add(EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.H);//容错率
        // The size of the returned matrix, not the width and height passed in, sets the texture
        // size below.
        BitMatrix bitMatrix = writer.encode(content, BarcodeFormat.QR_CODE, width, height, hints);
        int bitWidth = bitMatrix.Width;
        int bitHeight = bitMatrix.Height;
        Texture2D tex = new Texture2D(bitWidth, bitHeight);
        for (int y = 0; y < bitHeight; y++)    //雷同C++中的双层循环遍历二维码内的信息
        {
            for (int x = 0; x < bitWidth; x++)
            {
                if (bitMatrix[y, x])
                {
                    tex.SetPixel(x, y, Color.black);    //如果该位置内为true则设置为黑色，图片
                }                                     //中的每个像素分配颜色信息
                else
                {
                    tex.SetPixel(x, y, Color.white);    //白色的部分
                }
            }
        }

        int halfW = tex.width / 2;
        int halfH = tex.height / 2;
        int halfIconW = centerIcon.width / 2;
        int halfIconH = centerIcon.height / 2;

        int tempw = 0;
        int temph = 0;
        // Pixels within half the icon's width and height of the texture center are replaced with
        // the matching icon pixel. For example, a 64×64 icon on a 256×256 code covers offsets up
        // to 32 from 128 on each axis.
        for (int y = 0; y < bitHeight; y++)
        {
            for (int x = 0; x < bitWidth; x++)
            {
                //其他循环逻辑，嵌入二维码中
                tempw = y - halfW;
                temph = x - halfH;
                if (Mathf.Abs(tempw) <= halfIconW && Mathf.Abs(temph) <= halfIconH)
                {
                    tex.SetPixel(y, x, centerIcon.GetPixel(tempw + halfIconW, temph + halfIconH));
                }
            }
        }

        // Apply uploads all the SetPixel changes to the GPU in one step.
        tex.Apply();
        return tex;
    }
}
