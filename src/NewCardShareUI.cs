/*
 * Builds a shareable card image. InitData posts a report request, and when the reply has code
 * "200", InitUI fills in the avatars, name, skill tags, lesson and exercise counts, star and level
 * images, and QR codes. OutputRt later renders Share_Cam into a 1080×1920 texture, writes the
 * pixels to persistent storage and passes the file path to a callback. If the card content image
 * has not loaded yet, isInit is still false and the callback receives an empty string instead.
 * InitData must run before OutputRt, because selected and isInit come from it.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;
using System;
using Qiniu;
public partial class NewCardShareUI : SingleFrameworkWithPrefab<NewCardShareUI>
{
    public UnityEngine.Camera Share_Cam;
    public RawImage RawImage_Icon1;
    public RawImage RawImage_Icon2;

    public RawImage RawImage_Qr;
    public Text Text_storyName;
    public Text Text_storyName1;

    public Text Text_C;

    public Text Text_C1;
    public Text Text_Count2;
    public Text Text_Count1;
    public Text Text_Count0;

    public Text Text_P0;
    public Text Text_P1;
    public Text Text_P2;
    public Text Text_P3;
    /// <summary>
    /// Set by InitData. InitUI reads its name, number and score totals, and OutputRt uses its
    /// number in the file name.
    /// </summary>
    CustomWorld selected;
    public Texture2D centerIcon;//二维码中心图标
    /// <summary>
    /// Becomes true only when the card content image arrives as a non-null texture.
    /// </summary>
    bool isInit;

    public void InitData(CustomWorld world)
    {

        Hashtable p = new Hashtable();
        // Class type 2 sends a book id derived from the study stage. Every other type sends the
        // current class id.
        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type == 2)
            p.Add("book_id", ToolKit.GetBookId(Global.userInfo.StudyStage));
            else
            p.Add("book_id", Global.userInfo.CurrentClassId);

        selected = world;
        p.Add("card_num", world.number);
        p.Add("user_id", Global.userInfo.UID);
        p.Add("with_exercise", "0");

        // The request is sent only when isSimpleShow returns true; otherwise the UI is left
        // untouched.
        if (SingleFrameworkWithPrefab<NewCardShareUI>.isSimpleShow())
        StartCoroutine(ToolKit.PostHttp(Http.GetCustomReport, p, delegate (UnityEngine.Networking.UnityWebRequest e1)
        {
            JsonData jd1 = LitJson.JsonMapper.ToObject(e1.downloadHandler.text);

            // Any other code is ignored silently. The code is compared as a string.
            if (jd1["code"].ToString() == "200")
            {
                InitUI(jd1);
            }

        }, false));
    }
    private void InitUI(JsonData data)
    {
        U.LogError("zhengzai chushi hua " );
        //获取头像和
        SingleFramework<ABManager>.Instance.LoadHttpImage(data["data"]["prefix"].ToString(), data["data"]["card"]["cardcontentimage"].ToString(), delegate (Texture2D e)
        {
            if (e != null)
            {
                RawImage_Icon2.texture = e;
                isInit = true;
            }
        }, gameObject);
        transform.Find("Image_sex0").gameObject.SetActive(Global.userInfo.Sex == "男");
        transform.Find("Image_sex1").gameObject.SetActive(Global.userInfo.Sex == "女");

        //用户头像回角

        string wx_img = data["data"]["wx_img"].ToString();

        // The last three characters are dropped and "0" is appended. For example, a URL ending in
        // "/132" becomes one ending in "/0".
        if (wx_img != string.Empty)
        {
            wx_img = wx_img.Substring(0, wx_img.Length - 3);
            SingleFramework<ABManager>.Instance.LoadHttpImagePath(wx_img + "0", delegate (Texture2D e)
            {
                if (e != null)
                {
                    RawImage_Icon1.gameObject.SetActive(true);
                    RawImage_Icon1.texture = e;
                    RawImage_Icon1.gameObject.SetActive(true);

                }

            }, gameObject);
        }

        //获取名字
        string currentKeHuTitle = data["data"]["user_name"].ToString();
        // An empty user name falls back to a fixed display name.
        if (currentKeHuTitle == string.Empty)
        {
            currentKeHuTitle = "可可";
        }

        // Up to four comma-separated tags fill slots P0 to P3, and extra entries are ignored. An
        // empty entry leaves its slot hidden; for example, "a,,c" shows P0 and P2 only.
        string[] siWeiName = data["data"]["siwei"].ToString().Split(',');
        Text_P0.transform.parent.gameObject.SetActive(false);
        Text_P1.transform.parent.gameObject.SetActive(false);
        Text_P2.transform.parent.gameObject.SetActive(false);
        Text_P3.transform.parent.gameObject.SetActive(false);
        for (int p = 0; p < siWeiName.Length; p++)
        {
            if (siWeiName[p] != string.Empty)
            {
                if (p == 0)
                {
                    Text_P0.text = siWeiName[p];
                    Text_P0.transform.parent.gameObject.SetActive(true);
                    
                }
                if (p == 1)
                {
                    Text_P1.text = siWeiName[p];
                    Text_P1.transform.parent.gameObject.SetActive(true);
                }
                if (p == 2)
                {
                    Text_P2.text = siWeiName[p];
                    Text_P2.transform.parent.gameObject.SetActive(true);
                }
                if (p == 3)
                {
                    Text_P3.text = siWeiName[p];
                    Text_P3.transform.parent.gameObject.SetActive(true);
                }


            }
        }
        Text_C.text = string.Format("听我家<color=#50B3FF>{0}</color>讲道题", currentKeHuTitle);
        Text_storyName1.text=currentKeHuTitle;
        Text_C1.text =string.Format("成为星河学员<color=#FEAD5F>{0}</color>天，思维超过<color=#FEAD5F>{1}%</color>的同龄小朋友", Global.GetUserCreateDays().ToString(), data["data"]["siweiper"].ToString());
        Text_storyName.text=selected.name;
        

        //课后练习
        string study_lessons_array = data["data"]["study_lessons_array"].ToString();
        string do_exercise_array = data["data"]["do_exercise_array"].ToString();
        string[] strsx = study_lessons_array.Split(',');
        string[] strsx1 = do_exercise_array.Split(',');
        int a1 = 0;
        for (int i = 0; i < strsx.Length; i++)
        {
            // Counts non-empty entries that do not contain "50#". For example, "1#2,50#3,,4#1"
            // gives 2.
            if (strsx[i] != string.Empty && !strsx[i].Contains("50#"))
            {
                a1++;
            }
        }
        int a2 = 0;
        for (int i = 0; i < strsx1.Length; i++)
        {
            if (strsx1[i] != string.Empty && !strsx1[i].Contains("50#"))
            {
                a2++;
            }
        }
        Text_Count0.text = a1.ToString();
        Text_Count1.text = a2.ToString();


        int count = selected.LevelScoreCountTotal;
        int count2 = selected.LevelScoreTargetCountTotal;
        Text_Count2.text = count.ToString();
        // A target total of 0 makes per +Infinity when count > 0, which gives value 3 and all four
        // filled stars. With 0/0 it is NaN, every comparison fails, and the result is value 0 and
        // no star branch.
        float per = (float)count / (float)count2;
        int value = 0;
        // For example, 18 of 20 gives 0.9, which is value 2.
        if (per >= 0.95f)
        {
            value = 3;

        }
        else if (per >= 0.85f)
        {
            value = 2;
        }
        else if (per >= 0.70f)
        {
            value = 1;
        }

        // The star bands use different cut points (0.35, 0.5, 0.65, 0.85) from the level value.
        // The branches only activate objects and never deactivate any.
        if (per >= 0 && per < 0.35f)
        {
            transform.Find("Image_star0_1").gameObject.SetActive(true);
            transform.Find("Image_star1_2").gameObject.SetActive(true);
            transform.Find("Image_star2_2").gameObject.SetActive(true);
            transform.Find("Image_star3_2").gameObject.SetActive(true);
        }
        if (per >= 0.35f && per < 0.5f)
        {
            transform.Find("Image_star0_1").gameObject.SetActive(true);
            transform.Find("Image_star1_1").gameObject.SetActive(true);
            transform.Find("Image_star2_2").gameObject.SetActive(true);
            transform.Find("Image_star3_2").gameObject.SetActive(true);
        }
        if (per >= 0.5f && per < 0.65f)
        {
            transform.Find("Image_star0_1").gameObject.SetActive(true);
            transform.Find("Image_star1_1").gameObject.SetActive(true);
            transform.Find("Image_star2_2").gameObject.SetActive(true);
            transform.Find("Image_star3_2").gameObject.SetActive(true);
        }
        if (per >= 0.65f && per < 0.85f)
        {
            transform.Find("Image_star0_1").gameObject.SetActive(true);
            transform.Find("Image_star1_1").gameObject.SetActive(true);
            transform.Find("Image_star2_1").gameObject.SetActive(true);
            transform.Find("Image_star3_2").gameObject.SetActive(true);
        }
        if (per >= 0.85f)
        {
            transform.Find("Image_star0_1").gameObject.SetActive(true);
            transform.Find("Image_star1_1").gameObject.SetActive(true);
            transform.Find("Image_star2_1").gameObject.SetActive(true);
            transform.Find("Image_star3_1").gameObject.SetActive(true);
        }
        // Exactly one of the four level images stays active.
        Image_Leve0.SetActive(value == 0);
        Image_Leve1.SetActive(value == 1);
        Image_Leve2.SetActive(value == 2);
        Image_Leve3.SetActive(value == 3);


        //设置二维码
        HttpGetMode getMode = new HttpGetMode("http://wap.mathclub.example/Card");
        getMode.addParam("user_id", Global.userInfo.UID);
        getMode.addParam("version", Global.version);
        getMode.addParam("app", "apan");
        getMode.addParam("lessonid", Global.userInfo.CurrentClassId);
        getMode.addParam("world_num", selected.number);
        RawImage_Qr.texture = ZxingTool.GenerateQRImage3(getMode.Url, 256, 256, centerIcon);
        // Class types 0 and 2 hide Text_C and show a second QR. Type 2 picks its link by an exact
        // stage match, unlike the Contains checks used elsewhere. Every other type shows Text_C
        // and hides that QR.
        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type == 0)
        {
            Text_C.gameObject.SetActive(false);
            transform.Find("RawImage_QR1").gameObject.SetActive(true);
            transform.Find("RawImage_QR1").gameObject.GetComponent<RawImage>().texture = ZxingTool.GenerateQRImage3("http://wap.mathclub.example/activity/buy-page?id=18", 256, 256, centerIcon);
        }
        else if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type == 2)
        {

            Text_C.gameObject.SetActive(false);
            transform.Find("RawImage_QR1").gameObject.SetActive(true);
            if (Global.userInfo.StudyStage == "幼升小")
            {
                transform.Find("RawImage_QR1").gameObject.GetComponent<RawImage>().texture = ZxingTool.GenerateQRImage3("http://wap.mathclub.example/activity/buy-page1?id=18", 256, 256, centerIcon);
            }
            else
                transform.Find("RawImage_QR1").gameObject.GetComponent<RawImage>().texture = ZxingTool.GenerateQRImage3("http://wap.mathclub.example/activity/buy-page1?id=19", 256, 256, centerIcon);
        }
        else
        {
            Text_C.gameObject.SetActive(true);
            transform.Find("RawImage_QR1").gameObject.SetActive(false);
        }

    }
    // Update is called once per frame
    void Update()
    {
    }


      /// <summary>
      /// 生成图片等待结束摄像机拍摄图片上传
      /// </summary>
      /// <returns></returns>
    public IEnumerator OutputRt(Action<string> call,int xc=0,int jk=0,int lx=0)
    {
        
        // For every class type except 2, the xc and lx arguments overwrite the counts that InitUI
        // set.
        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type!=2)
        {
            Text_Count0.text = xc.ToString();
            Text_Count1.text = lx.ToString();
        }
     

        // Waiting until the end of the frame lets the text and image changes render before the
        // camera captures.
        yield return new WaitForEndOfFrame();
        // If the content image has not loaded yet, no file is written.
        if (isInit)
        {

            // The file name is keyed by class id and world number, and any existing file is
            // deleted first.
            string imgPath = Application.persistentDataPath + @"/sharetexture/Share_" + Global.userInfo.CurrentClassId + "_" + selected.number + ".jpg";

            if (File.Exists(imgPath))
            {
                File.Delete(imgPath);
            }
            var texture = new RenderTexture(1080, 1920, 24);
            Share_Cam.targetTexture = texture;
            Share_Cam.Render();

            RenderTexture.active = texture;

            //生成截图
            RenderTexture.active = null;
            Share_Cam.targetTexture = null;
            Destroy(texture);

            // Another frame passes before the render that is actually read back.
            yield return new WaitForEndOfFrame();

            var texture2 = new RenderTexture(1080, 1920, 24);

            Share_Cam.targetTexture = texture2;

            Share_Cam.Render();

            // ReadPixels copies from RenderTexture.active, so texture2 must be active before the
            // read.
            RenderTexture.active = texture2;

            Texture2D outputTexture = new Texture2D(1080, 1920, TextureFormat.RGB24, false);

            outputTexture.ReadPixels(new Rect(0, 0, 1080, 1920), 0, 0);

            outputTexture.Apply();

            // The bytes are PNG-encoded.
            byte[] texbyte = outputTexture.EncodeToPNG();

            string directory = System.IO.Path.GetDirectoryName(imgPath);

            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            // OpenOrCreate does not truncate. The earlier delete keeps a longer old file from
            // leaving trailing bytes.
            FileStream file = System.IO.File.Open(imgPath, FileMode.OpenOrCreate);
            file.Write(texbyte, 0, texbyte.Length);
            file.Flush();
            file.Close();
            Destroy(outputTexture);
            outputTexture = null;

            // The active texture and the camera target are cleared before texture2 is destroyed,
            // so neither points at a destroyed texture.
            RenderTexture.active = null;
            Share_Cam.targetTexture = null;
            Destroy(texture2);

            call(imgPath);
        }
        else
        {
            call(string.Empty);
        }
    }
}
