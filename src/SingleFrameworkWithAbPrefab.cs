/*
 * Provides one shared component of type T whose prefab is loaded from an asset bundle through
 * ABManager, using the type name. When an instance is cached, Instance activates and returns it.
 * Otherwise it reuses a scene copy, or instantiates the prefab under a stored parent, shifted and
 * scaled by a stored Transform and factor, then runs Init once. simpleCreate and simpleShow store
 * those placement values before reading Instance, and simpleHide and isSimpleShow act only on an
 * existing instance.
 */
using System;
using UnityEngine;

/// <summary>
/// Single framework with ab prefab.不能应用于有独立构造函数的Init
/// </summary>
public abstract class SingleFrameworkWithAbPrefab<T> : UnityEngine.MonoBehaviour where T : SingleFrameworkWithAbPrefab<T>
{
    public bool isInitOnAwake = true;
    public bool isSetDontDestoryOnLoad = false;//是否设置特性，不被销毁

    /// <summary>
    /// Parent, offset Transform and scale are static and persist between calls. They only affect
    /// the next creation, not an instance that already exists.
    /// </summary>
    private static Transform parent = null;

    #region 获取与赋值=========================================================

    protected SingleFrameworkWithAbPrefab()
    {
    }

    bool isInited = false;

    private bool isActive = false;//当前框架是否激活

    private static T instance;
    /// <summary>
    /// Inside this class the name transform refers to this static field, hiding the component's own
    /// transform property.
    /// </summary>
    private static Transform transform;
    private static float scale;

    public static T Instance
    {
        get
        {
            // Every read through the cached path activates the GameObject, so reading Instance
            // also shows it.
            if (instance != null)
            {
                instance.show();
                return instance;
            }
            var name = typeof(T).Name;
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
                    go = Instantiate(SingleFramework<ABManager>.Instance.LoadAssetBundle<GameObject>(name, name, true), parent);
                }
                else
                {
                    go = Instantiate(SingleFramework<ABManager>.Instance.LoadAssetBundle<GameObject>(name, name, true));
                }
                if (go == null)
                    throw new Exception("找不到特定的预制:" + name);
                instance = go.GetComponent<T>();
                if(transform != null)
                {
                    // Example: a prefab at (1, 2, 5) with localScale (1, 1, 1), a stored Transform
                    // at (3, 4, z) and scale 2 ends at position (4, 6, 0) and localScale (2, 2,
                    // 1). Position z is forced to 0 and scale z is untouched.
                    go.transform.position = new Vector3(go.transform.position.x + transform.position.x, go.transform.position.y + transform.position.y, 0);
                    go.transform.localScale = new Vector3(go.transform.localScale.x * scale, go.transform.localScale.y * scale, go.transform.localScale.z);
                }
            }
            if (instance.isSetDontDestoryOnLoad)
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

    protected virtual void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
        }
        if (isInitOnAwake)
        {
            if (!Instance.isInited)
            {
                instance.Init();
                instance.isInited = true;
            }
        }
    }

    private void OnDestroy()
    {
        Destroy();
    }

    protected virtual void Destroy()
    {
        // Only the registered instance clears the static field, so destroying a discarded
        // duplicate leaves the live singleton in place.
        if (instance == this)
            instance = null;
        GameFramework.Preferences.PreferencesFactory.Save();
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

    public static void simpleCreate(Transform par = null,Transform trans = null,float sca = 1.0f)
    {
        parent = par;
        transform = trans;
        scale = sca;
        // Reading Instance shows or creates the object, so it is hidden right after. The result is
        // an instance that exists but is inactive.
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
        // Equals(null) also treats a destroyed Unity object as absent. Visibility is activeSelf,
        // so an object under an inactive parent still counts as shown.
        return instance != null && !instance.Equals(null) && instance.isShow();
    }

    //--------------------
}
