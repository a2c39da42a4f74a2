using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The avatar crop panel: shows the picked photo, and on confirm saves its centred square as a JPG
/// and hands the file's path to the caller.
/// </summary>
public class CutTextureTool : SingleFrameworkWithPrefab<CutTextureTool>
{
    RawImage preview;
    Texture2D source;
    Action<string> onCut;

    public override void Init()
    {
        base.Init();
        preview = transform.Find("RawImage_Tex").GetComponent<RawImage>();
        transform.Find("Btn_Sure").GetComponent<Button>().onClick.AddListener(Cut);
        transform.Find("Btn_Cancel").GetComponent<Button>().onClick.AddListener(hide);
    }

    public void SetTex(Texture2D tex, Action<string> onCut)
    {
        source = tex;
        this.onCut = onCut;
        preview.texture = tex;
    }

    void Cut()
    {
        if (source == null)
            return;
        int size = Mathf.Min(source.width, source.height);
        int x0 = (source.width - size) / 2;
        int y0 = (source.height - size) / 2;
        Texture2D square = new Texture2D(size, size, TextureFormat.RGB24, false);
        square.SetPixels(source.GetPixels(x0, y0, size, size));
        square.Apply();
        string path = Path.Combine(Application.persistentDataPath, "cut_" + DateTime.Now.Ticks + ".jpg");
        File.WriteAllBytes(path, square.EncodeToJPG());
        hide();
        if (onCut != null)
            onCut(path);
    }
}
