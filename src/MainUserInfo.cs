/*
 * Keeps the signed-in user's profile and app flags in persistent key-value storage and wraps each
 * key in a property, so every instance reads and writes the same stored values. Most keys go
 * through Unity's PlayerPrefs, some go through GameFramework.Preferences.PreferencesFactory, and a
 * key is only found again through the same backend it was written with. A few setters do more than
 * store: they push stage data through DataManager, post MM_Messager messages, or set push aliases
 * and tags through UMPush. Several members read other fields through Global.userInfo rather than
 * this. That gives the same result for stored keys, but VipLevel depends on the viplevel field of
 * whichever instance Global.userInfo holds.
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class MainUserInfo
{
	/// <summary>
	/// Kept only in memory and never written to storage. The VipLevel getter returns it only while
	/// its stored signature matches.
	/// </summary>
	private string viplevel;

	public string trialvip;

	public MainUserInfo()
	{
		viplevel = string.Empty;
		trialvip = string.Empty;
	}

	public string Phone
	{
		get
		{
			return PlayerPrefs.GetString("Phone", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("Phone", value);
		}
	}

	/// <summary>
	/// True once any non-empty phone string is stored under "Phone".
	/// </summary>
	public bool HavePhone
	{
		get
		{
			return PlayerPrefs.GetString("Phone", string.Empty) != string.Empty;
		}
	}

	public string Name
	{
		get
		{
			return PlayerPrefs.GetString("Name", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("Name", value);
		}
	}

	public string Nickname
	{
		get
		{
			return PlayerPrefs.GetString("Nickname", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("Nickname", value);
		}
	}

	public string Invite
	{
		get
		{
			return PlayerPrefs.GetString("Invite", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("Invite", value);
		}
	}

	public string Create_Time
	{
		get
		{
			return PlayerPrefs.GetString("Create_Time", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("Create_Time", value);
		}
	}

	public string AppV
	{
		get
		{
			return PlayerPrefs.GetString("AppV", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("AppV", value);
		}
	}

	public float UserMsb
	{
		get
		{
			return PlayerPrefs.GetFloat("UserMsb", 0f);
		}
		set
		{
			PlayerPrefs.SetFloat("UserMsb", value);
		}
	}

	public string Channel
	{
		get
		{
			return PlayerPrefs.GetString("Channel", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("Channel", value);
		}
	}

	/// <summary>
	/// -1 is returned until a value is stored, so callers can tell "never set" apart from a real
	/// class type.
	/// </summary>
	public int CurrentClassType
	{
		get
		{
			return PlayerPrefs.GetInt("CurrentClassType", -1);
		}
		set
		{
			PlayerPrefs.SetInt("CurrentClassType", value);
		}
	}

	public string UserToken
	{
		get
		{
			return PlayerPrefs.GetString("UserToken", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("UserToken", value);
		}
	}

	/// <summary>
	/// As with CurrentClassType, -1 means no value has been stored yet.
	/// </summary>
	public int CurrentClassId
	{
		get
		{
			return PlayerPrefs.GetInt("CurrentClassId", -1);
		}
		set
		{
			PlayerPrefs.SetInt("CurrentClassId", value);
		}
	}

	public string StudyStage
	{
		get
		{
            return PlayerPrefs.GetString("StudyStage", string.Empty);
		}
		set
		{
			// An empty value never clears a non-empty stored stage. The stored stage is kept and
			// sent again through SetUserTrueStagedata. Any other value, including empty when
			// nothing is stored, is simply written.
			string oldStage = PlayerPrefs.GetString("StudyStage", string.Empty);
			if (value == string.Empty && PlayerPrefs.GetString("StudyStage", string.Empty) != string.Empty)
			{
				SingleFramework<DataManager>.Instance.SetUserTrueStagedata(oldStage, delegate
				{
				});
			}
			else
			{
				PlayerPrefs.SetString("StudyStage", value);
			}
		}
	}

	public string FirstStage
	{
		get
		{
			return PlayerPrefs.GetString("FirstStage", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("FirstStage", value);
		}
	}

	public string TrueStudyStage
	{
		get
		{
			return PlayerPrefs.GetString("trueStudyStage", string.Empty);
		}
		set
		{
			string oldStage = PlayerPrefs.GetString("trueStudyStage", string.Empty);
			// Both the write and the DataManager call happen only when the value changes, so
			// setting the same stage twice sends nothing.
			if (value != oldStage)
			{
				PlayerPrefs.SetString("trueStudyStage", value);
				// The write above must come first: Global.userInfo.TrueStudyStage reads
				// PlayerPrefs, so it returns the new value only because it was just stored.
				SingleFramework<DataManager>.Instance.SetUserTrueStagedata(Global.userInfo.TrueStudyStage, delegate
				{
				});
			}
		}
	}

	public string FirstStudyStage
	{
		get
		{
			return PlayerPrefs.GetString("firsttrueStudyStage", string.Empty);
		}
		set
		{
			// Works like TrueStudyStage, on its own key: it writes and notifies only on change,
			// and the callback reads back the value just stored.
			if (value != PlayerPrefs.GetString("firsttrueStudyStage", string.Empty))
			{
				PlayerPrefs.SetString("firsttrueStudyStage", value);
				SingleFramework<DataManager>.Instance.SetUserTrueStagedata(Global.userInfo.FirstStudyStage, delegate
				{
				});
			}
		}
	}

	public string VipLevel
	{
		get
		{
			// The getter returns viplevel only when the SHA1 of the stored UID, a fixed string and
			// viplevel equals the stored "sha1" value; otherwise it returns empty. So a level set
			// in memory stays hidden until a matching Sha1 is stored for the current UID, and a
			// UID change empties it.
			return (!(Global.SHA1(PlayerPrefs.GetString("UID", string.Empty) + "VIP_SALT_PLACEHOLDER" + viplevel) == PlayerPrefs.GetString("sha1"))) ? string.Empty : viplevel;
		}
		set
		{
			viplevel = value;
		}
	}

	public string NewPayVipKey
	{
		get
		{
			// This key lives in PreferencesFactory, not PlayerPrefs, so it cannot be read with the
			// PlayerPrefs calls used elsewhere in this class.
			return GameFramework.Preferences.PreferencesFactory.GetString("NewPayVipKey2.1", string.Empty);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetString("NewPayVipKey2.1", value);
		}
	}

	/// <summary>
	/// Syncs the UMPush tag "1A" with the current VIP level, and cancels push 2 when the level
	/// contains "a". Contains is case-sensitive, so "1A" alone does not satisfy the second check.
	/// </summary>
	private void VipTagManager()
	{
		if (Global.userInfo.VipLevel.Contains("1A"))
		{
			// The tag check runs inside the GetTag callback, so the add or remove happens whenever
			// UMPush replies, possibly after this method returns.
			UMPush.GetTag(delegate(string[] tags)
			{
				if (!Enumerable.Contains(tags, "1A"))
				{
					UMPush.AddTag("1A", null);
				}
			});
		}
		else
		{
			UMPush.GetTag(delegate(string[] tags)
			{
				if (Enumerable.Contains(tags, "1A"))
				{
					UMPush.DelTag("1A", null);
				}
			});
		}
		if (Global.userInfo.VipLevel.Contains("a"))
		{
			SingleFramework<DataManager>.Instance.CancelPush(2);
		}
	}

	/// <summary>
	/// This is the signature that VipLevel compares against; it has no explicit default.
	/// </summary>
	public string Sha1
	{
		get
		{
			return PlayerPrefs.GetString("sha1");
		}
		set
		{
			PlayerPrefs.SetString("sha1", value);
		}
	}

	public int BabyAge
	{
		get
		{
			DateTime now = DateTime.Now;
			int year = now.Year;
			int month = now.Month;
			int day = now.Day;
			// A birth year later than the current year yields -1 instead of a negative age.
			if (year < Global.userInfo.BabyYear)
			{
				return -1;
			}
			// Starts from the difference in years and subtracts one if this year's birthday is
			// still ahead. For example, with the birth month at 5 and the current month at 3, the
			// age is the year difference minus one.
			int age = year - Global.userInfo.BabyYear;
			if (month == Global.userInfo.BabyMonth && day < Global.userInfo.BabyDay)
			{
				age--;
			}
			else if (month < Global.userInfo.BabyMonth)
			{
				age--;
			}
			return age;
		}
		set
		{
			DateTime now = DateTime.Now;
			// The stored date lies value - 1 years before today. For example, setting 5 stores
			// today's month and day, four years back.
			now = now.AddYears(-(value - 1));
			BabyYear = now.Year;
			BabyMonth = now.Month;
			BabyDay = now.Day;
		}
	}

	public double BirthDay
	{
		get
		{
			// A year of 0 returns 0 seconds. The BabyYear default is 1970, so this case needs an
			// explicit 0 to be stored.
			if (Global.userInfo.BabyYear == 0)
			{
				return 0.0;
			}
			// Seconds are counted from 1970-01-01 converted to local time. Invalid stored parts,
			// such as month 0, make the DateTime constructor throw.
			DateTime epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			return (new DateTime(Global.userInfo.BabyYear, Global.userInfo.BabyMonth, Global.userInfo.BabyDay) - epoch).TotalSeconds;
		}
		set
		{
			DateTime birthDate = DateTime.MinValue;
			DateTime epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			// This is the inverse of the getter: the seconds are added to the same local epoch and
			// split into year, month and day.
			birthDate = epoch.AddSeconds(value);
			BabyYear = birthDate.Year;
			BabyMonth = birthDate.Month;
			BabyDay = birthDate.Day;
		}
	}

	/// <summary>
	/// The defaults (day 1, month 1, year 1970) together form the epoch date used by BirthDay.
	/// </summary>
	public int BabyDay
	{
		get
		{
			return PlayerPrefs.GetInt("BabyDay", 1);
		}
		set
		{
			PlayerPrefs.SetInt("BabyDay", value);
		}
	}

	public int BabyYear
	{
		get
		{
			return PlayerPrefs.GetInt("BabyYear", 1970);
		}
		set
		{
			PlayerPrefs.SetInt("BabyYear", value);
		}
	}

	public int BabyMonth
	{
		get
		{
			return PlayerPrefs.GetInt("BabyMonth", 1);
		}
		set
		{
			PlayerPrefs.SetInt("BabyMonth", value);
		}
	}

	public bool IsRegister
	{
		get
		{
			return PlayerPrefs.GetInt("IsRegister", 0) != 0;
		}
		set
		{
			// Every assignment posts a "UID" message, even when the stored flag does not change.
			PlayerPrefs.SetInt("IsRegister", (!value) ? 0 : 1);
			SingleFramework<MM_Messager>.Instance.TriggerMessage(new MessageCallBack("UID"));
		}
	}

	public string UserIcon
	{
		get
		{
			return PlayerPrefs.GetString("UserIcon", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("UserIcon", value);
			// Subscribers are told of the new icon after the value is stored, so a handler that
			// reads UserIcon sees the new value.
			SingleFramework<MM_Messager>.Instance.TriggerMessage(new MessageCallBack("usericon"));
		}
	}

	public string UID
	{
		get
		{
			return PlayerPrefs.GetString("UID", string.Empty);
		}
		set
		{
			// Any non-empty value re-sends the push alias, built from DataManager's idfa with the
			// "UID" alias type, even when the UID is unchanged.
			if (!string.IsNullOrEmpty(value))
			{
				Debug.Log("who call me................................." + SingleFramework<DataManager>.Instance.idfa);
				UMPush.SetAlias(SingleFramework<DataManager>.Instance.idfa, "UID", null);
			}
			// Only a real change is stored and announced. Changing the UID also stops VipLevel
			// from matching the stored signature.
			if (PlayerPrefs.GetString("UID", string.Empty) != value)
			{
				PlayerPrefs.SetString("UID", value);
				SingleFramework<MM_Messager>.Instance.TriggerMessage(new MessageCallBack("UID"));
			}
		}
	}

	public string unionid
	{
		get
		{
			return PlayerPrefs.GetString("unionid", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("unionid", value);
		}
	}

	public string mskk_openid
	{
		get
		{
			return PlayerPrefs.GetString("mskk_openid", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("mskk_openid", value);
		}
	}

	/// <summary>
	/// Means that a unionid is stored. It does not check mskk_openid.
	/// </summary>
	public bool HaveWechat
	{
		get
		{
			return PlayerPrefs.GetString("unionid", string.Empty) != string.Empty;
		}
	}

	public bool VIP
	{
		get
		{
			// Only a stored 1 counts as VIP; stored values other than 0 and 1 read as false.
			return PlayerPrefs.GetInt("VIP", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("VIP", (!value) ? 0 : 1);
		}
	}

	public string School
	{
		get
		{
			return PlayerPrefs.GetString("School", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("School", value);
		}
	}

	public string Province
	{
		get
		{
			return PlayerPrefs.GetString("Province", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("Province", value);
		}
	}

	public string City
	{
		get
		{
			return PlayerPrefs.GetString("City", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("City", value);
		}
	}

	public string District
	{
		get
		{
			return PlayerPrefs.GetString("District", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("District", value);
		}
	}

	public string Sex
	{
		get
		{
			return PlayerPrefs.GetString("Sex", "男");
		}
		set
		{
			PlayerPrefs.SetString("Sex", value);
		}
	}

	public string FilePath
	{
		get
		{
			return PlayerPrefs.GetString("FilePath", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("FilePath", value);
		}
	}

	/// <summary>
	/// Both this flag and the ones after it are ints stored through PreferencesFactory, with 0 when
	/// they are unset.
	/// </summary>
	public int HaveSuanpan
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetInt("haveSuanpan", 0);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetInt("haveSuanpan", value);
		}
	}

	public int HaveBalance
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetInt("HaveBalance", 0);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetInt("HaveBalance", value);
		}
	}

	public int HaveCard3
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetInt("HaveCard3", 0);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetInt("HaveCard3", value);
		}
	}

	public int IsFirstMMHome
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetInt("IsFirstMMHome", 0);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetInt("IsFirstMMHome", value);
		}
	}

	/// <summary>
	/// When nothing is stored, this flag reads as true, as do the other Show flags except
	/// ShowHjhd_SecondCome_Part.
	/// </summary>
	public bool ShowHjhd_Part
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetBool("ShowHjhd_Part", true);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetBool("ShowHjhd_Part", value);
		}
	}

	public bool ShowHjhd_SecondCome_Part
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetBool("ShowHjhd_SecondCome_Part", false);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetBool("ShowHjhd_SecondCome_Part", value);
		}
	}

	/// <summary>
	/// The storage keys for the ShowGiftBox flags use "end" in lower case, which differs from the
	/// property names. Use the keys when reading these values elsewhere.
	/// </summary>
	public bool ShowGiftBox_EndPart
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetBool("ShowGiftBox_endPart", true);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetBool("ShowGiftBox_endPart", value);
		}
	}

	public bool ShowGiftBox_EndSetting
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetBool("ShowGiftBox_endSetting", true);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetBool("ShowGiftBox_endSetting", value);
		}
	}

	public bool ShowGiftBox_EndKnowledge
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetBool("ShowGiftBox_endKnowledge", true);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetBool("ShowGiftBox_endKnowledge", value);
		}
	}

	public bool ShowGiftBox_EndBuyVIp
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetBool("ShowGiftBox_endBuyVip", true);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetBool("ShowGiftBox_endBuyVip", value);
		}
	}

	public bool ShowWeChatUI_EndWorld
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetBool("ShowWeChatUI_EndWorld", true);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetBool("ShowWeChatUI_EndWorld", value);
		}
	}

	public bool ShowWeChatUI_EndSetting
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetBool("ShowWeChatUI_EndSetting", true);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetBool("ShowWeChatUI_EndSetting", value);
		}
	}

	public bool ShowWeChatUI_EndKnowledge
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetBool("ShowWeChatUI_EndKnowledge", true);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetBool("ShowWeChatUI_EndKnowledge", value);
		}
	}

	public bool ShowWeChatUI_EndBuyVIp
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetBool("ShowWeChatUI_EndBuyVIp", true);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetBool("ShowWeChatUI_EndBuyVIp", value);
		}
	}

	public string Rec_ID
	{
		get
		{
			// The storage key ends with an underscore, which the property name does not.
			return PlayerPrefs.GetString("Rec_ID_", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("Rec_ID_", value);
		}
	}

	public string UnlockMonster
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetString("UnlockMonster", string.Empty);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetString("UnlockMonster", value);
		}
	}

	public string UnlockMonsterFirst
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetString("UnlockMonsterFirst", string.Empty);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetString("UnlockMonsterFirst", value);
		}
	}

	public string UnlockHardMonsterFirst
	{
		get
		{
			return GameFramework.Preferences.PreferencesFactory.GetString("UnlockHardMonsterFirst", string.Empty);
		}
		set
		{
			GameFramework.Preferences.PreferencesFactory.SetString("UnlockHardMonsterFirst", value);
		}
	}
}
