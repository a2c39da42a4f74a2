/*
 * Holds the settings of one activity as plain values: names of icons, images, audio and rule text,
 * two float amounts, a VIP unlock value, and two time windows (a main one and a preheat one).
 * Every property reads or writes its own backing field with no checks, conversion or side effects.
 * Any value, including null or a negative number, is kept exactly as given.
 */
using System.Diagnostics;

public class ActivityConfig
{
	/// <summary>
	/// Each backing field is hidden from debugger views, so only the matching public property
	/// appears there and no value shows up twice.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string activityName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string activityIcon;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string _discountIcon;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private float _fullPayNum;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private float _discount;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int _startTime;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int _endTime;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string _posterIcon;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string activityOpenIcon;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string activityAudio;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string _preheatAudio;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int _preheatStartTime;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int _preheatEndTime;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string _ruleText;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int VIPUnlock;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string openUIRawImage;

	/// <summary>
	/// Leaves every string null and every number zero until the properties are set.
	/// </summary>
	public ActivityConfig()
	{
	}

	public string ActivityName
	{
		get
		{
			return this.activityName;
		}
		set
		{
			this.activityName = value;
		}
	}

	public string ActivityIcon
	{
		get
		{
			return this.activityIcon;
		}
		set
		{
			this.activityIcon = value;
		}
	}

	public string discountIcon
	{
		get
		{
			return this._discountIcon;
		}
		set
		{
			this._discountIcon = value;
		}
	}

	/// <summary>
	/// Stored exactly as assigned; nothing in this class relates it to discount or limits its
	/// range.
	/// </summary>
	public float fullPayNum
	{
		get
		{
			return this._fullPayNum;
		}
		set
		{
			this._fullPayNum = value;
		}
	}

	public float discount
	{
		get
		{
			return this._discount;
		}
		set
		{
			this._discount = value;
		}
	}

	/// <summary>
	/// Nothing here requires startTime to be at most endTime, so a caller comparing times must
	/// handle an inverted or zero-length window itself.
	/// </summary>
	public int startTime
	{
		get
		{
			return this._startTime;
		}
		set
		{
			this._startTime = value;
		}
	}

	public int endTime
	{
		get
		{
			return this._endTime;
		}
		set
		{
			this._endTime = value;
		}
	}

	public string posterIcon
	{
		get
		{
			return this._posterIcon;
		}
		set
		{
			this._posterIcon = value;
		}
	}

	public string ActivityOpenIcon
	{
		get
		{
			return this.activityOpenIcon;
		}
		set
		{
			this.activityOpenIcon = value;
		}
	}

	public string ActivityAudio
	{
		get
		{
			return this.activityAudio;
		}
		set
		{
			this.activityAudio = value;
		}
	}

	public string preheatAudio
	{
		get
		{
			return this._preheatAudio;
		}
		set
		{
			this._preheatAudio = value;
		}
	}

	/// <summary>
	/// As with the main window, the preheat bounds are independent and unvalidated, and nothing
	/// ties them to startTime or endTime.
	/// </summary>
	public int preheatStartTime
	{
		get
		{
			return this._preheatStartTime;
		}
		set
		{
			this._preheatStartTime = value;
		}
	}

	public int preheatEndTime
	{
		get
		{
			return this._preheatEndTime;
		}
		set
		{
			this._preheatEndTime = value;
		}
	}

	public string ruleText
	{
		get
		{
			return this._ruleText;
		}
		set
		{
			this._ruleText = value;
		}
	}

	public int VipUnlock
	{
		get
		{
			return this.VIPUnlock;
		}
		set
		{
			this.VIPUnlock = value;
		}
	}

	public string OpenUIRawImage
	{
		get
		{
			return this.openUIRawImage;
		}
		set
		{
			this.openUIRawImage = value;
		}
	}
}
