using UnityEngine;
/// <summary>
/// 设置Tag和Layer
/// </summary>
public class Func_Tag_Layer : MonoBehaviour
{
    /// <summary>
    /// 添加Tag
    /// </summary>
    /// <param name="obj">要修改的对象</param>
    /// <param name="tag">标签名字</param>
    /// <param name="isSetChildToo"> 是否将标签传递到子物体上去，</param>
    public static void AddTag(GameObject obj,string tag,bool isSetChildToo=true)
    {
        // Only direct children are changed, not grandchildren. Any exception is rethrown with a
        // prefixed message, and the original is not kept as the inner exception.
        try
        {
            if (isSetChildToo)
            {
                for (int i = 0; i < obj.transform.childCount; ++i)
                {
                    obj.transform.GetChild(i).tag = tag;
                }
            }
            obj.tag = tag;        
        }
        catch (System.Exception EX)
        {
            throw new System.Exception("指定的Tag不存在~___" + EX.Message);
        }
    }

    /// <summary>
    /// 添加不同的层 Unity中 不同的层 进行区分
    /// </summary>
    /// <param name="obj"> 要修改的对象 </param>
    /// <param name="layerName"> 层名</param>
    /// <param name="isSetChildToo"> 是否将层传递到子物体上去，</param>
    public static void AddLayer(GameObject obj, string layerName, bool isSetChildToo = true)
    {
        try
        {
            if (isSetChildToo)
            {

                for (int i = 0; i < obj.transform.childCount; ++i)
                {
                    // The layer name is looked up again for every child and then once more for
                    // obj.
                    obj.transform.GetChild(i).gameObject.layer = LayerMask.NameToLayer(layerName);
                }
            }

            obj.layer = LayerMask.NameToLayer(layerName);
        }
        catch (System.Exception EX)
        {
            throw new System.Exception("指定的Layer不存在~___" + EX.Message);
        }
    }
    /// <summary>
    /// 通过Tag 获取一系列的物体
    /// </summary>
    /// <param name="tagName"></param>
    /// <returns></returns>
    public static GameObject[] getObjsFromTagName(string tagName)
    {
        GameObject[] taggedObjs = null;
        // Unity's FindGameObjectsWithTag returns only active objects and throws for a tag that is
        // not defined.
        taggedObjs = GameObject.FindGameObjectsWithTag(tagName);
        return taggedObjs;
    }



    /// <summary>
    /// Tag是否存在（当前始终返回false）
    /// </summary>
    /// <param name="tag"></param>
    /// <returns></returns>
    private static bool isHasTag(string tag)
    {
        return false;
    }


    /// <summary>
    /// Layer是否存在（当前始终返回false）
    /// </summary>
    /// <param name="layer"></param>
    /// <returns></returns>
    private static bool isHasLayer(string layer)
    {
        return false;
    }
}
