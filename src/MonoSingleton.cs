using UnityEngine;

/// <summary>
/// Component singleton: the last instance to run Awake becomes Instance, replacing any earlier one
/// without destroying it.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : Component
{
	static T inst;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	protected virtual void Awake()
	{
		inst = (T)(object)this;
	}

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static T Instance
	{
		get
		{
			if (inst == null)
			{
				// If none exists yet, a new GameObject named after the type is created and the
				// component added, so reading Instance never returns null.
				inst = new GameObject(typeof(T).ToString()).AddComponent<T>();
			}
			return inst;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="MonoSingleton{T}"/> has inst.
	/// </summary>
	/// <value><c>true</c> if has inst; otherwise, <c>false</c>.</value>
	public static bool HasInst
	{
		get
		{
			return inst != null;
		}
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	/// <description>
	/// 单例不可在OnDestroy中做任何动作 若有动作请在OnDisable中做
	/// </description>
	protected virtual void OnDestroy()
	{
		// Clears the shared reference even if this object is not the current instance.
		inst = null;
	}

	Transform mTrans = null;
	/// <summary>
	/// Gets the m cached transform.
	/// </summary>
	/// <value>The m cached transform.</value>
	public Transform m_cachedTransform
	{
		get
		{
			if (mTrans == null) mTrans = transform;
			return mTrans;
		}
	}



	/// <summary>
	/// Start this instance.
	/// </summary>
	protected virtual void Start()
	{
		// Runs in Start, not Awake, so an instance created by Instance persists across scene loads
		// only after its first frame.
		DontDestroyOnLoad(this.gameObject);
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	protected virtual void Update()
	{

	}

	/// <summary>
	/// Clear this instance.
	/// </summary>
	public virtual void Clear()
	{

	}
}
