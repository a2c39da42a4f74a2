/*
 * Makes each subclass act as a single instance per type for a question part, and logs a start
 * record and a finish record for each round through DataManager. The Instance getter finds that
 * instance on first use: it picks an active scene object, or the last one found, or creates a
 * GameObject named after T. It then applies DontDestroyOnLoad once and runs Init once. OnEnable
 * starts a round and shows the menu UI. OnSendRight logs the elapsed time and then either opens
 * the end light or starts the next round.
 */
using UnityEngine;

public abstract class BasePart<T> : MonoBehaviour where T : BasePart<T>
{

    /// <summary>
    /// partClass goes into the record key, so level 3, class 2 and index 1 give the key "3_2_1".
    /// </summary>
    public int partClass = 1;//题型  1 2 3 4 5

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    int _partIndex = 0;

    /// <summary>
    /// Seconds since the current round began. OnBegin resets it and Update adds to it, so it counts
    /// only while the component is enabled.
    /// </summary>
    private float showTime = 0;

    public int partIndex
    {
        get
        {
            return _partIndex;
        }

        set
        {
            _partIndex = value;
        }
    }

    /// <summary>
    /// 自动的对该类的实例进行销毁和创建
    /// 注意先：确保场景中存在该类的对象
    /// 或者手动调用 ManualInitialization();
    /// </summary>
    public bool isSetDontDestoryOnLoad = false;

    /// <summary>
    /// 该类的实例是否初始化完毕
    /// </summary>
    private bool isInited = false;

    /// <summary>
    /// 是否是激活状态  如果是多个相同的对象 只取激活的那个对象
    /// </summary>
    private bool isActive = false;

    /// <summary>
    /// 唯一实例
    /// </summary>
    private static T instance;

    private string PartName = "题目";

    /// <summary>
    /// 实例属性
    /// </summary>
    public static T Instance
    {
        get
        {
            //如果（唯一实例）为空，就搜索场景中是否有实例
            if (instance != null) return instance;

            // The type name is used to find or create a GameObject when no component of type T
            // exists in the scene.
            string instanceName = typeof(T).Name;

            T[] instances = FindObjectsOfType<T>();
            // The first active instance wins. If none is active, the last element is chosen, so
            // with three inactive instances index 2 is picked. An empty array leaves instance
            // null.
            for (int i = 0; i < instances.Length; i++)
            {
                if (instances[i].isActive == true)
                {
                    instance = instances[i];
                    break;
                }
                else if (i == instances.Length - 1)
                {
                    instance = instances[i];
                }
            }

            if (instance != null)
            {
                // This runs only when the picked instance was not already active. It marks that
                // instance active and disables the other components so they stop getting Update
                // and the other per-frame messages.
                if (instance.isActive == false)
                {
                    instance.isActive = true;
                    for (int i = 0; i < instances.Length; i++)
                    {
                        if (instances[i].isActive == false)
                        {
                            instances[i].enabled = false;
                        }
                    }
                }
            }
            else
            {
                // An existing GameObject with the type's name is reused, and a new component is
                // added to it.
                GameObject instanceObj = GameObject.Find(instanceName);

                if (instanceObj == null)
                {
                    instanceObj = new GameObject(instanceName);
                }
                instance = instanceObj.AddComponent<T>();
            }

            // The flag is cleared after use, so each instance calls DontDestroyOnLoad only once.
            if (instance.isSetDontDestoryOnLoad == true)
            {
                DontDestroyOnLoad(BasePart<T>.instance.gameObject);
                instance.isSetDontDestoryOnLoad = false;
            }


            // isInited guards Init, so Init runs once even when both Awake and the getter reach
            // this point.
            if (instance.isInited == false)
            {
                instance.Init();
                instance.isInited = true;
            }


            return instance;
        }

    }

    /// <summary>
    /// Returns the cached field without searching or creating, so it stays null until Instance has
    /// found an object.
    /// </summary>
    public static T Instance1
    {
        get
        {
            return instance;
        }

    }
    /// <summary>
    /// 唤醒时调用
    /// </summary>

    protected virtual void Awake()
    {
        // Reading Instance here forces the lookup and the one-time Init during Awake rather than
        // on first use.
        if (isInitOnAwake == true)
        {
            if (BasePart<T>.Instance.isInited == false)
            {
                instance.Init();
                instance.isInited = true;
            }
        }

        // The menu UI goes under this object when it has a Canvas, otherwise under its parent.
        // OnEnable uses the same rule to show it.
        if (this.gameObject.GetComponent<Canvas>() == null)
        {
            SingleFrameworkWithPrefab<UIMenuControl>.simpleCreate(transform.parent);
        }
        else
        {
            SingleFrameworkWithPrefab<UIMenuControl>.simpleCreate(transform);
        }
    }

    // Use this for initialization
    protected virtual void Start()
    {

    }

    /// <summary>
    /// Clears the cached field, so the next Instance read searches the scene again.
    /// </summary>
    protected virtual void Destroy()
    {
        instance = null;
    }

    public virtual void Init()
    {

    }

    /// <summary>
    /// 手动初始化  避免等到Instance被第一次调用时才初始化
    /// </summary>
    public void ManualInitialization(bool isSetDontDestory = false)  //如果常驻则设置为true
    {
        // With false the method does nothing and does not even read Instance.
        if (isSetDontDestory == true)
        {
            DontDestroyOnLoad(BasePart<T>.Instance.gameObject);
            instance.isSetDontDestoryOnLoad = true;
        }
    }

    /// <summary>
    /// 每次被激活时都会调用
    /// </summary>
    protected virtual void OnEnable()
    {
        // The record name is the selected level's number, or the trial-course label when no level
        // is selected.
        if (GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.Levels.LevelManager>.Instance.Level != null)
        {
            PartName = GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.Levels.LevelManager>.Instance.Level.number.ToString();
        }
        else
        {
            PartName = "体验课程";
        }
        // OnBegin runs after PartName is set, so the start record carries the current level's
        // name.
        OnBegin();
        if (this.gameObject.GetComponent<Canvas>() == null)
        {
            SingleFrameworkWithPrefab<UIMenuControl>.simpleShow(transform.parent); 
        }
        else
        {
            SingleFrameworkWithPrefab<UIMenuControl>.simpleShow(transform);
        }
    }

    protected virtual void OnDisable()
    {
        SingleFrameworkWithPrefab<UIMenuControl>.simpleHide();
    }

    // Update is called once per frame
    protected virtual void Update()
    {
        showTime += Time.deltaTime;
    }

    /// <summary>
    /// partIndex is incremented before the key is built, so the first round starts at 1. With
    /// PartName "5" and partClass 1, the key is "5_1_1" and the time field is empty.
    /// </summary>
    protected void OnBegin()
    {
        showTime = 0;
        partIndex++;
        SingleFramework<DataManager>.Instance.SaveAnswersError(PartName, PartName + "_" + this.partClass + "_" + partIndex, string.Empty, AnswersType.start);
    }

    public virtual void OnSendRight(bool isOver = true, bool isNeedLight = true)
    {
        // The finish record reuses the round's key, and the time has one decimal place, so 12.345
        // becomes "12.3".
        SingleFramework<DataManager>.Instance.SaveAnswersError(PartName, PartName + "_" + this.partClass + "_" + partIndex, showTime.ToString("0.0"), AnswersType.end);
        if (isOver)
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.OpenEndLight();
        }
        else
        {
            // When the part is not over, the next round starts at once, with a reset timer and the
            // next partIndex.
            OnBegin();

            if (isNeedLight)
            {
                // lightIndex is incremented first and its previous value is passed on, so the
                // first call loads light 0 and leaves lightIndex at 1.
                lightIndex++;
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.LoadNextLight(lightIndex - 1);
            }
        }
    }
    [UnityEngine.TooltipAttribute("不发送SendRight")]
    public bool isSendRight = true;

    [UnityEngine.HideInInspector]
    public int lightIndex;
    public bool isInitOnAwake = true;
}
