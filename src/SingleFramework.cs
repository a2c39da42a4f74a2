/*
 * Provides one shared component of type T: the static Instance getter returns the cached object.
 * Otherwise it searches the scene for T components and picks one. If the pick was not yet marked
 * active, it marks it and disables the unmarked copies. If none exist, it adds T to a GameObject
 * named after the type. It then applies the stay-across-scenes flag once and runs Init once,
 * guarded by isInited. Instance1 returns the cached reference without any search.
 */
using System;
using UnityEngine;


/// <summary>
/// Single framework.
/// </summary>
public abstract class SingleFramework<T> : UnityEngine.MonoBehaviour where T : SingleFramework<T>
{
    public bool isInitOnAwake = true;
    public bool isSetDontDestoryOnLoad = false;//是否设置特性，不被销毁


    #region 获取与赋值=========================================================

    protected SingleFramework()
    {
    }

    bool isInited = false;

    /// <summary>
    /// Marks the component picked by the Instance search. Only the getter sets it, and it decides
    /// which of several scene copies is reused.
    /// </summary>
    private bool isActive = false;//当前框架是否激活

    private static T instance;

    /// <summary>
    /// 获取相应的单实例框架
    /// </summary>
    public static T Instance
    {
        get
        {
            if (instance != null)
                return instance;

            var name = typeof(T).Name;
            // Example: with three T components and none marked active, the loop falls through to
            // the last one, objects[2]. The block below marks it active and disables objects[0]
            // and objects[1]; only their components are disabled, and their GameObjects stay. With
            // no components found, instance stays null and one is created.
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
                // GameObject.Find returns only active objects. A match gets T added to it instead
                // of a new GameObject being created.
                var go = GameObject.Find(name);
                if (go == null)
                    go = new GameObject(name);
                instance = go.AddComponent<T>();
            }
            if (instance.isSetDontDestoryOnLoad)
            {
                GameObject.DontDestroyOnLoad(instance.gameObject);
                instance.isSetDontDestoryOnLoad = false;
            }
            if (!instance.isInited)
            {
                instance.Init();
                instance.isInited = true;
            }
            return instance;
        }
    }
    /// <summary>
    /// 获取相应的单实例框架 安全版
    /// 防止执行awake前执行start或Awake中还需要调用此单例
    /// </summary>
    public static T Instance1
    {
        // Returns the cached field with no search, creation or Init. It is null until Instance or
        // Awake has set it.
        get
        {
            return instance;
        }
    }

    #endregion

    #region 生命周期，改变自身状态================================================================

    protected virtual void Awake()
    {
        // A copy is destroyed when another instance already exists.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
        }
        if (isInitOnAwake && !Instance.isInited)
        {
            instance.Init();
            instance.isInited = true;
        }
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {

    }

    protected virtual void Destroy()
    {
        instance = null;
    }

    /// <summary>
    /// 页面初始化  特别注意：刚建出来的类的属性不为默认，应在Init里写默认属性，每次打开页面，如果是简单创建销毁模式会重新创建销毁，属性要为默认的
    /// </summary>
    public virtual void Init()//提供了默认属性或者是执行
    {
        
    }

    /// <summary>
    /// 手动初始化方法，可设置切换场景时不被销毁
    /// </summary>
    public void ManualInitialization(bool isSetDontDestory = false)
    {
        if (isSetDontDestory)
        {
            // Instance is read first, so this call can also create and initialise the singleton.
            GameObject.DontDestroyOnLoad(Instance.gameObject);
            instance.isSetDontDestoryOnLoad = true;
        }
    }


    #endregion
}
