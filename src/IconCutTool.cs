/*
 * Puts the given texture on RawImage_Icon, has Share_Cam render it into a 256x256 render texture,
 * saves the PNG-encoded pixels to a fixed file under the persistent data folder, and passes that
 * file path to the callback. It is a coroutine, so the caller has to run it with StartCoroutine.
 * The end-of-frame waits let the image update before the camera renders. The camera target and the
 * active render texture are cleared before the callback runs.
 */
using System.IO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class IconCutTool : SingleFrameworkWithPrefab<IconCutTool>
{
    public RawImage RawImage_Icon;
    public Camera Share_Cam;

    public System.Collections.IEnumerator OutputRt(Texture2D tex, System.Action<string> call)
    {
        RawImage_Icon.texture = tex;
        yield return new WaitForEndOfFrame();
        string path = Application.persistentDataPath + "/IconCutT.jpg";
        RenderTexture rt = new RenderTexture(256, 256, -5);
        Share_Cam.targetTexture = rt;
        Share_Cam.Render();
        RenderTexture.active = rt;
        RenderTexture.active = null;
        yield return new WaitForEndOfFrame();
        RenderTexture rt2 = new RenderTexture(256, 256, -5);
        Share_Cam.targetTexture = rt2;
        rt.Release();
        Object.Destroy(rt);
        Share_Cam.Render();
        RenderTexture.active = rt2;
        // ReadPixels copies from RenderTexture.active, so rt2 must already be rendered and active
        // at this point.
        Texture2D tex2 = new Texture2D(256, 256, TextureFormat.RGB24, false);
        tex2.ReadPixels(new Rect(0, 0, 256, 256), 0, 0);
        tex2.Apply();
        byte[] bytes = tex2.EncodeToPNG();
        string dir = System.IO.Path.GetDirectoryName(path);
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
        FileStream fs = File.Open(path, FileMode.OpenOrCreate);
        fs.Write(bytes, 0, bytes.Length);
        fs.Flush();
        fs.Close();
        Object.Destroy(tex2);
        tex2 = null;
        RenderTexture.active = null;
        Share_Cam.targetTexture = null;
        rt2.Release();
        Object.Destroy(rt2);
        call(path);
    }
}
