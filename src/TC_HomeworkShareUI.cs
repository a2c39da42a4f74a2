/*
 * Captures a share image of homework: each InitStep method shows one of three layouts (course
 * title and cover, a single image, or a book cover with exercise text) and then starts OutputRt.
 * OutputRt waits for the end of the frame and renders Share_Cam into a 1376x676 render texture. It
 * reads that into a Texture2D, writes the encoded bytes under persistentDataPath/sharetexture and
 * hands the path and texture to the callback, then hides the view. If Init has not run, the
 * callback gets an empty string and null instead.
 */
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class TC_HomeworkShareUI : SingleFrameworkWithPrefab<TC_HomeworkShareUI>
{
    [SerializeField]
    private Camera Share_Cam;

    [SerializeField]
    private RawImage homeworkPanel_1;
    [SerializeField]
    private Transform homeworkPanel_0;
    [SerializeField]
    private Transform homeworkPanel_2;

    /// <summary>
    /// 是否已初始化
    /// </summary>
    private bool isInit;
    /// <summary>
    /// Only child 0 is toggled; the component's own GameObject stays active, and the coroutines
    /// started on it need that to keep running.
    /// </summary>
    private void Show()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }
    private void Hide()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }
    public override void Init()
    {
        base.Init();
        isInit = true;
    }
    /// <summary>
    /// Each step shows its own panel and hides the other two before the capture starts.
    /// </summary>
    public void InitStep_0(Texture2D cover_img, Action<string, Texture2D> call)
    {
        Show();
        homeworkPanel_1.gameObject.SetActive(false);
        homeworkPanel_2.gameObject.SetActive(false);
        homeworkPanel_0.gameObject.SetActive(true);

        var txt_title = homeworkPanel_0.transform.Find("txt_title").GetComponent<Text>();
        txt_title.text = SingleFramework<DataManager>.Instance.courseData.Title;
        var rimg_coverImage = homeworkPanel_0.transform.Find("RawImage").GetComponent<RawImage>();
        rimg_coverImage.texture = cover_img;

        StartCoroutine(OutputRt(call));
    }
    public void InitStep_1(Texture2D img, Action<string, Texture2D> call)
    {
        Show();
        homeworkPanel_0.gameObject.SetActive(false);
        homeworkPanel_2.gameObject.SetActive(false);
        homeworkPanel_1.gameObject.SetActive(true);

        homeworkPanel_1.texture = img;

        StartCoroutine(OutputRt(call));
    }
    public void InitStep_2(Texture2D book_img, Action<string, Texture2D> call)
    {
        Show();
        homeworkPanel_0.gameObject.SetActive(false);
        homeworkPanel_1.gameObject.SetActive(false);
        homeworkPanel_2.gameObject.SetActive(true);

        // The `as` cast gives null if the selected world is not a CustomWorld, and reading
        // exercise_doc then throws.
        var customWorld = Singleton<GameManager>.Instance.Worlds.Selected as CustomWorld;
        var str = customWorld.exercise_doc;
        if (!ToolKit.StringIsNull(str))
        {
            // Splits on ';', but switches to the full-width '；' when one appears past index 1;
            // "AB；C D" has it at index 2 and gives ["AB", "C D"].
            string[] wrod = str.Split(';');
            if (str.IndexOf("；") > 1)
            {
                wrod = str.Split('；');
            }
            var txt_common_Title_0 = homeworkPanel_2.Find("txt_title").GetComponent<Text>();
            var txt_common_Title_1 = homeworkPanel_2.Find("Text_2").GetComponent<Text>();
            var rimg_coverImage = homeworkPanel_2.Find("RawImage").GetComponent<RawImage>();
            txt_common_Title_0.text = string.Empty;
            txt_common_Title_1.text = string.Empty;
            if (wrod.Length >= 1)
            {
                txt_common_Title_0.text = wrod[0].Trim();
            }
            if (wrod.Length >= 2)
            {
                txt_common_Title_1.text = wrod[1].Trim();
                var points = homeworkPanel_2.transform.Find("points");
                // The space-separated word count of the second part picks the point markers: 2
                // words hides marker 2, 1 word hides markers 1 and 2, other counts hide none; "C
                // D" hides marker 2, and no marker is shown again here.
                var ss = txt_common_Title_1.text.Split(' ');
                if (ss.Length == 2)
                {
                    points.transform.GetChild(2).gameObject.SetActive(false);
                }
                if (ss.Length == 1)
                {
                    points.transform.GetChild(1).gameObject.SetActive(false);
                    points.transform.GetChild(2).gameObject.SetActive(false);
                }
            }
            rimg_coverImage.texture = book_img;
        }
        StartCoroutine(OutputRt(call));
    }
    public IEnumerator OutputRt(Action<string, Texture2D> call)
    {
        Debug.Log("StartGetImage:  ");
        // Waiting lets this frame's panel changes render before the camera captures them.
        yield return new WaitForEndOfFrame();

        if (isInit == false)
        {
            call(string.Empty, null);//没有加载好就去分享 保持
            Hide();
            yield break;
        }

        // The name joins the user UID with the UTC time to the millisecond, so captures in
        // different milliseconds get different files.
        string filename = string.Format("Share_{0}-{1}.{2}"
                                      , Global.userInfo.UID
                                      , DateTime.UtcNow.ToString("yyMMdd-HHmmss-fff")
                                      , "jpg");
        string strSaveFile = Application.persistentDataPath + "/sharetexture/" + filename;

        Debug.Log("strSaveFile:  " + strSaveFile);
        if (File.Exists(strSaveFile))
        {
            call(strSaveFile, null);
            Hide();
            yield break;
        }

        int width = 1376;
        int height = 676;

        // The first render into tempTexture is discarded after another end-of-frame wait; only the
        // second render into renderTexture is read.
        RenderTexture tempTexture = new RenderTexture(width, height, 24);
        //指定usingScreen为renderTexture
        Share_Cam.targetTexture = tempTexture;
        //使用相机渲染一次
        Share_Cam.Render();
        RenderTexture.active = tempTexture;
        RenderTexture.active = null;

        yield return new WaitForEndOfFrame();

        RenderTexture renderTexture = new RenderTexture(width, height, 24);
        Share_Cam.targetTexture = renderTexture;
        Destroy(tempTexture);
        Share_Cam.Render();
        //ActiveRenderTexture
        RenderTexture.active = renderTexture;

        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        // ReadPixels copies from RenderTexture.active, which is why renderTexture is made active
        // just before.
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        // 编码为png
        var Bytes = tex.EncodeToPNG();

        // 分解目录
        var path = Path.GetDirectoryName(strSaveFile);
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        #region  储存
        FileStream file = File.Open(strSaveFile, FileMode.OpenOrCreate);
        file.Write(Bytes, 0, Bytes.Length);
        file.Flush();
        file.Close();
        #endregion
        // The texture passed to the callback is not destroyed here; afterwards the camera target
        // is cleared and the render texture destroyed.
        call(strSaveFile, tex);
        tex = null;

        RenderTexture.active = null;
        Share_Cam.targetTexture = null;
        Destroy(renderTexture);

        Hide();
    }
}
