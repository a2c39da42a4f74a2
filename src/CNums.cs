/*
 * Shows an integer as a row of digit sprites, using the Images under the first child as a pool.
 * Awake puts all of them in the free queue. ChangedNum starts a jump of the first child; partway
 * through, it hides the shown images, returns them to the free queue, and takes one free image per
 * character of the new value. Digit sprites come from a static map that is loaded once and shared
 * by every instance.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 显示数值组件,挂在符号节点上
/// </summary>
public class CNums : MonoBehaviour
{
    /// <summary>
    /// 从图片中提取数字序号对应的图片
    /// </summary>
    public static Dictionary<char, Sprite> DicIndexMapSprite
    {
        get
        {
            // Loaded on first access. Every sprite under Resources/nums must be named by exactly
            // one character, because char.Parse throws otherwise and Add throws on a duplicate
            // name.
            if (dicIndexMapSprite == null)
            {
                Sprite[] sprites = Resources.LoadAll<Sprite>("nums");
                dicIndexMapSprite = new Dictionary<char, Sprite>();
                for (int i = 0; i < sprites.Length; i++)
                {
                    dicIndexMapSprite.Add(char.Parse(sprites[i].name), sprites[i]);
                }
            }
            return dicIndexMapSprite;
        }
    }
    static Dictionary<char, Sprite> dicIndexMapSprite;

    /// <summary>
    /// 按照子节点顺序排列--开启队列
    /// </summary>
    private Queue<Image> queueOnItems = new Queue<Image>();

    /// <summary>
    /// 按照子节点顺序排列--关闭队列
    /// </summary>
    private Queue<Image> queueOffItems = new Queue<Image>();

    /// <summary>
    /// 上下跳动间距
    /// </summary>
    public float jumpDis = 1f;
    /// <summary>
    /// 跳动的时间
    /// </summary>
    public float jumpTime = 1f;

    /// <summary>
    /// 次数
    /// </summary>
    public int jumpCount = 2;

    /// <summary>
    /// 是否开启渐变色
    /// </summary>
    public bool isSetGradient;

    /// <summary>
    /// 设置渐变色方向
    /// </summary>
    public GradientDir gradientDir;

    /// <summary>
    /// 渐变色开始颜色
    /// </summary>
    public Color StartColor;
    /// <summary>
    /// 渐变色结束颜色
    /// </summary>
    public Color EndColor;
    /// <summary>
    /// 图片初始为1
    /// </summary>
    private Color defaultColor = new Color(1, 1, 1, 1);
    void Awake()
    {
        // The pool size is fixed here: the value shown can have no more characters than the first
        // child has children, or Dequeue throws.
        for (int i = 0; i < transform.GetChild(0).childCount; i++)
        {
            queueOffItems.Enqueue(transform.GetChild(0).GetChild(i).GetComponent<Image>());
        }
    }

    IEnumerator Test()
    {
        ChangedNum(22002);
        yield return new WaitForSeconds(2);
        ChangedNum(3445234);
    }

    /// <summary>
    /// 改变正在显示数值
    /// </summary>
    /// <param name="NewValue"></param>
    public void ChangedNum(int NewValue)
    {
        // Jumps to jumpDis above the current position with power 50 and jumpCount jumps, then
        // snaps back to zero when done.
        transform.GetChild(0).DOLocalJump(transform.GetChild(0).localPosition + Vector3.up * jumpDis, 50, jumpCount, jumpTime).OnComplete(() =>
        {
            //重置标准值
            transform.GetChild(0).localPosition = Vector3.zero;
        });
        // Scaling by zero leaves the scale unchanged, so this tween only delays the digit swap
        // until 80% of jumpTime, mid-jump.
        transform.GetChild(0).DOBlendableScaleBy(Vector3.zero, jumpTime * 0.8f).OnComplete(() =>
        {
            //关闭已经显示所有元素
            while (queueOnItems.Count > 0)
            {
                Image image = queueOnItems.Dequeue();
                image.gameObject.gameObject.SetActive(false);
                // Recycled images go to the back of the free queue, behind the images still
                // unused.
                queueOffItems.Enqueue(image);
            }
            //开始改变元素与显示值
            for (int i = 0; i < NewValue.ToString().Length; i++)
            {
                //设置图片
                Image image = queueOffItems.Dequeue();
                // For 22002 the string is "22002", so five images take the sprites for '2', '2',
                // '0', '0', '2'. A negative value needs a '-' key in the map.
                image.sprite = DicIndexMapSprite[NewValue.ToString()[i]];
                if (isSetGradient)
                {
                    // Each digit image must carry a C_Gradient when isSetGradient is on.
                    image.GetComponent<C_Gradient>().SetBaseInfo(StartColor, EndColor, gradientDir);
                }
                image.gameObject.SetActive(true);
                queueOnItems.Enqueue(image);
            }
        });
    }

    /// <summary>
    /// Each access copies the queue into a new array in dequeue order.
    /// </summary>
    Image[] arrOnItems => queueOnItems.ToArray();
    Image[] arrOffItems => queueOffItems.ToArray();
}
