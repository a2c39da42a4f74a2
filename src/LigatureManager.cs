/*
 * Sets up and watches a group of connection lines. In Awake it finds the TargertGroup and
 * LigatureGroup children and gives each ConnectionLine under LigatureGroup the line prefab, the
 * target parent and itself. It keeps those lines in a list. Each line calls ChcekCompleteAllLine
 * when it connects correctly, and CalBack_CompleteLine fires once all lines are right.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;

[Hotfix]
public class LigatureManager : MonoBehaviour
{
    [Tooltip("LineRenderer 预制.")]
    public LineRenderer lineRenderPrefab;

    #region 变量

    private Transform _trans_targertParent;                 //目标点的父节点
    private const string _str_trans_targertParent = "TargertGroup";   //目标点的父节点名称

    private Transform _trans_ligatureGroup;                 //连线组
    private const string _str_trans_ligatureGroup = "LigatureGroup"; //连线组名称

    private List<ConnectionLine> list_ConnectionLine = new List<ConnectionLine>();      //存储子物体连线的集合
    /// <summary>
    /// Once true, every ConnectionLine drag handler returns early, so the finished board can no
    /// longer be changed.
    /// </summary>
    private bool _isCompleteAllLine;
    public bool IsCompleteAllLine
    {
        get { return _isCompleteAllLine; }
        set { _isCompleteAllLine = value; }
    }

    public System.Action CalBack_CompleteLine;          //所有连线事件完成后的回调
    #endregion


    #region Unity回调

    // Use this for initialization
    void Awake()
    {
        InitInfo();
    }
    #endregion

    #region 方法

    #region 初始化数据
    void InitInfo()
    {
        _trans_targertParent = transform.Find(_str_trans_targertParent);
        _trans_ligatureGroup = transform.Find(_str_trans_ligatureGroup);
        for (int index_ligature = 0; index_ligature < _trans_ligatureGroup.childCount; index_ligature++)
        {
            ConnectionLine connectionLineTemp = _trans_ligatureGroup.GetChild(index_ligature).GetComponent<ConnectionLine>();
            connectionLineTemp.InitInfo(lineRenderPrefab, _trans_targertParent, this);
            list_ConnectionLine.Add(connectionLineTemp);
        }
    }
    #endregion

    #region 检查状态
    /// <summary>
    /// Returns at the first line that is not yet right; it sets the flag and invokes the callback
    /// only when the loop reaches the last index. With three lines and the second wrong, it logs at
    /// index 1 and stops; with all right, it completes at index 2. An empty list never enters the
    /// loop, so nothing completes.
    /// </summary>
    public void ChcekCompleteAllLine()
    {
        //遍历所有连线，检查是不是全部连在正确的点上
        for (int index_ligature = 0; index_ligature < list_ConnectionLine.Count; index_ligature++)
        {
            //提前阻断
            if (!list_ConnectionLine[index_ligature].IsRight)
            {
                Debug.Log("未完成所有连线任务");
                return;
            }
            //没有阻断，最后一根线
            if (index_ligature >= list_ConnectionLine.Count - 1)
            {
                Debug.Log("完成所有连线任务");
                _isCompleteAllLine = true;
                //事件回调
                if (CalBack_CompleteLine != null) CalBack_CompleteLine();
            }

        }
    }
    #endregion

    #endregion
}
