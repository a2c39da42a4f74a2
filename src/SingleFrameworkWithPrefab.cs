/*
 * Provides one shared component of type T, instantiated from a prefab loaded through Resources by
 * the type's name. When an instance is cached, Instance activates and returns it. Otherwise it
 * reuses a scene copy, or instantiates the prefab under a stored parent with a stored offset and
 * scale, then runs Init once. Inst gives the raw cached reference without side effects.
 * isSimpleShow relies on it, so checking visibility never creates the object.
 */
using System;
using UnityEngine;


/// <summary>
/// Single framework with prefab.
/// .
/// </summary>
public abstract class SingleFrameworkWithPrefab<T> : UnityEngine.MonoBehaviour where T : SingleFrameworkWithPrefab<T>
{
    public bool isInitOnAwake = true;
    public bool isSetDontDestoryOnLoad = false;//是否设置特性，不被销毁


    #region 获取与赋值=========================================================

    protected SingleFrameworkWithPrefab()
    {
    }

    bool isInited = false;

    private bool isActive = false;//当前框架是否激活

    private static T instance;
    private static Transform transform;
    private static float scale;

    /// <summary>
    /// Parent, offset and scale are static and used only when Instance has to instantiate. They
    /// persist until the next simpleCreate or simpleShow call.
    /// </summary>
    private static Transform parent = null;

    /// <summary>
    /// 获取相应的单实例框架
    /// </summary>
    public static T Inst
    {
        get
        {
            // Performs no search, creation, activation or Init. It is null until Awake or Instance
            // has set the field.
            return instance;
        }
    }

    /// <summary>
    /// 获取相应的单实例框架
    /// </summary>
    public static T Instance
    {
        get
        {
            if (instance != null)
            {
                instance.show();
                return instance;
            }

            var name = typeof(T).Name;
            // With no component marked active, the last one found wins. For example, with two
            // copies and neither marked, objects[1] is chosen and objects[0] has only its
            // component disabled.
            var objects = FindObjectsOfType<T>();
            for (int i = 0; i < objects.Length; i++)//查找已经没有初始化的框架
            {
                if (objects[i].isActive)
                {
                    instance = objects[i];
                    break;
                }
                else if (i == objects.Length - 1)
                {
                    instance = objects[i];
                }
            }
            if (instance != null)//寻找Active的框架
            {
                if (!instance.isActive)
                {
                    instance.isActive = true;
                    for (int i = 0; i < objects.Length; i++)//关闭多余的框架
                    {
                        if (!objects[i].isActive)
                            objects[i].enabled = false;
                    }

                }
            }
            else//要创建框架
            {
                GameObject go;
                if (parent != null)//说明是异步请求的，且有父对象
                {
                    // Resources.Load takes the type name, so the prefab must sit in a Resources
                    // folder under exactly that name and carry a T component.
                    go = Instantiate(Resources.Load(name), parent) as GameObject;
                }
                else
                {
                    go = Instantiate(Resources.Load(name)) as GameObject;
                }
                if (go == null)
                    throw new Exception("找不到特定的预制:" + name);
                //其实挂只满足在Resources这样写是对的
                instance = go.GetComponent<T>();
                if(transform != null)
                {
                    // Adds the stored Transform's world x and y and sets z to 0. Scale multiplies
                    // x and y only, so with scale 0.5 a localScale of (2, 2, 1) becomes (1, 1, 1).
                    go.transform.position = new Vector3(go.transform.position.x + transform.position.x, go.transform.position.y + transform.position.y, 0);
                    go.transform.localScale = new Vector3(go.transform.localScale.x * scale, go.transform.localScale.y * scale, go.transform.localScale.z);
                }
            }
            if (instance.isSetDontDestoryOnLoad )
            {
                GameObject.DontDestroyOnLoad(instance.gameObject);
                instance.isSetDontDestoryOnLoad = true;
            }
            if (!instance.isInited)
            {
                instance.Init();
                instance.isInited = true;
            }
            return instance;
        }
    }

    #endregion

    #region 生命周期，改变自身状态================================================================

    protected virtual void Awake()
    {
        // A later copy destroys its GameObject and keeps the existing instance.
        if (instance != null && instance != this)
        {
            // Returning here stops a discarded copy from overwriting the static field or running
            // Init.
            Destroy(this.gameObject);
            return;
        }

        if (isInitOnAwake)
        {
            // Registering this component first makes the Instance read below take the cached path,
            // which activates it and skips the scene search.
            instance = gameObject.GetComponent<T>();
            if (!Instance.isInited)
            {
                instance.Init();
                instance.isInited = true;
            }
        }
        
    }

    protected virtual void Destroy()
    {
        instance = null;
    }

    /// <summary>
    /// 页面初始化
    /// </summary>
    public virtual void Init()
    {

    }

    /// <summary>
    /// 手动初始化方法，会激活gameObject
    /// </summary>
    public void ManualInitialization()
    {
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }

    }

    public virtual void hide()
    {
        this.gameObject.SetActive(false);
    }

    public void show()
    {
        this.gameObject.SetActive(true);
    }

    

    // 模仿NGUI简易创建销毁模式
    public static void simpleCreate(Transform par = null, Transform trans = null, float sca = 1.0f)
    {
        parent = par;
        transform = trans;
        scale = sca;
        // Reading Instance shows or creates the object, so it is hidden right after, leaving an
        // instance that exists but is inactive.
        Instance.hide();
    }

    public static void simpleShow(Transform par = null, Transform trans = null, float sca = 1.0f)
    {
        parent = par;
        transform = trans;
        scale = sca;
        Instance.show();
    }


    public static void simpleHide(params object[] arglist)//传参不需要什么，不明白用来干啥？
    {
        if (isSimpleShow())
            instance.hide();
    }

    //--------------------
    public bool isShow()
    {
        return this.gameObject.activeSelf;
    }

    public static bool isSimpleShow()
    {
        return Inst != null && !Inst.Equals(null) && Inst.isShow();
    }

    //--------------------

    #endregion
}
