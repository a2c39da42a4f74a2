/*
 * Drives one door button on a monster-house screen, deciding whether the door is bought and
 * unlocked and what a tap does. Init must run first: it binds the child images and click handler,
 * stores the shared MonsterInfo array and this door's index, marks the first world unlocked and
 * draws the lock state. IsUnlock and IsBuy combine the MonsterInfo flag, the current class type,
 * user-info strings and player gift records. A tap either enters the world through the loading
 * scene, plays the open animation and then loads the world's level, or plays a lock prompt. Start
 * subscribes to the messenger so that a "UserVipLevel" message redraws the lock state, and
 * OnDestroy removes that subscription.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

using GameFramework.Messaging;
using GameFramework.Preferences;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;

public partial class MonsterDoorItem : MonoBehaviour
{
    /// <summary>
    /// The entry at this door's index in the array passed to Init; most of the state checks read
    /// it.
    /// </summary>
    private MonsterInfo _monsterInfo;
    private MonsterInfo[] monsterInfos;

    /// <summary>
    /// Read only by IsBuyLast, which builds a VIP key from its world number.
    /// </summary>
    private MonsterInfo _lastmonsterInfo;

    private Button _Btn_MonsterDoor;
    private Image _image_lock;
    private Image _image_open; //已经打开的

    private AudioClip[] audioClipTips;
    private int thisIndex;
    CustomWorld customWorld;

    /// <summary>
    /// Cached unlock result, where null means not yet decided. Once the class-type-2 branch stores
    /// a value, later reads reuse it, but a matching UnlockMonster entry is still checked first and
    /// returns true.
    /// </summary>
    bool? isUnlock;

    /// <summary>
    /// Expects a Button on this object and children in a fixed order: 0 is the open image, 1 the
    /// lock image, 2 the open animation. The index must be valid for the array.
    /// </summary>
    public void Init(MonsterInfo[] monsterinfo, int index)
    {

        thisIndex = index;

        _Btn_MonsterDoor = base.transform.GetComponent<Button>();
        _image_open = base.transform.GetChild(0).GetComponent<Image>();
        _image_lock = base.transform.GetChild(1).GetComponent<Image>();
        aniOpen = base.transform.GetChild(2).gameObject;

        _Btn_MonsterDoor.onClick.AddListener(OnOpenDoorClick);

        _monsterInfo = monsterinfo[index];


        int lastindex = index;
        _lastmonsterInfo = monsterinfo[lastindex];
		monsterInfos = monsterinfo;

        customWorld = (_monsterInfo.customWorld);

		// The first door's world is always marked unlocked, so the IsUnlocked checks pass for it.
		if (index == 0)
			customWorld.IsUnlocked = true;

        InitUI();
    }

	void Start()
	{
		SingleFramework<MM_Messager>.Instance.AddListener<MessageCallBack>(refreshUI);
	}
	bool refreshUI(BaseMessage msgMessage)
	{
		MessageCallBack msg = (MessageCallBack)msgMessage;
		// Messages that arrive before Init has stored the array are ignored. The handler returns
		// true in every case.
		if ("UserVipLevel" == msg.UiName && monsterInfos != null)
		{
			InitUI();
		}
		return true;     
	}


    void InitUI()
    {
        // Bought and unlocked hides the lock. Bought but locked swaps the lock for the "buy_lock"
        // child. Not bought leaves the lock image as it is. These branches only switch objects on
        // or off as listed, and nothing here switches them back.
        if (IsBuy && IsUnlock == true)
            _image_lock.gameObject.SetActive(false);
        else if (IsBuy)
        {
            _image_lock.gameObject.SetActive(false);
            base.transform.Find("buy_lock").gameObject.SetActive(true);
        }
        if (Completed)
            base.transform.Find("doorIndex2").GetChild(0).gameObject.SetActive(true);
    }

    bool IsNeedGudie()
    {
        // True only when the key is empty in both PlayerPrefs and PreferencesFactory and the
        // update has finished.
        return string.IsNullOrEmpty(PlayerPrefs.GetString("怪兽屋第一次", string.Empty)) && PreferencesFactory.GetString("怪兽屋第一次", string.Empty) == string.Empty && MainManager.Instance.isUpdateOver;
    }

    bool? IsUnlock
    {
        get
        {
            // When the MonsterInfo flag is set, class types other than 2 also need the world's
            // IsUnlocked, and every type in this branch also needs IsBuy.
            if (_monsterInfo.isUnlock)
            {
                isUnlock = _monsterInfo.isUnlock;
                if (HomeCourseDataManger.Instance.curr_class_type != 2)
                    isUnlock = _monsterInfo.isUnlock && customWorld.IsUnlocked;
                return (isUnlock.GetValueOrDefault() == true) && IsBuy;
            }
            else if (HomeCourseDataManger.Instance.curr_class_type == 2)
            {
                int index = thisIndex;
                int lastindex = thisIndex - 1;
                // The pipe ends the entry. For world 3 the search is "u_3|", which does not match
                // an entry "u_31|".
                if (Global.userInfo.UnlockMonster.Contains("u_" + (monsterInfos[index].worldNumber) + "|"))
                {
                    isUnlock = true;
                    return isUnlock;
                }
                if (isUnlock != null)
                    return isUnlock;
                if (!IsBuy)
                {
                    isUnlock = false;
                    return isUnlock;               
                }
                else
                {
                    isUnlock = false;
                    // A gift record for either this world or the previous one unlocks the door.
                    // The trailing comma marks the end of an entry. At index 0 there is no
                    // previous world, so only this world's record is checked.
                    if ((lastindex >= 0 && Singleton<GameManager>.Instance.Player.GiftSum.Contains("TB_" + (monsterInfos[lastindex].worldNumber) + ",")) || Singleton<GameManager>.Instance.Player.GiftSum.Contains("TB_" + (monsterInfos[index].worldNumber) + ","))
                    {
                        isUnlock = true;                        
                    }                   
                    return isUnlock;
                }

            }
            else return customWorld.IsUnlocked;
        }
    }

    bool IsPreviousBuy
    {
        get
        {
            int lastindex = thisIndex - 1;
            // The first two doors, and any door before the update has finished, count as bought.
            // Otherwise the key is prefix, world number, then "M", e.g. prefix "P" and world 2
            // give "P2M". It must equal one whole comma-separated entry of VipLevel.
            if (thisIndex == 0 || lastindex == 0 || !MainManager.Instance.isUpdateOver)
                return true;
            else
            {
                CustomWorld last = Singleton<GameManager>.Instance.Worlds.Items[thisIndex - 1] as CustomWorld;
                string[] str = Global.userInfo.VipLevel.Split(',');
                string key = string.Format("{1}{0}M", monsterInfos[lastindex].worldNumber, last.prefix);

                return str.Contains(key);
            }
        }
    }

    bool IsBuy
    {
        get
        {
            // Before the update has finished, or for any class type other than 0, the course-wide
            // purchase flag decides. Otherwise the world's own key check decides.
            if ((MainManager.Instance.isUpdateOver == false) || (HomeCourseDataManger.Instance.curr_class_type != 0))
                return HomeCourseDataManger.Instance.curr_class_isbuy;
            else
                return _monsterInfo.customWorld.WorldIsHaveMKey();
        }
    }

    bool IsBuyLast
    {
        get
        {
            // Same key format as IsPreviousBuy, but the prefix comes from the pager's GetWorldKey.
            if (thisIndex == 0 || !MainManager.Instance.isUpdateOver)
                return true;
            else
            {
                string[] str = Global.userInfo.VipLevel.Split(',');
                string _gkey = BasePager<MonsterPager>.Instance.GetWorldKey(_lastmonsterInfo.worldNumber);
                string key = string.Format("{1}{0}M", _lastmonsterInfo.worldNumber, _gkey);
                return str.Contains(key);
            }
        }
    }



    public bool Completed
    {
        get { return customWorld.MonsterWorldIsComplete(); }
    }


    //打开门
    void OnOpenDoorClick()

    {

        // While the wallet icon is showing, the tap stores a per-world "MonsterMsbBuy" flag and
        // hides the four prompt objects. The same tap then goes on to the normal door handling
        // below.
        if (base.transform.Find("Icon_Wallet").gameObject.activeSelf)
        {
            PreferencesFactory.SetBool("MonsterMsbBuy" + _monsterInfo.worldNumber, true);
            base.transform.Find("Icon_Msb").gameObject.SetActive(false);
            base.transform.Find("Text_Msb").gameObject.SetActive(false);
            base.transform.Find("Icon_Wallet").gameObject.SetActive(false);
            base.transform.Find("fingerGuide").gameObject.SetActive(false);
        }

        // Any underscore in Invite counts as an invite, and an invite bypasses both the unlock
        // check and the completion check.
        bool isInvite = Global.userInfo.Invite.Contains("_");

        if (IsUnlock == true || isInvite)
        {
            // Completed worlds, the first door and invites go to "MainParts" through the loading
            // scene, with monster levels marked Watched first. Other unlocked doors play the open
            // animation and jump straight to the level.
            if (Completed || thisIndex == 0 || isInvite)
            {
                foreach (CustomWorld world in Singleton<GameManager>.Instance.Worlds.Items)
                {
                    if (world.number == _monsterInfo.worldNumber)
                    {
                        Singleton<GameManager>.Instance.Worlds.Selected = world;
                        Singleton<GameManager>.Instance.Levels = world.Levels;
                        for (int i = 0; i < world.Levels.Items.Length - 1; i++)
                        {
                            CustomLevel temp = world.Levels.Items[i] as CustomLevel;
                            if (temp.ismonster && temp.Watched == false)
                            {
                                temp.Watched = true;
                            }
                        }
                    }
                }
                ToolKit.loadName = "MainParts";
                SceneManager.LoadScene("loading");
        }
			else
			{
				PlayAnimOrParticle();
			}

			// Set on both unlocked paths, before the animation path's delayed scene load fires.
			Global.setting.isStayMonsterHouse = true;
            Global.setting.MonsterIndex = thisIndex;
		}
        else if (IsBuy)
        {

            // Only doors that are bought but locked give feedback. A door that is neither bought
            // nor unlocked does nothing on tap.
            if (Global.userInfo.CurrentClassType == 1)
                Xitong_Check();
            else
                PlayTipsVoiceLock();
        }
    }

    /// <summary>
    /// Checked in order: an unfinished chapter plays the first lock audio. Otherwise a later door
    /// whose previous world is incomplete plays the other lock audio. Otherwise the first door
    /// shows a tip for 1.5 s. A later door whose previous world is complete produces nothing.
    /// </summary>
    void Xitong_Check()
    {

        CustomWorld current = _monsterInfo.customWorld;
        if (!current.MonsterWorldIsUnlock_ChapterFinish())
            BasePager<MonsterPager>.Instance.PlayMonsterLockAudio1();
        else if (thisIndex != 0)
        {
            CustomWorld last = monsterInfos[thisIndex - 1].customWorld;
            if (!last.MonsterWorldIsComplete())
                BasePager<MonsterPager>.Instance.PlayMonsterLockAudio();
        }
        else
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("还没有到开放时间", 1.5f);
    }

    private void PlayAnimOrParticle()
    {
			aniOpen.SetActive(true);
		// The 0.7 s delay lets the open animation play before the scene changes.
		DOVirtual.DelayedCall(0.7f, () =>
		{
            LoadMonsterScene();
        });
    }

    void LoadMonsterScene()
    {
        // If no world number matches, Selected keeps its previous value.
        foreach (CustomWorld world in Singleton<GameManager>.Instance.Worlds.Items)
        {
            if (world.number == _monsterInfo.worldNumber)
            {
                Singleton<GameManager>.Instance.Worlds.Selected = world;
                Singleton<GameManager>.Instance.Levels = world.Levels;
            }
        }
        CustomLevel level = null;
        for (int i = 0; i < Singleton<GameManager>.Instance.Worlds.Selected.Levels.Items.Length; i++)
        {
            CustomLevel lv = (CustomLevel)Singleton<GameManager>.Instance.Worlds.Selected.Levels.Items[i];
            // Class type 2 takes the first level flagged ismonster, and other types take the first
            // level. If nothing qualifies, level stays null and reading firstscenename throws.
            if (lv.ismonster || HomeCourseDataManger.Instance.curr_class_type != 2)
            {
                Singleton<GameManager>.Instance.Levels.Selected = lv;
                level = lv;
                lv.Watched = true;
                break;
            }
        }
        // Flushes preferences before leaving the scene.
        PreferencesFactory.Save();

        ToolKit.nextSceneName(level.firstscenename);
    }

    void PlayTipsVoiceLock()
    {
        Debug.Log("xxx 未解锁未购买怪兽屋 提示语");
        BasePager<MonsterPager>.Instance.PlayMonsterLockAudio();

    }

	private void OnDestroy()
	{
		// Unsubscribes so the messenger no longer calls refreshUI on a destroyed door.
		SingleFramework<MM_Messager>.Instance.RomoveListener<MessageCallBack>(refreshUI);
	}
}
