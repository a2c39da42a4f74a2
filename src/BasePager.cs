/*
 * Generic base for UI pages, with one singleton instance for each page type T. The page's root
 * object comes from a static cache keyed by pagerID, or else from this object's first child, or
 * else from a prefab loaded from Resources. The first time a root is found, InitComponent and
 * BindingEvent run and the page is registered in the cache. Show and Hide wrap activation with
 * before and after hooks, and OnDestroy removes the cache entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using XLua;
using DG.Tweening;

public abstract partial class BasePager<T> : MonoBehaviour where T : BasePager<T>
{
    /// <summary>
    /// The prefab path is this folder prefix followed by pagerName.
    /// </summary>
    public static readonly string PREFAB_PATH = "Prefabs/UI_Prefab/Pages/" + "";

    /// <summary>
    /// Because this is a static field of a generic class, each closed type BasePager&lt;T&gt; has
    /// its own dictionary, so ID clashes are only caught within the same T.
    /// </summary>
    protected static Dictionary<int, GameObject> dicPagersCool = new Dictionary<int, GameObject>();

    public bool isInitOnAwake = false;
    private bool isInited = false;

    private static T instance;

    public abstract int pagerID { get; }

    #region 页面名称
    public string pagerName
    {
        get
        {
            //取到页面类名
            return typeof( T ).Name.TrimEnd( new char[] { 'r' } );
        }
    }
    #endregion

    #region 页面Prefab路径
    public string pPrefabPath
    {
        get
        {
            return PREFAB_PATH + pagerName;
        }
    }
    #endregion  

    /// <summary>
    /// 提供页面根对象
    /// </summary>
    public GameObject PageGameObject
    {
        get
        {
            // The root is looked up once and kept; lookup order is cache entry, then first child,
            // then prefab load.
            if( pageGameObject == null ) {
                //先从DicPagerCollection里取
                if( dicPagersCool.ContainsKey( pagerID ) ) {
                    //根据页面ID, 在缓存容器中拿到容器 里面的页面  
                    pageGameObject = dicPagersCool[pagerID].transform.GetChild( 0 ).gameObject;
                } else //从子对象找到本赋值
                  if( transform.childCount > 0 ) {
                    pageGameObject = transform.GetChild( 0 ).gameObject;
                } else {
                    //最后还没有找到，就加载
                    try {
                        // Instantiate parents the copy under this transform; if the prefab is
                        // missing, the failure is rethrown as a plain Exception that keeps only
                        // the message.
                        pageGameObject = Instantiate<GameObject>( Resources.Load<GameObject>( pPrefabPath ), transform );
                        pageGameObject.name = pagerName;
                        // Clearing the flag makes the init check below run InitAll for the new
                        // copy.
                        isInited = false;
                    } catch( Exception rea ) {
                        throw new Exception( rea.Message );
                    }
                }
            }
            //初始化数据
            if( isInited == false && pageGameObject != null )
                InitAll();
            return pageGameObject;
        }

    }
    /// <summary>
    /// 提供该类自己的单例实例
    /// </summary>
    /// 
    public static T Instance
    {
        get
        {
            //判断静态的instance是否为空，为空则当前没有实例，执行后续步骤
            if( instance != null )
                //说明单例存在，直接返回
                return instance;
            //判断有没有两个相同组件挂载在一个物体的情况
            if( FindObjectsOfType<T>().Length > 1 ) {
                throw new Exception( typeof( T ).Name + "单例物体只允许存在一个~~~" );
            }
            //进行查找操作，这里的instance一定为空，所以这里的Find一定是进行查找
            instance = FindObjectOfType<T>();
            if( instance == null ) {
                return null;
            }
            //会立即加载PageGameObject
            instance.CheckOrLoadObject();
            return instance;
        }
    }

    public void CheckOrLoadObject()
    {
        // Reading the property is what does the loading; the exception only fires if all three
        // lookups yield nothing.
        if( PageGameObject == null ) {
            throw new Exception( "PageGameObject未生成~~~" );
        }
    }


    private Camera uiCamera = null;

    public Camera UICamera
    {
        get
        {
            if( uiCamera == null ) {
                // Uses the first Camera found under this object's root and caches it after the
                // first hit.
                uiCamera = transform.root.GetComponentInChildren<Camera>();
            }
            return uiCamera;
        }
    }

    private RectTransform rectTransform = null;

    public RectTransform PagerRectTransform
    {
        get
        {
            if( rectTransform == null ) {
                rectTransform = transform.GetComponent<RectTransform>();
            }
            return rectTransform;
        }
    }

    /// <summary>
    /// 初始化所有
    /// </summary>
    private void InitAll()
    {
        //该抽象方法强制子类写自己根据自己的UI制作来获取子对象
        InitComponent();
        //该方法强制子类编写自己的事件绑定
        BindingEvent();
        // The flag is set before registration, so an ID clash thrown by Add2DicPagersCool still
        // leaves the page marked as initialized.
        isInited = true;
        //向静态容器中添加页面组件
        Add2DicPagersCool();
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// 
    public bool isShow = false;
    public virtual void Show()
    {
        BeforeShow();
        // This goes through the property, so showing a page whose root is not yet loaded loads and
        // initializes it first.
        PageGameObject.SetActive( true );
        AfterShow();
        isShow = true;
    }

    /// <summary>
    ///隐藏
    /// </summary>
    public virtual void Hide()
    {
        BeforeHide();
        // Hide reads the field, not the property, so hiding never triggers a load.
        if( pageGameObject != null ) {
            pageGameObject.SetActive( false );
        }
        AfterHide();
    }

    /// <summary>
    /// 显示前
    /// </summary>
    public virtual void BeforeShow() { }

    /// <summary>
    /// 显示后
    /// </summary>
    public virtual void AfterShow() { }

    /// <summary>
    /// 隐藏前
    /// </summary>
    public virtual void BeforeHide() { }

    /// <summary>
    /// 隐藏后
    /// </summary>
    public virtual void AfterHide() { }

    /// <summary>
    /// 是否显示
    /// </summary>
    /// <returns></returns>
    public static bool IsShow()
    {
        // If instance exists but its root is unset, reading PageGameObject here can resolve or
        // load it.
        return instance != null && instance.PageGameObject != null && instance.PageGameObject.activeSelf;
    }

    /// <summary>
    /// 向静态容器中添加自己
    /// </summary>
    private void Add2DicPagersCool()
    {
        // IDs must be unique within the cache; a second registration under the same ID throws
        // instead of overwriting.
        if( dicPagersCool.ContainsKey( pagerID ) ) {
            throw new Exception( pagerName + " 页面的ID " + pagerID + " 冲突了...ID已被占用" );
        }
        dicPagersCool.Add( pagerID, this.gameObject );
    }

    /// <summary>
    /// 销毁之前移除该组件的ID以便于再次加载
    /// </summary>
    private void RemoveFromDicPagersCool()
    {
        if( dicPagersCool.ContainsKey( pagerID ) ) {
            dicPagersCool.Remove( pagerID );
        }
    }

    private void Awake()
    {
        // Awake assigns the singleton directly, so the last component of T to wake becomes the
        // instance.
        instance = (T)this;
        // The root is resolved or loaded first, and init runs with it if it has not run yet.
        if( isInitOnAwake ) {
            // With isInitOnAwake, the page loads and initializes at startup rather than on first
            // access.
            CheckOrLoadObject();
            if( !isInited )
                InitAll();
        }
        _Awake();
    }

    private void Start()
    {
        _Start();
    }

    private void OnEnable()
    {
        _Enable();
    }

    private void OnDisable()
    {
        _Disable();
    }

    /// <summary>
    /// 子对象销毁时移除该组件
    /// </summary>
    public void OnDestroy()
    {
        // Dictionary.Remove on a missing key just returns false, so this is harmless when the page
        // was never registered.
        dicPagersCool.Remove( pagerID );
        _Destroy();
    }

    /// <summary>
    /// 页面关闭时销毁
    /// </summary>

    public virtual void _Destroy()
    {
        // The singleton reference is cleared only when a root exists, and that root is destroyed
        // along with it.
        if( pageGameObject != null ) {
            instance = null;
            Destroy( pageGameObject );
        }
    }

    public virtual void _Awake()
    {

    }

    public virtual void _Start()
    {

    }

    public virtual void _Enable()
    {

    }

    public virtual void _Disable()
    {

    }

    public abstract void InitComponent();

    public abstract void BindingEvent();
}
