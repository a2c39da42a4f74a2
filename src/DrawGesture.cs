/*
 * Turns a pointer drag into a string of direction codes and matches it against named stored
 * gestures. While the pointer is down, Update samples the mouse, extends the drawn line, and
 * converts each step between consecutive points into one of eight 45-degree sectors. On release,
 * RemoveInvalid keeps only directions held for RecognitionLevel steps, EndOneGesture joins them
 * with underscores, and GetResultByRecos looks the string up in every stored list. Init must run
 * before drawing, because it sets the renderer and loads the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using LitJson;
using System.IO;

public class DrawGesture : SingleFramework<DrawGesture>, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Maps each gesture name to every direction string accepted for it.
    /// </summary>
    private Dictionary<string, List<string>> DicGestures = new Dictionary<string, List<string>>();
    private string[] preloadChars = new string[] { "h_1", "v_1", "C", "L", "M", "V", "Z", "WJX" };
    private LineRenderer lineRenderer;
    private System.Random rand = new System.Random(System.DateTime.Now.Millisecond);
    private bool isDrawing;
    private string iniPath;
    private int drawCounter;
    /// <summary>
    /// With 2, a point is taken when the counter is 0, 2, 4 and so on, which is every other frame
    /// while drawing.
    /// </summary>
    private int GetPointFrequency = 2;     //获取点的频率
    private int GetPointUpdateCounter;     //更新计数
    private RectTransform rect;
    private Vector3 DrawPos;
    private Vector3 Direction;
    private List<Vector3> lstDrawPos3 = new List<Vector3>();
    private List<Vector3> lstDirection = new List<Vector3>();

    private List<int> lstGesture = new List<int>();
    public int RecognitionLevel = 2;          //手势识别强度     2：存储重复超过2个则算作一个手势     3：存储重复超过3个则算作一个手势

    private string nowCollectGesturesName;      //当前正在收集的手势名
    public string LatelyRecognitionString;      //刚刚识别的字符串字典键
    public string LatelyResult;        //刚刚识别的结果

    public void OnPointerDown(PointerEventData eventData)
    {
        isDrawing = true;
        drawCounter = 0;
        GetPointUpdateCounter = 0;
        // Only the direction codes are reset here; the points and the drawn line are cleared on
        // release.
        lstGesture.Clear();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isDrawing = false;
        lineRenderer.SetVertexCount(0);
        lstDrawPos3.Clear();
        lstDirection.Clear();

        // The results land in LatelyRecognitionString and LatelyResult.
        EndOneGesture(RemoveInvalid(lstGesture));
    }

    public override void Init()
    {
        lineRenderer = GetComponent<LineRenderer>();
        rect = GetComponent<RectTransform>();
        iniPath = Application.dataPath + "/MyFrame/MyLibs/GestureRecognition/Resources/GESTURECOOLINI.ini";
        DicGestures = LoadGesturesFromINI();
    }

    void Update()
    {
        if (isDrawing)
        {
            // The post-increment tests the old value, so the first frame after a press always
            // samples.
            if (GetPointUpdateCounter++ % GetPointFrequency == 0)
            {
                drawCounter++;
                lineRenderer.SetVertexCount(drawCounter);
                // Shifts pixel coordinates so the screen centre is the origin; for example, mouse
                // (960,540) on a 1920x1080 screen gives (0,0).
                DrawPos = new Vector3(Input.mousePosition.x - Screen.width / 2, Input.mousePosition.y - Screen.height / 2, Input.mousePosition.z);
                lineRenderer.SetPosition(drawCounter - 1, DrawPos);
                lstDrawPos3.Add(DrawPos);

                //求两个坐标的方向
                if (drawCounter > 1)
                {
                    // lstDrawPos3 holds drawCounter points, so index drawCounter-2 is the previous
                    // one; a zero step, where the pointer did not move, adds no code.
                    Direction = (DrawPos - lstDrawPos3[drawCounter - 2]).normalized;
                    if (Direction != Vector3.zero)
                    {
                        lstGesture.Add(CalculateGesture8Part(GetAngelByTwoVector3(Direction)));
                    }
                }
            }
        }
    }

    /// <summary>
    /// 去除无效的手势 如取三次有效才算有效
    /// </summary>
    private List<int> RemoveInvalid(List<int> OriLst)
    {
        List<int> SafeLst = new List<int>();
        // Each run of equal codes at least RecognitionLevel long yields one entry, and shorter
        // runs are dropped. With level 2, [0,0,0,2,2] gives [0,2].
        int equalCount = 1;
        for (int i = 0; i < OriLst.Count; i++)
        {
            if (i == 0)
                continue;
            else if (OriLst[i] == OriLst[i - 1])
            {
                equalCount++;
                if (equalCount == RecognitionLevel)
                    SafeLst.Add(OriLst[i]);
            }
            else
                equalCount = 1;
        }
        return SafeLst;
    }

    /// <summary>
    /// 计算手势方向--16划分
    /// </summary>
    private int CalculateGesture16Part(float Angel)
    {
        // Adding half a sector centres sector 0 on 0 degrees; 30 degrees gives 41.25/22.5, which
        // truncates to 1.
        return (int)((Angel + 11.25f) % 360 / 22.5f);
    }

    /// <summary>
    /// 计算手势方向--8划分
    /// </summary>
    private int CalculateGesture8Part(float Angel)
    {
        // Codes run 0 to 7 counter-clockwise: 0 right, 2 up, 4 left, 6 down. For example, 350
        // degrees gives 12.5/45, which is 0, and 100 degrees gives 122.5/45, which is 2.
        return (int)((Angel + 22.5f) % 360 / 45);
    }

    /// <summary>
    /// 目标向量到x轴的夹角  UI坐标系
    /// </summary>
    private float GetAngelByTwoVector3(Vector3 vec3_target)
    {
        // Returns degrees in [0,360) counter-clockwise from +x. Axis cases avoid dividing by zero
        // in atan, and 57.29578 converts radians to degrees, so (-1,1) gives 135.
        float angel = 0;
        //定位在坐标轴上
        if (vec3_target.x == 0 && vec3_target.y > 0)
            angel = 90f;
        else if (vec3_target.x == 0 && vec3_target.y < 0)
            angel = 270f;
        else if (vec3_target.y == 0 && vec3_target.x > 0)
            angel = 0;
        else if (vec3_target.y == 0 && vec3_target.x < 0)
            angel = 180;

        //斜边
        else if (vec3_target.x > 0 && vec3_target.y > 0)                    //右上
        {
            angel = Mathf.Atan(Mathf.Abs(vec3_target.y) / Mathf.Abs(vec3_target.x))*57.29578f;
        }
        else if (vec3_target.x < 0 && vec3_target.y > 0)                    //左上
        {
            angel = 180 - Mathf.Atan(Mathf.Abs(vec3_target.y) / Mathf.Abs(vec3_target.x)) * 57.29578f;
        }
        else if (vec3_target.x < 0 && vec3_target.y < 0)                   //左下
        {
            angel = 180 + Mathf.Atan(Mathf.Abs(vec3_target.y) / Mathf.Abs(vec3_target.x)) * 57.29578f;
        }
        else if (vec3_target.x > 0 && vec3_target.y < 0)                   //右下
        {
            angel = 360 - Mathf.Atan(Mathf.Abs(vec3_target.y) / Mathf.Abs(vec3_target.x)) * 57.29578f;
        }
        return angel;
    }

    #region INI存储text手势文件
    private Dictionary<string, List<string>> LoadGesturesFromINI()
    {
        // Reads the Resources asset by name rather than iniPath; JSON that parses to null falls
        // back to an empty dictionary.
        string resValue = Resources.Load<TextAsset>("GESTURECOOLINI").text;
        var dic = JsonMapper.ToObject<Dictionary<string, List<string>>>(resValue);
        if (dic == null)
            dic = new Dictionary<string, List<string>>();
        return dic;
    }

    /// <summary>
    /// 手势集合 转换成Json字符 存储到INI文件
    /// </summary>
    public void SaveGesturesToINI()
    {
        //Json的key只能是string类型
        string stringJson = JsonMapper.ToJson(DicGestures);
        // Overwrites the whole file with the current dictionary.
        File.WriteAllText(iniPath, stringJson);
    }

    #endregion

    /// <summary>
    /// 生成新的手势图案 输入该图案的名字
    /// </summary>
    /// <param name="GestureName"></param>
    public void StartCollectionWithName( string GestureName)
    {
        nowCollectGesturesName = GestureName;
        // An existing name keeps its stored strings, and new ones are appended.
        if (!DicGestures.ContainsKey(GestureName))
            DicGestures.Add(GestureName, new List<string>());
    }

    /// <summary>
    /// 用户画好手势后调用这个方法
    /// </summary>
    public void EndOneGesture(List<int> lst)
    {
        // The list [0,2] builds "0_2_", which is trimmed to "0_2"; an empty list yields an empty
        // string.
        LatelyRecognitionString = string.Empty;
        LatelyResult = string.Empty;
        for (int i = 0; i < lst.Count; i++)
        {
            LatelyRecognitionString += lst[i].ToString() + "_";
        }
        //结尾去下划线
        LatelyRecognitionString = LatelyRecognitionString.TrimEnd('_');

        //识别字符
        LatelyResult = GetResultByRecos(LatelyRecognitionString);
        Debug.Log(LatelyRecognitionString + "    " + LatelyResult);
    }

    /// <summary>
    /// 保存新手势识别字符  刚刚的识别字符LatelyRecognitionString在UI上点击 或键盘S保存
    /// </summary>
    /// <param name="RecString">给当前收集的手势加一个该新增识别字符</param>
    public bool SaveNewRecognitionString(string RecString)
    {   
        // Returns false for a string already stored under the current name. The same string may
        // still exist under another name, and then GetResultByRecos returns whichever key the
        // dictionary enumerates first.
        if(CheckIsRepeat(RecString))
            return false;
        DicGestures[nowCollectGesturesName].Add(RecString);
        return true;
    }

    /// <summary>
    /// 判断存储的手势里是否出现相同串
    /// </summary>
    private bool CheckIsRepeat(string RecognitionString)
    {
        for (int i = 0; i < DicGestures[nowCollectGesturesName].Count; i++)
        {
            if (RecognitionString == DicGestures[nowCollectGesturesName][i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 随机提取预设好的字符
    /// </summary>
    public string GetRandomChar()
    {
        // The upper bound is exclusive, so any of the eight entries can be picked.
        int whichChar = rand.Next(0, preloadChars.Length);
        return preloadChars[whichChar];
    }

    /// <summary>
    /// 通过字符获取识别字符串列表
    /// </summary>
    /// <param name="resultChar"></param>
    /// <returns></returns>
    public List<string> GetLstRecosStringByResultChar(string resultChar)
    {
        // The returned list is the one stored in the dictionary, so edits to it change the stored
        // gesture. An absent name throws KeyNotFoundException.
        return DicGestures[resultChar];
    }

    /// <summary>
    /// 通过识别字符转回字符结果
    /// </summary>
    /// <param name="recoString"></param>
    public string GetResultByRecos(string recoString)
    {
        // The first matching key wins; the fixed fallback string is returned when nothing matches.
        foreach (var item in DicGestures)
        {
            foreach (var value in item.Value)
            {
                if (value == recoString)
                    return item.Key;
            }
        }
        return "未知手势~";
    }
}
