/*
 * Runs the in-race UI of a parkour race as a singleton: the number keyboard, the skill buttons,
 * the progress map, the rank board, speed and combo effects, the final countdown and the result
 * panel. Awake finds the scene nodes by path and wires the fixed buttons. Start waits half a
 * second and then builds the rank board, the head icons and the skill buttons from
 * ParkourGlobalData. Update then polls the player's skills and the roles every other frame. Finish
 * events arrive through MM_Messager and feed RoleCompleteGame, which shares the finished list and
 * rank_number with the live rank sort and GetRoleRank.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using DG.Tweening;
using GameFramework.GameStructure;
using PathCreation;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

public partial class Parkour_UIManager : SingleFramework<Parkour_UIManager>
{
   /// <summary>
   /// Indexed by number from PlayEffectClip and TenToOne_fun. Indices 0, 3, 4, 6, 7, 8 and 9 are
   /// used, so the list needs at least ten entries.
   /// </summary>
   public List<AudioClip> effectClips;

   /// <summary>
   /// ShowCRightSpine reads indices 0 to 4, one clip per combo tier.
   /// </summary>
   public List<AudioClip> effectCRightClips;

   public List<AudioClip> skillClips;

   /// <summary>
   /// Rank badges shown on the target picker. SkillRankUpdate indexes them by a role's NowRank
   /// minus one, clamped to the array bounds.
   /// </summary>
   [SerializeField] private Sprite[] skillRankSprites;

   /// <summary>
   /// Counts the finish messages received. The first one starts the final countdown and the fourth
   /// ends the game at once.
   /// </summary>
   private int Finish_number;

   private AudioSource _audioSource;

   public RawImage BgImage { get; set; }

   /// <summary>
   /// One Image array per skill slot, holding the rank badge of each target-picker button. It is
   /// filled in slot order by InitSkillBut.
   /// </summary>
   private List<Image[]> list_skillRankImage = new List<Image[]>();
   /// <summary>
   /// Keyed by skill slot index, and only targeted skills get an entry. SkillPhotoSelectState uses
   /// it to enable or disable each target button.
   /// </summary>
   private Dictionary<int, Button[]> dic_Buttons = new Dictionary<int, Button[]>();

   #region 场景节点

   /// <summary>
   /// Every path below is resolved with transform.Find relative to this object. FindTransform uses
   /// most results straight away, so a renamed node fails there.
   /// </summary>
   private const string _str_bgImage = "Canvas_BG/BG";

   #region 小键盘相关

   private Transform _numberKeyBoardTrans;

   public Transform NumKeyBoardTrans
   {
      get
      {
         return _numberKeyBoardTrans;
      }
   }

   private const string _str_TransKeyBoard = "Canvas_UI/NumKeyboard_1b";

   #endregion

   #region 技能相关

   private Transform _skillBtnsTrans;
   private const string _str_transSkillBtns = "Canvas_UI/SkillBtns";

   #endregion

   public List<Transform> List_SkillsTrans { get; set; }

   private Transform _rankTrans;
   private const string _str_transRank = "Canvas_UI/Rank";

   private Transform _time321Trans;
   private const string _str_321Trans = "Canvas_UI/321";

   private const string _str_maskImageObj = "Canvas_UI/MaskImage";

   private Button _btn_back2Home;
   private Button _btn_back2Home1;
   private Button _btn_back2Home2;
   private Transform Return_panple_trans;
   private const string _str_Return_panple = "Canvas_UI/Return_panple";
   private const string _str_btn_back2Home = "Canvas_UI/BtnBack";

   private Transform MapParent;
   private const string _str_map = "Canvas_UI/Map";
   private Transform TenToOne_trans;
   private const string _str_TenToOne = "Canvas_UI/TenToOne";

   private Transform Pool_trans;
   private Transform Skill_Pool_trans;
   private const string _str_Pool_trans = "Canvas_UI/pool";

   #region 游戏结束相关

   private Transform _gameOverPanelTrans;
   private const string _str_gameOverPanelTrans = "Canvas_UI/GameOverPanel";

   private Button _btn_gameoverContinue;
   private const string _str_btn_gameoverContinue = "Canvas_UI/GameOverPanel/Btn_Continue";

   #endregion

   #region 加速状态Ui

   //加速状态    
   private Transform _trans_AddSpeedTrans;
   private const string _str_trans_AddSpeedTrans = "Canvas_UI/FxPanel/Fx_addSpeed";

   //超级加速状态
   private Transform _trans_AddSpeed2Trans;
   private const string _str_trans_AddSpeed2Trans = "Canvas_UI/FxPanel/Fx_addSpeed2";

   #endregion

   #region 连续滑铲

   private Transform _transContinuousRight;
   private const string _str_trans_ContinuousRight = "Canvas_UI/ContinuousRightPanel/CRightSpine";

   private const string _str_endTenSecondsObj = "Canvas_UI/ContinuousRightPanel/EndTenSecond";

   private SkeletonGraphic _cRightSpine;

   #endregion

   private Transform Dandelion_trans;
   private const string _str_Dandelion_trans = "Canvas_UI/Dandelion";

   #endregion

   /// <summary>
   /// Frame interval between live rank re-sorts. It starts at 20 and TenToOne_fun lowers it to 5,
   /// so at 60 fps the board refreshes 3 times a second before the first finish and 12 times after
   /// it.
   /// </summary>
   private int _rankMapUpdate_Temp = 20;

   //只执行一次的类型，如按钮注册相关

   /// <summary>
   /// 初始化页面相关
   /// </summary>
   protected override void Awake() {
      // FindTransform must run before InitInfo, because InitInfo adds listeners to the buttons
      // that FindTransform caches.
      base.Awake();
      FindTransform();
      InitInfo();
   }
   private void FindTransform() {

      _audioSource = transform.GetComponent<AudioSource>();

      _numberKeyBoardTrans = transform.Find(_str_TransKeyBoard);

      _skillBtnsTrans = transform.Find(_str_transSkillBtns);

      Return_panple_trans = transform.Find(_str_Return_panple);

      _rankTrans = transform.Find(_str_transRank);

      _time321Trans = transform.Find(_str_321Trans);

      _maskImageObj = transform.Find(_str_maskImageObj).gameObject;

      _btn_back2Home = transform.Find(_str_btn_back2Home).GetComponent<Button>();

      // Child 0 of the return panel is the dialog. Its child 1 leaves the race (OnBtnBackClick1)
      // and its child 2 closes the dialog (OnBtnBackClick2).
      _btn_back2Home1 = Return_panple_trans.GetChild(0).GetChild(1).GetComponent<Button>();

      _btn_back2Home2 = Return_panple_trans.GetChild(0).GetChild(2).GetComponent<Button>();

      MapParent = transform.Find(_str_map).transform;

      TenToOne_trans = transform.Find(_str_TenToOne).transform;

      Pool_trans = transform.Find(_str_Pool_trans).transform;

      // Skill icon pool. Its children are looked up by skill ID, and its own Image is the fallback
      // icon.
      Skill_Pool_trans = Pool_trans.GetChild(0);

      _gameOverPanelTrans = transform.Find(_str_gameOverPanelTrans);

      _btn_gameoverContinue = transform.Find(_str_btn_gameoverContinue).GetComponent<Button>();

      _transContinuousRight = transform.Find(_str_trans_ContinuousRight);

      _endTenSecondsObj = transform.Find(_str_endTenSecondsObj).gameObject;

      _trans_AddSpeedTrans = transform.Find(_str_trans_AddSpeedTrans);

      _trans_AddSpeed2Trans = transform.Find(_str_trans_AddSpeed2Trans);

      Dandelion_trans = transform.Find(_str_Dandelion_trans);

      BgImage = transform.Find(_str_bgImage).GetComponent<RawImage>();
      
      // Slots are kept in sibling order, and slot i matches index i of the player's
      // List_ActiveSkill throughout this class.
      List_SkillsTrans=new List<Transform>();
      for (int i = 0; i < _skillBtnsTrans.childCount; i++)
      {
         List_SkillsTrans.Add(_skillBtnsTrans.GetChild(i));
      }
   }
   /// <summary>
   /// Called from Awake. Calling it again would add a second listener to each button.
   /// </summary>
   public void InitInfo() {

      //返回按钮
      _btn_back2Home.onClick.AddListener(() => { OnBtnBackClick(); });

      _btn_back2Home1.onClick.AddListener(() => { OnBtnBackClick1(); });

      _btn_back2Home2.onClick.AddListener(() => { OnBtnBackClick2(); });

      //游戏结束继续游戏按钮
      _btn_gameoverContinue.onClick.AddListener(() => { SingleFramework<Parkour_SceneManager>.Instance.GameOver(); });

      InitKeyBoard();
      InitUiState();
   }
   public void InitUiState() {

      SetMaskImageState(true);

   }
   public void InitKeyBoard() {

      
      
      // The button is declared inside the loop, so each lambda captures its own button rather than
      // the last one.
      for (var i = 0; i < _numberKeyBoardTrans.childCount; i++) {
         var btn = _numberKeyBoardTrans.GetChild(i).GetComponent<Button>();
         btn.onClick.AddListener(() => { OnClickKeyBoard(btn); });
      }

   }
   /// <summary>
   /// For each active skill slot it looks for a pool child named after the skill ID. When one
   /// exists, its child 0 gives the normal icon and its child 1 the cooldown icon. When none
   /// exists, both images get the pool's own sprite. It needs at least as many slot transforms as
   /// active skills.
   /// </summary>
   void Init_Skill_Image() {
      for (int i = 0; i < ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill.Count; i++) {
         var _id = ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[i].ModelSkill.sk_ID;
         if (Skill_Pool_trans.Find(_id.ToString()) == null) {
            var _st = Skill_Pool_trans.GetComponent<Image>().sprite;
            List_SkillsTrans[i].Find("But_one/TipImage").GetComponent<Image>().sprite = _st;
            List_SkillsTrans[i].Find("But_one/CD/TipImage").GetComponent<Image>().sprite = _st;
         } else {
            var _st1 = Skill_Pool_trans.Find(_id.ToString()).GetChild(0).GetComponent<Image>().sprite;
            var _st2 = Skill_Pool_trans.Find(_id.ToString()).GetChild(1).GetComponent<Image>().sprite;

            List_SkillsTrans[i].Find("But_one/TipImage").GetComponent<Image>().sprite = _st1;

            List_SkillsTrans[i].Find("But_one/CD/TipImage").GetComponent<Image>().sprite = _st2;
         }
      }
   }

   #region 按钮注册
   public void OnBtnBackClick() {
      // Shows the leave-race dialog and scales its body up to 0.85 with an overshoot ease.
      Return_panple_trans.gameObject.SetActive(true);
      Return_panple_trans.GetChild(0).DOScale(Vector3.one * 0.85f, 0.5f).SetEase(Ease.OutBack);
   }
   public void OnBtnBackClick1() {
      // Kills every running tween first, including pending delayed calls from this class, so none
      // of them fire on objects in the scene being unloaded.
      DOTween.KillAll();
      NewPlayerGuide.Instance.CompleteGuide();
      StartCoroutine(UnloadScene(SingleFrameworkWithPrefab<LC_GameHall>.Instance.gameScene));
   }

   public void OnBtnBackClick2() {
      // SetUpdate(true) runs the shrink on unscaled time, so it also plays while Time.timeScale is
      // zero. The panel is deactivated only after it finishes.
      Return_panple_trans.GetChild(0).DOScale(Vector3.zero, 0.2f).SetUpdate(true).OnComplete(() => {
         Return_panple_trans.gameObject.SetActive(false);
      });
   }
   /// <summary>
   /// Final countdown after the first finisher. It shows the end notice for 2 s, then pops each
   /// TenToOne child in turn over 1 s and fades it once it lands, and finally calls fun. With n
   /// children the sequence lasts about 2 + n seconds.
   /// </summary>
   private void TenToOne_fun(Action fun = null) {
      // Speeds the rank refresh from every 20 frames to every 5.
      _rankMapUpdate_Temp = 5;
      ChangeBGM(effectClips[4]);

      mySeq = DOTween.Sequence();

      _endTenSecondsObj.SetActive(true);
      mySeq.Append(DOVirtual.DelayedCall(2f, () => { _endTenSecondsObj.SetActive(false); }));
      for (int i = 0; i < TenToOne_trans.childCount; i++) {
         // Copies the loop index so each OnComplete fades its own child.
         int dix = i;
         mySeq.Append(TenToOne_trans.GetChild(i).DOScale(Vector3.one, 1f).SetEase(Ease.OutBack)
            .OnComplete(() => { TenToOne_trans.GetChild(dix).GetComponent<CanvasGroup>().DOFade(0, 0.5f); }));
      }

      // A Kill on mySeq, as RoleCompleteGame does at the fourth finish, skips this callback
      // because DOTween does not complete killed tweens by default. That keeps GameOver from
      // running twice.
      mySeq.OnComplete(() => {
         if (fun != null)
            fun();
      });
   }

   /// <summary>
   /// Unloads the race scene asynchronously and returns to the hall and room only when the unload
   /// has completed.
   /// </summary>
   IEnumerator UnloadScene(string sceneName) {
      var loadSceneAsync = SceneManager.UnloadSceneAsync(sceneName);
      loadSceneAsync.completed += p => {
         SingleFrameworkWithPrefab<LC_GameHall>.Instance.show();
         SingleFrameworkWithPrefab<LC_Room>.Inst.BackRoom();
      };
      yield return loadSceneAsync;
   }
   /// <summary>
   /// Shows the 3-2-1 object with its sound. After 3.9 s it hides the object, slides the controls
   /// in, removes the input mask and then runs _action.
   /// </summary>
   public void BeginGmaeTimeAnim(Action _action) {
      _time321Trans.gameObject.SetActive(true);
      PlayEffectClip(0);
      DOVirtual.DelayedCall(3.9f, () => {
         _time321Trans.gameObject.SetActive(false);
         All_butten_duner(true);
         SetMaskImageState(false);
         if (_action != null)
            _action();
      });
   }
   #endregion

   #region 界面更新

   /// <summary>
   /// Chooses the speed effect from the player's speed relative to the hero's default speed. For a
   /// default of 10, speed 12 shows the normal effect, 16 or more shows the super effect (16 is not
   /// below 16), and 10 or less shows neither. Once the player succeeds, neither is shown. The
   /// activeSelf checks avoid a SetActive call every frame.
   /// </summary>
   public void SetFxAddSpeedState() {

      // Leaves the effects as they are once the game is no longer Playing.
      if (ParkourGlobalData.nowGameState != GameStateType.Playing) return;

      if (!ParkourGlobalData.nowPlayerCtrl.IsSuccess &&
          ParkourGlobalData.nowPlayerCtrl.RunSpeed > ParkourGlobalData.nowPlayerCtrl.Hero.hero_attribute.hero_defaultSpeed
      ) {
         if (ParkourGlobalData.nowPlayerCtrl.RunSpeed <
             ParkourGlobalData.nowPlayerCtrl.Hero.hero_attribute.hero_defaultSpeed * 1.6f) {
            if (!_trans_AddSpeedTrans.gameObject.activeSelf) _trans_AddSpeedTrans.gameObject.SetActive(true);
            if (_trans_AddSpeed2Trans.gameObject.activeSelf) _trans_AddSpeed2Trans.gameObject.SetActive(false);
         } else {
            if (_trans_AddSpeedTrans.gameObject.activeSelf) _trans_AddSpeedTrans.gameObject.SetActive(false);
            if (!_trans_AddSpeed2Trans.gameObject.activeSelf) _trans_AddSpeed2Trans.gameObject.SetActive(true);
         }
      } else {
         if (_trans_AddSpeedTrans.gameObject.activeSelf) _trans_AddSpeedTrans.gameObject.SetActive(false);
         if (_trans_AddSpeed2Trans.gameObject.activeSelf) _trans_AddSpeed2Trans.gameObject.SetActive(false);
      }
   }
   /// <summary>
   /// The mask is shown from InitUiState until the start countdown ends.
   /// </summary>
   public void SetMaskImageState(bool _isShow) {
      _maskImageObj.SetActive(_isShow);
   }
   public void SetKeyboardState(bool _isShow) {
      _numberKeyBoardTrans.gameObject.SetActive(_isShow);
   }
   public void SetSkillBtnState(bool _isShow) {

   }
   #endregion

   #region 按钮注册

   /// <summary>
   /// Pulses the key, plays click sound 3 and sends the key's GameObject name as its value, so the
   /// key children's names are the input the player control receives.
   /// </summary>
   public void OnClickKeyBoard(Button _btn) {
      _btn.transform.DOScale(Vector3.one * 1.2f, .2f).OnComplete(() => {
         _btn.transform.DOScale(Vector3.one, .2f);
      });
      PlayEffectClip(3);
      ParkourGlobalData.nowPlayerCtrl.PlayerOnClickKeyBoard(_btn.transform.name);

   }
   #endregion

   #region 游戏对局结束相关控制

   /// <summary>
   /// Roles in the order they finished. The live rank sort skips these.
   /// </summary>
   private List<Parkour_Role> temp_parkou_finish = new List<Parkour_Role>();
   /// <summary>
   /// Unfinished roles sorted by distance, leader first, as of the last refresh. Init_rank first
   /// fills it with every role in list order.
   /// </summary>
   private List<Parkour_Role> temp_parkou_R = new List<Parkour_Role>();

   public List<Parkour_Role> Temp_parkou_finish {
      get { return temp_parkou_finish; }
   }

   public List<Parkour_Role> Temp_parkou_R {
      get { return temp_parkou_R; }
   }

   /// <summary>
   /// Registered in Start and removed in OnDestroy, so the messenger keeps no handler on a
   /// destroyed object.
   /// </summary>
   private void AddMessagerListener() {
      SingleFramework<MM_Messager>.Instance.AddListener<PGMsg_GameState>(Msg_GameStateCtrl);
   }
   private void RemoveMessageListener() {
      SingleFramework<MM_Messager>.Instance.RomoveListener<PGMsg_GameState>(Msg_GameStateCtrl);
   }

   /// <summary>
   /// The first finisher starts the countdown, which ends in GameOver. The fourth kills the
   /// countdown and ends the game at once. Every finisher is then fixed on the rank board: the
   /// first gets "1-" at slot position 0 and the second "2-" at slot 1. The row is found by hero
   /// name, and any running move on it is killed so the live sort cannot pull it elsewhere.
   /// </summary>
   public void RoleCompleteGame(Parkour_Role _role) {
      Finish_number++;
      if (Finish_number == 1)
         TenToOne_fun(() => { GameOver(); });
      else if (Finish_number == 4) {
         mySeq.Kill();
         TenToOne_trans.gameObject.SetActive(false);
         GameOver();
      }

      print("玩家到达终点玩家到达终点");
      temp_parkou_finish.Add(_role);

      for (var i = 0; i < _rankTrans.childCount; i++) {
         if (_rankTrans.GetChild(i).GetChild(1).GetComponent<Text>().text == _role.Hero.hero_name) {
            rank_number++;
            _rankTrans.GetChild(i).GetChild(0).GetComponent<Text>().text = rank_number + "-";
            _rankTrans.GetChild(i).DOKill();
            _rankTrans.GetChild(i).DOLocalMove(_rank_trans_List[rank_number - 1], .5f, false);

         }
      }

   }

   /// <summary>
   /// Setting the state to Over stops MapUpdate, SetFxAddSpeedState and the live rank sort, which
   /// all check for Playing.
   /// </summary>
   public void GameOver() {
      print("啊！游戏结束！");
      ParkourGlobalData.nowGameState = GameStateType.Over;

      for (var i = 0; i < ParkourGlobalData.list_parkourRole.Count; i++) {

      }
      _gameOverPanelTrans.gameObject.SetActive(true);
      _audioSource.Stop();

      Transform _victoryTrans;

      // The player's IsSuccess picks the Victory or Defeated child and sound 8 or 9.
      if (ParkourGlobalData.nowPlayerCtrl.IsSuccess) {
         _victoryTrans = _gameOverPanelTrans.Find("Victory");
         PlayEffectClip(8);
      } else {
         _victoryTrans = _gameOverPanelTrans.Find("Defeated");
         PlayEffectClip(9);
      }

      if (_victoryTrans != null) {
         _victoryTrans.gameObject.SetActive(true);

         var _spine = _victoryTrans.GetComponent<SkeletonGraphic>();

         // Plays "idle" once and queues "idle2" to loop straight after it.
         _spine.AnimationState.SetAnimation(0, "idle", false);
         _spine.AnimationState.AddAnimation(0, "idle2", true, 0);
      }

      // The continue button appears after 1 s. Its listener calls the scene manager's GameOver.
      DOVirtual.DelayedCall(1f, () => {
         _btn_gameoverContinue.gameObject.SetActive(true);
      });

   }
   /// <summary>
   /// Casts the message to PGMsg_GameState. "RoleComplete" forwards the role to RoleCompleteGame,
   /// "BeginGame" and other states do nothing, and it returns true in every case.
   /// </summary>
   private bool Msg_GameStateCtrl(GameFramework.Messaging.BaseMessage msgMessage) {

      PGMsg_GameState _msgMessage = (PGMsg_GameState) msgMessage;

      if (_msgMessage.gameState.Equals("BeginGame")) {

      } else if (_msgMessage.gameState.Equals("RoleComplete")) {
         RoleCompleteGame(_msgMessage.parkourRole);
      }

      return true;

   }

   #endregion

   #region 玩家技能初始化操作

   /// <summary>
   /// Starts as an empty list, so the per-skill loops in Update do nothing until InitSkillBut
   /// assigns the player's skill list.
   /// </summary>
   private List<Parkour_Skill> listSkill = new List<Parkour_Skill>();

   /// <summary>
   /// Cooldown mask and energy fill images, one per skill slot and in slot order, filled by
   /// InitSkillBut.
   /// </summary>
   private List<Image> CDlist = new List<Image>();
   private List<Image> Energylist = new List<Image>();
   /// <summary>
   /// Resets each slot used by a skill: the target picker is collapsed to scale zero, the CD and
   /// Light children are hidden, the cooldown fill is full and the energy fill is empty. It
   /// collects each picker child's rank badge. AOE and self-use skills get one-tap release, and the
   /// other skills get the three-target picker.
   /// </summary>
   private void InitSkillBut() {

      listSkill = ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill;

      for (int i = 0; i < listSkill.Count; i++) {

         CDlist.Add(List_SkillsTrans[i].Find("But_one/CD/Mask").GetComponent<Image>());

         Energylist.Add(List_SkillsTrans[i].Find("But_one/Energy").GetComponent<Image>());

         List_SkillsTrans[i].gameObject.SetActive(true);
         List_SkillsTrans[i].Find("But_three").localScale = Vector3.zero;
         Transform But_one = List_SkillsTrans[i].Find("But_one");
         But_one.Find("CD").gameObject.SetActive(false);
         But_one.Find("Light").gameObject.SetActive(false);
         But_one.Find("CD/Mask").GetComponent<Image>().fillAmount = 1;
         But_one.Find("Energy").GetComponent<Image>().fillAmount = 0;
         Transform But_three = List_SkillsTrans[i].Find("But_three");
         Image[] _image_skillRanks = new Image[But_three.childCount];
         for (int j = 0; j < But_three.childCount; j++) {
            _image_skillRanks[j] = But_three.GetChild(j).Find("RankTips/Image").GetComponent<Image>();
         }
         list_skillRankImage.Add(_image_skillRanks);
         if (listSkill[i].ModelSkill.sk_IsAOE || listSkill[i].ModelSkill.sk_IsUseSelf) {
            oneButfun(List_SkillsTrans[i], i);
         } else {
            threeButfun(List_SkillsTrans[i], i);
         }
      }
   }


   /// <summary>
   /// The code finds children by position: child 0 is scaled as the target picker and child 1 as
   /// the main button, whose child 1 is the cooldown panel and child 3 the ready glow. Sibling
   /// order in the prefab must match. A tap checks that the skill can be released and, if the guide
   /// is waiting at step 2, closes the guide. It then pulses the button and toggles the picker open
   /// or shut.
   /// </summary>
   private void openthreeBut(Transform ButParent, float t1, float t2, int _index) {

      ButParent.Find("But_one").GetComponent<Button>().onClick.AddListener(delegate {

         ButParent.GetChild(1).GetChild(3).gameObject.SetActive(false);//炫光

         // A skill that cannot be released plays deny sound 6 and leaves the picker as it is.
         if (!listSkill[_index].IsCanReleaseSkill()) {
            PlayEffectClip(6);
            return;
         }

         if (!SingleFramework<Parkour_SceneManager>.Instance.isTest &&
             SingleFramework<Parkour_SceneManager>.Instance.isNeedGuide &&
             LC_PersistentData.Instance.Guide == 2) {
            NewPlayerGuide.Instance.CloseGuidePanel(2, List_SkillsTrans[_index]);
         }

         ButParent.GetChild(1).DOScale(Vector3.one * 1.1f, t1).OnComplete(() => {
            ButParent.GetChild(1).DOScale(Vector3.one, t1);
         });

         // A picker scaled above half is treated as open and collapses. Otherwise it opens with an
         // overshoot. DOKill stops a half-finished toggle from fighting the new one.
         if (ButParent.GetChild(0).localScale.x > .5f) {
            ButParent.GetChild(0).DOKill();
            ButParent.GetChild(0).DOScale(Vector3.zero, t2);
         } else {
            ButParent.GetChild(0).DOKill();
            ButParent.GetChild(0).DOScale(Vector3.one, t2).SetEase(Ease.OutBack);
         }

      });
   }
   /// <summary>
   /// Releases the skill with the player as the target, then shows the cooldown panel.
   /// </summary>
   private void oneButfun(Transform ButParent, int _index) {
      ButParent.Find("But_one").GetComponent<Button>().onClick.AddListener(delegate {

         if (!listSkill[_index].IsCanReleaseSkill()) {
            PlayEffectClip(6);
            return;
         }
         if (!SingleFramework<Parkour_SceneManager>.Instance.isTest &&
             SingleFramework<Parkour_SceneManager>.Instance.isNeedGuide &&
             LC_PersistentData.Instance.Guide == 2) {
            NewPlayerGuide.Instance.CloseGuidePanel(2, List_SkillsTrans[_index]);
         }

         ParkourGlobalData.nowPlayerCtrl.ReleaseSkill(listSkill[_index], ParkourGlobalData.nowPlayerCtrl);

         ButParent.GetChild(1).GetChild(1).gameObject.SetActive(true);

      });
   }
   /// <summary>
   /// Picker button j releases the skill on role j of list_parkourRole. The array holds three
   /// entries, so a picker with more than three children would overflow it. dic_Buttons.Add throws
   /// if the slot index is already registered.
   /// </summary>
   private void threeButfun(Transform ButParent, int _index) {

      float t1 = .1f, t2 = 0.3f;

      openthreeBut(ButParent, t1, t2, _index);

      Button[] but_rankButs = new Button[3];

      for (var i = 0; i < ButParent.GetChild(0).childCount; i++) {
         int index_i = i;
         but_rankButs[index_i] = ButParent.GetChild(0).GetChild(index_i).GetComponent<Button>();
         but_rankButs[index_i].onClick.AddListener(delegate {
            ButParent.GetChild(0).DOKill();
            ButParent.GetChild(0).DOScale(Vector3.zero, t2);

            ParkourGlobalData.nowPlayerCtrl.ReleaseSkill(listSkill[_index], ParkourGlobalData.list_parkourRole[index_i]);

            ButParent.GetChild(1).GetChild(1).gameObject.SetActive(true);

            ButParent.GetChild(1).GetChild(3).gameObject.SetActive(false);
         });
      }

      dic_Buttons.Add(_index, but_rankButs);
   }
   /// <summary>
   /// Copies each skill's cooldown and energy progress into the fills. The glow and sound 7 fire
   /// only on the frame the skill first reaches exactly 1 on both. While the guide is at step 2 and
   /// idle, that moment also resets the skill and starts the guide on that slot. The cooldown panel
   /// stays visible until ProgressCD equals exactly 1.
   /// </summary>
   private void CDandEnergy() {

      for (int i = 0; i < listSkill.Count; i++) {

         CDlist[i].fillAmount = listSkill[i].ProgressCD;

         Energylist[i].fillAmount = listSkill[i].ProgressEnergy;

         if ((listSkill[i].ProgressCD == 1) && (listSkill[i].ProgressEnergy == 1)) {
            if (!List_SkillsTrans[i].GetChild(1).GetChild(3).gameObject.activeSelf) {

               List_SkillsTrans[i].GetChild(1).GetChild(3).gameObject.SetActive(true);//炫光

               PlayEffectClip(7);

               if (!SingleFramework<Parkour_SceneManager>.Instance.isTest &&
                   SingleFramework<Parkour_SceneManager>.Instance.isNeedGuide &&
                   LC_PersistentData.Instance.Guide == 2 && !NewPlayerGuide.Instance.IsGuideing) {

                  listSkill[i].GuidRestSkill();

                  NewPlayerGuide.Instance.PlayerGuide(2, List_SkillsTrans[i]);

               }
            }
         } else {
            List_SkillsTrans[i].GetChild(1).GetChild(3).gameObject.SetActive(false);
         }

         if (listSkill[i].ProgressCD == 1) {
            List_SkillsTrans[i].GetChild(1).GetChild(1).gameObject.SetActive(false);//CD界面

         } else {
            List_SkillsTrans[i].GetChild(1).GetChild(1).gameObject.SetActive(true);
         }
      }
   }

   /// <summary>
   /// Moves map marker i along the bar using role i's share of the total path distance. The last
   /// map child is never moved.
   /// </summary>
   private void MapUpdate() {

      if (ParkourGlobalData.nowGameState != GameStateType.Playing) return;

      for (int i = 0; i < MapParent.childCount - 1; i++) {

         float _distanceDts = ParkourGlobalData.list_parkourRole[i].NowDistance / ParkourGlobalData.pathSumDistance;

         if (_distanceDts != 650 / Math.Abs(MapParent.GetChild(i).localPosition.x - 325)) {
            // The horizontal position maps progress 0..1 onto -325..325 at height 75. For example,
            // a ratio of 0.25 gives 650 × 0.25 − 325 = −162.5.
            MapParent.GetChild(i).localPosition = new Vector3(650 * _distanceDts - 325, 75, 0);
         }
      }
   }

   /// <summary>
   /// 更新技能UI中的距离排名
   /// </summary>
   private void SkillRankUpdate() {
      // Only targeted skills that can be released now get their badges updated.
      for (int i = 0; i < listSkill.Count; i++) {
         if (!listSkill[i].ModelSkill.sk_IsUseSelf &&
             !listSkill[i].ModelSkill.sk_IsAOE &&
             listSkill[i].IsCanReleaseSkill()) {

            for (int j = 0; j < 3; j++) {
               // NowRank is 1-based. The clamp keeps out-of-range ranks on the end badges: rank 0
               // uses badge 0, and rank 6 with four sprites uses badge 3. It needs at least three
               // roles and three badges per slot.
               var _index = ParkourGlobalData.list_parkourRole[j].NowRank - 1;
               _index = Mathf.Clamp(_index, 0, skillRankSprites.Length - 1);
               list_skillRankImage[i][j].sprite =
                  skillRankSprites[_index];
            }
         }
      }
   }
   /// <summary>
   /// 更新技能UI中的可选状态
   /// </summary>
   private void SkillPhotoSelectState() {
      for (int i = 0; i < listSkill.Count; i++) {
         if (!listSkill[i].ModelSkill.sk_IsUseSelf &&
             !listSkill[i].ModelSkill.sk_IsAOE &&
             listSkill[i].IsCanReleaseSkill() &&
             dic_Buttons.ContainsKey(i)) {
            // Target button j is enabled exactly when role j reports IsCanSelect.
            for (int j = 0; j < dic_Buttons[i].Length; j++) {
               dic_Buttons[i][j].interactable = ParkourGlobalData.list_parkourRole[j].IsCanSelect;
            }
         }
      }
   }

   #endregion

   #region End面板中排名更新

   /// <summary>
   /// Stores each rank row's starting local position as the slot position for rank 1, 2 and so on,
   /// and writes role i's hero name into row i. Names are how every later update finds a role's
   /// row. It needs at least as many roles as rows.
   /// </summary>
   private void Init_rank() {
      for (int i = 0; i < _rankTrans.childCount; i++) {
         temp_Text_List.Add(_rankTrans.GetChild(i).GetChild(0).GetComponent<Text>());
      }

      for (int i = 0; i < ParkourGlobalData.list_parkourRole.Count; i++) {
         temp_parkou_R.Add(ParkourGlobalData.list_parkourRole[i]);
      }

      for (int i = 0; i < _rankTrans.childCount; i++) {
         _rank_trans_List.Add(_rankTrans.GetChild(i).localPosition);
         _rankTrans.GetChild(i).GetChild(1).GetComponent<Text>().text = temp_parkou_R[i].Hero.hero_name;
      }
   }
   /// <summary>
   /// Rank slot positions by rank index, copied from the rows' starting layout.
   /// </summary>
   private List<Vector3> _rank_trans_List = new List<Vector3>();
   private List<Text> temp_Text_List = new List<Text>();

   /// <summary>
   /// Number of finished roles. It offsets live ranks, so the leader of the remaining roles shows
   /// rank_number + 1.
   /// </summary>
   private int rank_number;

   /// <summary>
   /// Skipped until the game is Playing and role 0 has moved. It rebuilds the unfinished list,
   /// sorts it by NowDistance in descending order via the negated CompareTo, and moves each row to
   /// its slot after the finished ones. With one finisher, the current leader shows "2-" and moves
   /// to slot 1.
   /// </summary>
   private void _rankMapUpdate() {

      if (ParkourGlobalData.nowGameState != GameStateType.Playing ||
          ParkourGlobalData.list_parkourRole[0].NowDistance == 0) {
         return;
      }

      temp_parkou_R = new List<Parkour_Role>();
      for (int i = 0; i < ParkourGlobalData.list_parkourRole.Count; i++) {
         if (temp_parkou_finish.Count != 0) {
            if (!temp_parkou_finish.Contains(ParkourGlobalData.list_parkourRole[i])) {
               temp_parkou_R.Add(ParkourGlobalData.list_parkourRole[i]);
            }
         } else {
            temp_parkou_R.Add(ParkourGlobalData.list_parkourRole[i]);
         }
      }
      // Returns once every role has finished, so the board keeps the final order.
      if (temp_parkou_R.Count == 0) {
         return;
      }

      temp_parkou_R.Sort(delegate(Parkour_Role x, Parkour_Role y) {
         return -x.NowDistance.CompareTo(y.NowDistance);
      });

      for (int i = 0; i < temp_parkou_R.Count; i++) {
         for (int j = 0; j < _rankTrans.childCount; j++) {
            if (temp_parkou_R[i].Hero.hero_name == _rankTrans.GetChild(j).GetChild(1).GetComponent<Text>().text) {
               temp_Text_List[j].text = (i + 1 + rank_number) + "-";
               _rankTrans.GetChild(j).DOKill();
               _rankTrans.GetChild(j).DOLocalMove(_rank_trans_List[i + rank_number], .5f, false);
            }
         }
      }
   }
   /// <summary>
   /// Rank of an unfinished role from the last sort: its index plus the finished count plus one.
   /// With two finished, the second remaining role gets 1 + 2 + 1 = 4. Finished or unknown roles
   /// return 0.
   /// </summary>
   public int GetRoleRank(Parkour_Role _role) {

      if (temp_parkou_R.Contains(_role)) {
         return temp_parkou_R.IndexOf(_role) + temp_parkou_finish.Count + 1;
      } else {
         return 0;
      }

   }
   #endregion

   #region 其它

   /// <summary>
   /// Gives picker button j of every slot role j's head icon and hides each slot. InitSkillBut
   /// later shows only the slots that have skills. Map marker i gets role i's icon, skipping the
   /// last map child.
   /// </summary>
   private void HeadIcon_fun() {
      for (int i = 0; i < _skillBtnsTrans.childCount; i++) {
         for (int j = 0; j < _skillBtnsTrans.GetChild(i).GetChild(0).childCount; j++) {

            List_SkillsTrans[i].GetChild(0).GetChild(j).GetChild(0).GetComponent<LC_HeadIcon>()
               .InitItem(ParkourGlobalData.list_parkourRole[j].LcSite.player_info.headIcon);

            List_SkillsTrans[i].gameObject.SetActive(false);
         }
      }

      for (int i = 0; i < MapParent.childCount - 1; i++) {
         MapParent.GetChild(i)
            .GetComponent<LC_HeadIcon>()
            .InitItem(ParkourGlobalData.list_parkourRole[i].LcSite.player_info.headIcon);
      }
   }

   #endregion

   /// <summary>
   /// Moves the controls relative to where they are now. true raises the keyboard by 550 and moves
   /// the skill panel left by 750, and false does the reverse. Calling it twice with the same value
   /// moves the controls twice. fun runs when the skill panel's move ends.
   /// </summary>
   public void All_butten_duner(bool _bool, System.Action fun = null) {
      if (_bool) {
         _numberKeyBoardTrans.DOLocalMoveY(_numberKeyBoardTrans.localPosition.y + 550, .5f).SetEase(Ease.OutBack);
         _skillBtnsTrans.DOLocalMoveX(_skillBtnsTrans.localPosition.x - 750, .5f).SetEase(Ease.OutBack).OnComplete(() => {
            if (fun != null)
               fun();
         });
      } else {
         _numberKeyBoardTrans.DOLocalMoveY(_numberKeyBoardTrans.localPosition.y - 550, .5f).SetEase(Ease.OutBack);
         _skillBtnsTrans.DOLocalMoveX(_skillBtnsTrans.localPosition.x + 750, .5f).SetEase(Ease.OutBack).OnComplete(() => {
            if (fun != null)
               fun();
         });
      }
   }
   /// <summary>
   /// Maps combo counts to tiers: 2, 4, 6 and 8 give tiers 0 to 3, and 10 or more gives tier 4. Odd
   /// counts and counts below 2 show nothing. For example, 6 plays "3excellent" with
   /// effectCRightClips[2]. Completing the previous hide tween first runs its hide, so a new tier
   /// restarts cleanly and stays up for 1.2 s.
   /// </summary>
   public void ShowCRightSpine(int _count) {
      string _pattern;
      int _index;
      if (rightSpineTween != null) {
         rightSpineTween.Complete();

      }
      if (_count == 2) {
         _pattern = "1good";
         _index = 0;
      } else if (_count == 4) {
         _pattern = "2great";
         _index = 1;
      } else if (_count == 6) {
         _pattern = "3excellent";
         _index = 2;
      } else if (_count == 8) {
         _pattern = "4amazing";
         _index = 3;
      } else if (_count >= 10) {
         _pattern = "5unbelievable";
         _index = 4;
      } else
         return;
      _transContinuousRight.gameObject.SetActive(true);
      if (_cRightSpine == null) {
         _cRightSpine = _transContinuousRight.GetComponent<SkeletonGraphic>();
      }

      GameManager.Instance.PlayEffect(effectCRightClips[_index]);
      _cRightSpine.AnimationState.SetAnimation(0, _pattern, false);

      rightSpineTween = DOVirtual.DelayedCall(1.2f, () => { _transContinuousRight.gameObject.SetActive(false); });
   }

   private Tween rightSpineTween;

   private Sequence mySeq;

   /// <summary>
   /// Everything in the delayed call reads ParkourGlobalData's roles and the player's skills, so
   /// those must be filled within half a second of Start. Init_rank and HeadIcon_fun run before
   /// InitSkillBut, which re-shows the slots that HeadIcon_fun hides.
   /// </summary>
   protected override void Start() {
      AddMessagerListener();//监听信息

      DOVirtual.DelayedCall(.5f, () => {
         Init_rank();
         HeadIcon_fun();
         InitSkillBut();
         Init_Skill_Image();
      });
   }
   private void OnDestroy() {
      RemoveMessageListener();
   }
   protected override void Update() {
      // Per-skill and map updates run every other frame. The rank sort runs on its own, coarser
      // interval.
      if (Time.frameCount % 2 == 0) {
         MapUpdate();
         CDandEnergy();
         SetFxAddSpeedState();
         SkillRankUpdate();
         SkillPhotoSelectState();
      }

      if (Time.frameCount % _rankMapUpdate_Temp == 0) {
         _rankMapUpdate();
      }
   }
   public void PlayEffectClip(int _index) {
      GameManager.Instance.PlayEffect(effectClips[_index]);
   }

   /// <summary>
   /// A null clip leaves the current music playing.
   /// </summary>
   public void ChangeBGM(AudioClip _clip) {
      if (_clip != null) {
         _audioSource.Stop();
         _audioSource.clip = _clip;
         _audioSource.Play();
      }
   }

   #region 测试主程序中的AI时的操作
   /// <summary>
   /// The test methods below return at once unless Global.IsGm() is true.
   /// </summary>
   public void Test_OpenTestBtn(GameObject _obj) {
      if (!Global.IsGm()) return;
      Debug.Log("Any other platform");
      _obj.SetActive(!_obj.activeSelf);
   }

   public void Test_RestPlayerSkill() {
      if (!Global.IsGm()) return;
      Debug.Log("Any other platform");
      for (int i = 0; i < ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill.Count; i++) {
         ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[i].Test_RestCDAndEngry();
      }
   }

   /// <summary>
   /// Role 0 resets each of its skills and releases it on itself if the skill is self-use,
   /// otherwise on the player. The two methods below do the same for roles 1 and 2.
   /// </summary>
   public void Test_AI_1shifa() {
      if (!Global.IsGm()) return;
      Debug.Log("Any other platform");
      Parkour_Role role = ParkourGlobalData.list_parkourRole[0];
      for (int i = 0; i < role.List_ActiveSkill.Count; i++) {
         role.List_ActiveSkill[i].Test_RestCDAndEngry();
         if (role.List_ActiveSkill[i].ModelSkill.sk_IsUseSelf) {
            role.ReleaseSkill(role.List_ActiveSkill[i], role);
         } else {
            role.ReleaseSkill(role.List_ActiveSkill[i], ParkourGlobalData.nowPlayerCtrl);
         }
      }
   }

   public void Test_AI_2shifa() {
      if (!Global.IsGm()) return;
      Debug.Log("Any other platform");
      Parkour_Role role = ParkourGlobalData.list_parkourRole[1];
      for (int i = 0; i < role.List_ActiveSkill.Count; i++) {
         role.List_ActiveSkill[i].Test_RestCDAndEngry();
         if (role.List_ActiveSkill[i].ModelSkill.sk_IsUseSelf) {
            role.ReleaseSkill(role.List_ActiveSkill[i], role);
         } else {
            role.ReleaseSkill(role.List_ActiveSkill[i], ParkourGlobalData.nowPlayerCtrl);
         }
      }
   }

   public void Test_AI_3shifa() {
      if (!Global.IsGm()) return;
      Debug.Log("Any other platform");
      Parkour_Role role = ParkourGlobalData.list_parkourRole[2];
      for (int i = 0; i < role.List_ActiveSkill.Count; i++) {
         role.List_ActiveSkill[i].Test_RestCDAndEngry();
         if (role.List_ActiveSkill[i].ModelSkill.sk_IsUseSelf) {
            role.ReleaseSkill(role.List_ActiveSkill[i], role);
         } else {
            role.ReleaseSkill(role.List_ActiveSkill[i], ParkourGlobalData.nowPlayerCtrl);
         }
      }
   }
   #region 临时测试的技能方法
   /// <summary>
   /// While Playing, each number key releases the player's skill at index key − 1 on role 3 and
   /// calls ReceiveSkill on role 3. Key 5 instead uses skill 4 of roles 2, 0 and 1, at 0, 0.75 and
   /// 3 seconds. The indices require large enough skill and role lists.
   /// </summary>
   public void TestSkill() {
      if (ParkourGlobalData.nowGameState != GameStateType.Playing) {
         return;
      }

      if (Input.GetKeyDown(KeyCode.Alpha1)) {
         Debug.Log(ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill.Count);
         ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[0].ReleaseSkill(ParkourGlobalData.list_parkourRole[3]);
         ParkourGlobalData.list_parkourRole[3].ReceiveSkill(ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[0]);
      }
      if (Input.GetKeyDown(KeyCode.Alpha2)) {

         ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[1].ReleaseSkill(ParkourGlobalData.list_parkourRole[3]);
         ParkourGlobalData.list_parkourRole[3].ReceiveSkill(ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[1]);
      }

      if (Input.GetKeyDown(KeyCode.Alpha3)) {


         ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[2].ReleaseSkill(ParkourGlobalData.list_parkourRole[3]);
         ParkourGlobalData.list_parkourRole[3].ReceiveSkill(ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[2]);
      }

      if (Input.GetKeyDown(KeyCode.Alpha4)) {
         ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[3].ReleaseSkill(ParkourGlobalData.list_parkourRole[3]);
         ParkourGlobalData.list_parkourRole[3].ReceiveSkill(ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[3]);
      }
      if (Input.GetKeyDown(KeyCode.Alpha5)) {
         ParkourGlobalData.list_parkourRole[2].List_ActiveSkill[4].ReleaseSkill(ParkourGlobalData.list_parkourRole[3]);
         ParkourGlobalData.list_parkourRole[3].ReceiveSkill(ParkourGlobalData.list_parkourRole[2].List_ActiveSkill[4]);
         DOVirtual.DelayedCall(.75f, () => {
            ParkourGlobalData.list_parkourRole[0].List_ActiveSkill[4].ReleaseSkill(
               ParkourGlobalData.list_parkourRole[3]);
            ParkourGlobalData.list_parkourRole[3].ReceiveSkill(
               ParkourGlobalData.list_parkourRole[0].List_ActiveSkill[4]);
         });

         DOVirtual.DelayedCall(3, () => {
            ParkourGlobalData.list_parkourRole[1].List_ActiveSkill[4].ReleaseSkill(
               ParkourGlobalData.list_parkourRole[3]);
            ParkourGlobalData.list_parkourRole[3].ReceiveSkill(
               ParkourGlobalData.list_parkourRole[1].List_ActiveSkill[4]);
         });
      }
      if (Input.GetKeyDown(KeyCode.Alpha6)) {
         ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[5].ReleaseSkill(ParkourGlobalData.list_parkourRole[3]);
         ParkourGlobalData.list_parkourRole[3].ReceiveSkill(ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[5]);
      }
      if (Input.GetKeyDown(KeyCode.Alpha7)) {
         Debug.Log(ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[6]);
         ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[6].ReleaseSkill(ParkourGlobalData.list_parkourRole[3]);
         ParkourGlobalData.list_parkourRole[3].ReceiveSkill(ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[6]);
      }

      if (Input.GetKeyDown(KeyCode.Alpha8)) {
         ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[7].ReleaseSkill(ParkourGlobalData.list_parkourRole[3]);
         ParkourGlobalData.list_parkourRole[3].ReceiveSkill(ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[7]);
      }

      if (Input.GetKeyDown(KeyCode.Alpha9)) {
         ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[8].ReleaseSkill(ParkourGlobalData.list_parkourRole[3]);
         ParkourGlobalData.list_parkourRole[3].ReceiveSkill(ParkourGlobalData.nowPlayerCtrl.List_ActiveSkill[8]);
      }
   }

   #endregion



   #endregion
}
