/*
 * Runs the share panel, which shows either a ranking view with character models or the player's
 * level card. ShowRank or ShowLevel sets share_type, and a share button uses it to pick which card
 * LC_CardShareUI renders. The rendered image path comes back in a callback and is uploaded to
 * Qiniu. Its public URL is then shared as an image through ShareSDK to WeChat Moments or QQ.
 * Character models taken from LC_GameHall are returned in ShowRank and OnDisable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Qiniu;

/// <summary>
/// 分享界面
/// </summary>
public class LC_Share : SingleFrameworkWithPrefab<LC_Share>
{
	/// <summary>
	/// Default is the state before either view is shown; Share does nothing in it.
	/// </summary>
	private enum Share_Type{
		Default,
		Rank,
		Level
	}

	Transform tobj_share_rank;
	Transform tobj_share_level;
	Share_Type share_type;

	LC_LevelIcon m_levelIcon;
	LC_LevelItem levelItem;

	Transform tobj_rank;
	Transform tobj_characters;
	LC_Character[] m_LC_characters;
	int m_rank;
	LC_RankSiteInfo[] m_rank_infos;
	GameObject btn_shareWeChat;
	GameObject btn_shareQ;

	public override void Init()
	{
		InitComponent ();
		BindingEvent ();
	}

	private void InitComponent()
	{
		// Share results reach OnShareResultHandler only if the SDK object existed when Init ran.
		if (Global.shareSDK != null) {
			Global.shareSDK.shareHandler = OnShareResultHandler; // 设置分享回调
		}

		tobj_share_rank = transform.Find ("share_rank");
		tobj_share_level = transform.Find ("share_level");
		btn_shareWeChat = transform.Find ("btn_shareWeChat").gameObject;
		btn_shareQ = transform.Find ("btn_shareQ").gameObject;

		levelItem = tobj_share_level.transform.Find ("level_item").GetComponent<LC_LevelItem> ();
		m_levelIcon = tobj_share_level.transform.Find ("levelIcon").GetComponent<LC_LevelIcon> ();

		tobj_rank = tobj_share_rank.transform.Find ("rank");
		tobj_characters = tobj_share_rank.transform.Find ("characters");
	}

	private void BindingEvent()
	{
		C_EventTrigger.Add_PointEvent(btn_shareWeChat, C_TriggerType_Point.PointerDown, (p) => { ShareW();});
		C_EventTrigger.Add_PointEvent(btn_shareQ, C_TriggerType_Point.PointerDown, (p) => { ShareQ();});
	}

	public void ShowRank(int _rank, LC_RankSiteInfo[] _rank_infos)
	{
		print (share_type+"2222" + _rank);
		m_rank = _rank;
		m_rank_infos = _rank_infos;
		// Panels are toggled only when the view type changes; the data is refreshed on every call.
		if(share_type != Share_Type.Rank){
			share_type = Share_Type.Rank;
			tobj_share_rank.gameObject.SetActive (true);
			tobj_share_level.gameObject.SetActive (false);
		}
		// Only the rank child whose index equals _rank stays active, e.g. _rank 0 shows child 0.
		for(int i=0; i < tobj_rank.childCount; i++){
			tobj_rank.GetChild (i).gameObject.SetActive (i == _rank);
		}

		// The array is kept across calls; models placed by an earlier ShowRank are reclaimed
		// before each slot is refilled, and in OnDisable.
		if (m_LC_characters == null) {
			m_LC_characters = new LC_Character[tobj_characters.childCount];
		}
		for (int i = 0; i < tobj_characters.childCount; i++) {
			if (m_LC_characters [i] != null) {
				SingleFrameworkWithPrefab<LC_GameHall>.Instance.ReclaimCharacter (m_LC_characters [i]);
				m_LC_characters [i] = null;
			}
			// Each model is placed under the characters child indexed by that entry's rank value,
			// not by the loop index.
			int characterRank = _rank_infos[i].rank;
			Transform tobj_character = tobj_characters.GetChild(characterRank);
			LC_Character m_character = SingleFrameworkWithPrefab<LC_GameHall>.Instance.GetCharacter (_rank_infos[i].playerInfo.character, _rank_infos[i].playerInfo.sex, "idle");
			m_character.transform.parent = tobj_character;
			m_character.transform.localPosition = Vector3.zero;
			m_character.transform.localScale = Vector3.one;

			m_LC_characters [i] = m_character;
		}
	}

	public void ShowLevel()
	{
		if( share_type != Share_Type.Level){
			share_type = Share_Type.Level;
			tobj_share_rank.gameObject.SetActive (false);
			tobj_share_level.gameObject.SetActive (true);
		}

		// Level, stars and sex are read from the stored player info on each call.
		m_levelIcon.Init (LC_PersistentData.Instance.SelfInfo.level, LC_PersistentData.Instance.SelfInfo.starCount, LC_PersistentData.Instance.SelfInfo.sex);
		levelItem.InitItem (LC_PersistentData.Instance.SelfInfo.level);
	}

	void ShareW(){
		Share (cn.sharesdk.unity3d.PlatformType.WeChatMoments);
	}
	void ShareQ(){
		Share (cn.sharesdk.unity3d.PlatformType.QQ);
	}

	void Share(cn.sharesdk.unity3d.PlatformType plantform)
	{
		// Analytics are recorded before the card is built. The card UI opens under the panel's
		// grandparent and is closed from inside the share callback.
		UM_Event ();// 分享统计

		switch (share_type) {
		case Share_Type.Default:
			break;
		case Share_Type.Rank:
			SingleFrameworkWithPrefab<LC_CardShareUI>.simpleShow (transform.parent.parent, null);
			SingleFrameworkWithPrefab<LC_CardShareUI>.Inst.InitShareRank (m_rank, m_rank_infos, delegate(string s) {
				U.L ("Share Image Rank: ");
				NewShareTask (s, plantform);
				SingleFrameworkWithPrefab<LC_CardShareUI>.Inst.Close();
			});
			break;
		case Share_Type.Level:
			SingleFrameworkWithPrefab<LC_CardShareUI>.simpleShow(transform.parent.parent, null);
			SingleFrameworkWithPrefab<LC_CardShareUI>.Inst.InitShareLevel (delegate(string s) {
				U.L ("Share Image Level: ");
				NewShareTask (s, plantform);
				SingleFrameworkWithPrefab<LC_CardShareUI>.Inst.Close();
			});
			break;
		}
	}

	/// <summary>
	///  分享统计
	/// </summary>
	private void UM_Event()
	{
		if (share_type == Share_Type.Rank) {
			// 事件统计
			ToolKit.UM_Event ("pk_share_rank");
			// Each _n event is sent only once per device, guarded by a persisted bool; the plain
			// event goes out on every share.
			if (!GameFramework.Preferences.PreferencesFactory.GetBool ("pk_share_rank_n")) {
				ToolKit.UM_Event ("pk_share_rank_n");
				GameFramework.Preferences.PreferencesFactory.SetBool ("pk_share_rank_n", true);
			}
		} else if (share_type == Share_Type.Level) {
			// 事件统计
			ToolKit.UM_Event ("pk_share_level");
			if (!GameFramework.Preferences.PreferencesFactory.GetBool ("pk_share_level_n")) {
				ToolKit.UM_Event ("pk_share_level_n");
				GameFramework.Preferences.PreferencesFactory.SetBool ("pk_share_level_n", true);
			}
		}
	}

	void OnDisable()
	{
		// Returns each model still held to LC_GameHall's pool and clears its slot.
		if (m_LC_characters != null) {
			for (int i = 0; i < m_LC_characters.Length; i++) {
				if(m_LC_characters[i] != null){
					SingleFrameworkWithPrefab<LC_GameHall> .Instance .ReclaimCharacter (m_LC_characters[i]);
					m_LC_characters [i] = null;
				}
			}
		}
	}

	private void NewShareTask(string imgPath, cn.sharesdk.unity3d.PlatformType plantform = cn.sharesdk.unity3d.PlatformType.WeChat)
	{
		ToolKit.UM_Event ("fenxiangkapian");	// 友盟自定义事件

		// 上传七牛
		string strname = ToolKit.ConvertDateTimeToInt (SingleFramework<NetTimeManager>.Instance.NetNowTime).ToString () + "_" + Global.userInfo.UID + ".jpg";
		// The file name is the network time as an integer plus the UID, e.g. 123_42.jpg. The same
		// name under /sharepic/ forms the shared URL.
		SingleFramework<DataManager>.Instance.UpLoadQiNiuPic (imgPath, strname, delegate (int e) {
			// Upload result codes below 400 count as success; anything else shows a network error
			// tip and nothing is shared.
			if (e < 400){
				ToolKit.UM_Event ("fenxiangkapian");	// 友盟自定义事件
				// 构造分享内容
				cn.sharesdk.unity3d.ShareContent contents = new cn.sharesdk.unity3d.ShareContent();
				contents.SetImageUrl( Http.PicPrefix + "/sharepic/" + strname );
				contents.SetShareType(cn.sharesdk.unity3d.ContentType.Image);
				// 调用多平台分享
				Global.shareSDK.ShareContent(plantform, contents);
			}else {
				SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide ("网络异常", 1.5f);
			}
		}, "sharepic/");
	}

	void OnShareResultHandler(int repID, cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable response)
	{
		// Success is only logged, failure shows a tip for two seconds, and cancellation is
		// ignored.
		if (state == cn.sharesdk.unity3d.ResponseState.Success)
		{
			Debug.Log ("分享成功") ;
		}
		else if (state == cn.sharesdk.unity3d.ResponseState.Fail)
		{
			SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide ("微信分享失败", 2f);
		}
		else if (state == cn.sharesdk.unity3d.ResponseState.Cancel)
		{
		}
	}
}
