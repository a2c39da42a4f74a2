/*
 * Base behaviour for a scene object that opens a dialog. Derived classes override the virtual
 * hooks, while the base hides a set of main-UI panels before a dialog and restores them on exit.
 * BeforeDialog fills a static list and switches its entries off. btnExitOnclick switches them back
 * on and closes the frame through the DialogControl singleton. Because the list is static, every
 * instance hides and shows the same panels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class DialogAttach : MonoBehaviour
{
    //绑定的私有对象列表
    static List<GameObject> lstHidePanel = new List<GameObject>();
    /// <summary>
    /// 扮演的角色头像
    /// </summary>
    public Sprite ImgRole;
    /// <summary>
    /// 通过GameObject.name属性得到控件。
    /// 但是建议不要同名
    /// </summary>
    public string RoleName = "未命名";
    /// <summary>
    /// 默认，停止这段对话直接关闭，点击后重置对象为默认关闭对象。
    /// </summary>
    public string btnExit;
    public virtual void OnTriggerEnter(Collider col)
    {
    }
    public virtual void OnTriggerExit(Collider col)
    {
        SingleFrameworkWithPrefab<DialogControl>.Instance.dialogClose();
    }
    /// <summary>
    /// 显示子页面后，隐藏默认的父类页面
    /// </summary>
    public virtual void BeforeDialog()
    {
        // A destroyed Unity object compares equal to null, so a stale first entry empties the list
        // and the panel is looked up again below.
        if (lstHidePanel.Count > 0 && lstHidePanel[0] == null)
        {
            lstHidePanel.Clear();
        }
        if (lstHidePanel.Count == 0)
        {
            // The leading slash makes Find search from the scene root rather than below this
            // object; if nothing is at that path Find returns null and reading .gameObject throws.
            lstHidePanel.Add(transform.Find("/MainUI/NineCellAdaptCanvas/MainPager/MainPage/Row3").gameObject);
        }
        ShowOrHide(false);
    }
    //触发此方法默认执行重置状态
    public virtual void AfterDialog()
    {

    }

    public void ShowOrHide(bool isShow)
    {
        for (int i = 0; i < lstHidePanel.Count; i++)
        {
            lstHidePanel[i].SetActive(isShow);
        }
    }
    /// <summary>
    /// 处理随机化数据，每次被调用时载入新对话库，随机选择对话库里的一句话进行显示，
    /// 选到最后一句话时停留在最后一句话。
    /// 其他操作可由派生class自由决定。
    /// </summary>
    public virtual void SelectRandomSentense() { }
    /// <summary>
    /// 用户接确定，取消时数据处理
    /// </summary>
    /// <param name="result"></param>
    public virtual void DealResultOfBtnSelect(bool result)
    {

    }
    /// <summary>
    /// 点击默认右上角的离开按钮，重置所有数据，
    /// 默认每次关闭对话事件时调用
    /// </summary>
    public virtual void btnExitOnclick()
    {
        ShowOrHide(true);
        SingleFrameworkWithPrefab<DialogControl>.Instance.dialogClose();
    }
    /// <summary>
    /// 重置所有状态
    /// </summary>
    public virtual void ResetDefault()
    {

    }
}
