/*
 * Builds a shareable report image for one CustomWorld. InitData posts a report request and, only
 * on a "200" response, fills the UI texts and images through InitUI, which also sets isInit.
 * OutputRt is the export step: it writes caller-supplied counts and an icon, waits for the end of
 * the frame, renders Share_Cam to a 1080x2097 texture and saves it under persistentDataPath. The
 * callback gets the file path, or an empty string if InitUI has not yet run.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class NewLXShareUI : SingleFrameworkWithPrefab<NewLXShareUI>
{
    public Camera Share_Cam;
    public RawImage RawImage_Icon1;
    public RawImage RawImage_Icon2;
    public Text Text_storyName;
    public Text Text_storyNam1;
    public Text Text_C;
    public Text Text_C1;
    public Text Text_Count2;
    public Text Text_Count1;
    public Text Text_Count0;
    CustomWorld selected;
    
    public LitJson.JsonData CustomReportData;
    public Texture2D centerIcon;

    /// <summary>
    /// Stores the world first because InitUI and OutputRt both read selected later. The request is
    /// sent only when isSimpleShow() returns true.
    /// </summary>
    public void InitData(CustomWorld world)
    {
        selected = world;
        
        Hashtable ht = new Hashtable();
        ht.Add("book_id", Global.userInfo.CurrentClassId);
        ht.Add("card_num", world.number);
        ht.Add("user_id", Global.userInfo.UID);
        ht.Add("with_exercise", "1");
        if (isSimpleShow())
        {
            StartCoroutine(ToolKit.PostHttp(Http.GetCustomReport, ht, (e1) =>
            {
                LitJson.JsonData jd = LitJson.JsonMapper.ToObject(e1.downloadHandler.text);
                // Only a "200" code stores the data and builds the UI; any other response leaves
                // the UI untouched and isInit false.
                if (jd["code"].ToString() == "200")
                {
                    CustomReportData = jd["data"];
                    InitUI(jd);
                }
            }, false));
        }            
    }

    void InitUI(LitJson.JsonData data)
    {
        string wx = data["data"]["wx_img"].ToString();
        // Shows at most one of the two sex images, depending on the literal the stored Sex value
        // matches; any other value hides both.
        transform.Find("Image_sex0").gameObject.SetActive(Global.userInfo.Sex=="男");
        transform.Find("Image_sex1").gameObject.SetActive(Global.userInfo.Sex=="女");
        if (wx != string.Empty)
        {
            // Replaces the last three characters of the image URL with "0" before loading it.
            wx = wx.Substring(0, wx.Length - 3);
            SingleFramework<ABManager>.Instance.LoadHttpImagePath(wx+"0", (e) =>
            {
                if (e != null)
                {
                    RawImage_Icon1.texture = e;
                    RawImage_Icon1.gameObject.SetActive(true);
                }
            }, gameObject);
        }
        string username = data["data"]["user_name"].ToString();
        if (username == string.Empty)
            username = "可可";
        string[] tmp1 = data["data"]["siwei"].ToString().Split(',');
        Text_C.text = username;
        Text_C1.text = string.Format("成为魔数学员<color=#FEAD5F>{0}</color>天，思维超过<color=#FEAD5F>{1}%</color>的同龄小朋友"
            , Global.GetUserCreateDays().ToString(), data["data"]["siweiper"].ToString());
        Text_storyName.text = selected.name;
        string[] tmpKey = data["data"]["study_lessons_sum"].ToString().Split(',');
        string[] tmpLx = data["data"]["do_exercise_array"].ToString().Split(',');
        int _xcStar = 0;
        // Counts non-empty comma-separated entries that do not contain "50#". For example,
        // "3#90,50#1," splits into three entries, and only the first is counted, giving 1.
        for (int i = 0; i < tmpKey.Length; i++)
        {
            if (tmpKey[i]!=string.Empty&&!tmpKey[i].Contains("50#"))
                _xcStar++;
        }
        int _lxStar = 0;
        for (int i = 0; i < tmpLx.Length; i++)
        {
            if (tmpLx[i] != string.Empty &&!tmpLx[i].Contains("50#"))
                _lxStar++;
        }
        // Marks the report as ready; OutputRt will not save an image until this is set.
        isInit = true;

        this.Text_Count0.text = _xcStar.ToString();
        this.Text_Count1.text = _lxStar.ToString();

        int _startCount = selected.LevelScoreCountTotal;
        int _targetCount = selected.LevelScoreTargetCountTotal;
        Text_Count2.text = _startCount.ToString();
        // Ratio of earned to target score, mapped to 0–3 stars. For example, 17/20 = 0.85 gives 2
        // stars.
        float tmpPer = (float)_startCount / (float)_targetCount;
        int _star = 0;
        if (tmpPer >= 0.95f)
        {
            _star = 3;
        }            
        else if (tmpPer >= 0.85f)
        {
            _star = 2;
        }
        else if (tmpPer >= 0.7f)
        {
            _star = 1;
        }
        Text_storyNam1.text = data["data"]["knowledgepoint"].ToString();
        // The QR code shown depends on whether StudyStage matches this literal; both branches use
        // the same size and centerIcon.
        if (Global.userInfo.StudyStage == "幼升小")
        {
            transform.Find("RawImage_QR1").gameObject.GetComponent<RawImage>().
                texture = ZxingTool.GenerateQRImage3("http://wap.shop.example/activity/buy-page1?id=6", 256, 256,centerIcon);
        }
        else
        {
            transform.Find("RawImage_QR1").gameObject.GetComponent<RawImage>().
                texture = ZxingTool.GenerateQRImage3("http://wap.shop.example/activity/buy-page1?id=7", 256, 256,centerIcon);
        }
    }

    bool isInit;
    private void Update()
    {
    }

    /// <summary>
    /// Overwrites Count0 and Count1 with the arguments, replacing the values InitUI computed, and
    /// sets the second icon. It then waits one frame so the new values appear in the render.
    /// </summary>
    public IEnumerator OutputRt(System.Action<string> call,Texture2D tex,int xc=0,int jk=0,int lx=0)
    {
        Text_Count0.text = xc.ToString();
        Text_Count1.text = lx.ToString();
        RawImage_Icon2.texture = tex;
        yield return new WaitForEndOfFrame();

        if (isInit)
        {
            string path = Application.persistentDataPath
                + "/sharetexture/Share_" + Global.userInfo.CurrentClassId + "_LX" + selected.number + ".jpg";
            // Removes any earlier image for this class and world so the new capture replaces it.
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }
            // Saves the camera's current target so it can be restored after each render pass.
            RenderTexture prevTarget = Share_Cam.targetTexture;
            RenderTexture rt1 = new RenderTexture(
                         1080,
                           2097,
                         -5);
            Share_Cam.targetTexture = rt1;
            Share_Cam.Render();
            RenderTexture.active = rt1;

            RenderTexture.active = null;
            Share_Cam.targetTexture = prevTarget;
            rt1.Release();
            Destroy(rt1);

            yield return new WaitForEndOfFrame();
            RenderTexture rt = new RenderTexture(
                        1080,
                         2097,
                        -5);
            Share_Cam.targetTexture = rt;
            Share_Cam.Render();
            RenderTexture.active = rt;
            // ReadPixels copies from RenderTexture.active, so the rt assignment above must come
            // first.
            Texture2D tex2 = new Texture2D(1080,
                         2097, TextureFormat.RGB24, false);
            tex2.ReadPixels(new Rect(0, 0, 1080, 2097), 0, 0);
            tex2.Apply();
            byte[] Screen_Bytes = tex2.EncodeToPNG();
            string floder = System.IO.Path.GetDirectoryName(path);
            if (!System.IO.Directory.Exists(floder))
            {
                System.IO.Directory.CreateDirectory(floder);
            }
            // Creates the folder first if it is missing, then writes the bytes and closes the
            // stream before the callback receives the path.
            System.IO.FileStream stream = System.IO.File.Open(path, System.IO.FileMode.OpenOrCreate);
            stream.Write(Screen_Bytes, 0, Screen_Bytes.Length);
            stream.Flush();
            stream.Close();
            Destroy(tex2);
            tex2 = null;
            // Clears the active target, restores the camera and frees the render and read
            // textures.
            RenderTexture.active = null;
            Share_Cam.targetTexture = prevTarget;
            rt.Release();
            Destroy(rt);
            call(path);
        }
        else
        {
            call(string.Empty);
        }
    }
    /// <summary>
    /// Shows Icon1 with the loaded texture only when the texture is not null.
    /// </summary>
    void RawImage_Icon1_e(Texture2D e)
    {
        if (e != null)
        {
            RawImage_Icon1.texture = e;
            RawImage_Icon1.gameObject.SetActive(true);
        }
    }
}
