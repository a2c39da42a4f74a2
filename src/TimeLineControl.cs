/*
 * Halts the scene's timelines at a clip and then either waits for the player or moves the game on.
 * OnGraphStart must run first, because it resolves every exposed reference into the private
 * objects the other methods use. The first OnBehaviourPlay pauses the directors and audio and
 * swaps in the roles' animator controllers. Depending on which objects are set, it then jumps to a
 * new scene or world, shows a click button or box, or hands control to the other object. A click
 * plays an optional ripple and then resumes the timelines or jumps scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.SceneManagement;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Game;
using DG.Tweening;

public partial class TimeLineControl : BasicPlayableBehaviour{

    [System.Serializable]
    public partial class Role
    {
        public RuntimeAnimatorController role_controller;
    }


    //界面上需要显示的物体
    public ExposedReference<UnityEngine.UI.Button> click;
    //需要变化的角色列表(原始角色+动画)
    public Role[] roles;
    //描述音频
    public ExposedReference<AudioSource> audio;
    //波浪效果覆盖组件
    public ExposedReference<WaterWaveEffect> waterWaveEffect;
    //点击效果出现的位置-X
    public float clickx;
    //点击效果出现的位置-Y
    public float clicky;

    private Button _click;
    private AudioSource _audio;
    private WaterWaveEffect _waterEffect;
    //是否跳入下个世界
    public bool nextWorld;
    /// <summary>
    /// Starts true and is cleared on the first play; no shown code sets it back, so later plays
    /// take only the endRoles branch.
    /// </summary>
    bool flag = true;
    //是否跳入一下个场景
    public bool nextScene;
    //需要跳入下一个场景的场景名称
    public string nextSceneName;


    //在播放前是否走玩所有的角色
    public bool isEndRoles;

    private Tween OpenTimer;

    public override void OnGraphStart(Playable playable)
    {
        var graph = playable.GetGraph();
        var resolver = graph.GetResolver();
        _timeline = timeline.Resolve(resolver);
        _ftimeline = ftimeline.Resolve(resolver);


        _movie = movie.Resolve(resolver);
        _click = click.Resolve(resolver);
        _monster = monster.Resolve(resolver);
        _audio = audio.Resolve(resolver);
        _waterEffect = waterWaveEffect.Resolve(resolver);

        _continuePanel = continuePanel.Resolve(resolver);
        _box = box.Resolve(resolver);
        _other = other.Resolve(resolver);

        // Entries line up with roles by index; startRoles and endRoles skip any role that did not
        // resolve.
        _roles = new GameObject[roles.Length];
        for (int i = 0; i < roles.Length; i++)
        {
            _roles[i] = roles[i].role_object.Resolve(resolver);
        }
    }
    public override void OnGraphStop(Playable playable)
    {
        
    }
    public override void OnBehaviourPlay(Playable playable, FrameData info)
    {

        Debug.Log("Play State Playing    " + flag);
        if (flag == true)
        {
            if (OpenTimer != null){
                OpenTimer.Kill();
            }
            flag = false;
            Debug.Log("Play State Playing");
            // Unity's bool conversion skips a missing director instead of failing.
            var p = _timeline.GetComponent<PlayableDirector>();
            if (p)
            {
                p.Pause();
            }
            if (_ftimeline != null){
                var p2 = _ftimeline.GetComponent<PlayableDirector>();
                if (p2)
                {
                    p2.Pause();
                }
            }

            if (!isEndRoles)
            {
                startRoles();
            }


            if (_movie != null)
            {
            }
            if (_audio != null)
            {
                _audio.Pause();
            }
            if (_monster != null)
            {
                var currentStage = GameManager.Instance.Worlds.Selected.LevelScoreCountTotal;
                var NeedStage = GameManager.Instance.Worlds.Selected.LevelScoreTargetCountTotal;
            }
            // Jumps at once only when no button or box waits for input; when a click button is
            // set, FunBtnClick makes the jump after the click.
            if (nextScene && _click == null & _box == null)
            {
                CustomLevel level = GameManager.Instance.Levels.Selected as CustomLevel;
                ToolKit.nextSceneWithLevelComplete(true, level.ismonster);
            }

            if (nextWorld)
            {
                GameHelper.ProcessCurrentLevelComplete(false);
                // Without a continue panel, ToolKit.loadName is set and then the loading scene is
                // loaded; otherwise the panel is shown instead.
                if (_continuePanel == null)
                {
                    ToolKit.loadName = "MianPage";
                    SceneManager.LoadScene("loading");
                }
                else
                {
                    _continuePanel.gameObject.SetActive(true);
                }
            }
            if (_click != null)
            {
                _click.gameObject.SetActive(true);
                _click.transform.localPosition = new Vector3(clickx, clicky, 0);
                // onButtonClick removes all listeners, so this one fires at most once.
                _click.onClick.AddListener(onButtonClick);
                if (OpenTimer != null)
                {
                    OpenTimer.Kill();
                }
                // The 30-second timer only clears OpenTimer, and a click kills it early.
                OpenTimer = DOVirtual.DelayedCall(30, () => {
                    OpenTimer = null;
                });
                Global.timeLinePausedState = TimeLinePausedState.Point;
            }
            if (_box != null)
            {
                _box.SetActive(true);
            }
            if (_other != null)
            {
                // When both a click button and this object are set, Other is written last, so it
                // is the state left in place.
                AddTimeLineCtrl();
                _other.gameObject.SetActive(true);
                Global.timeLinePausedState = TimeLinePausedState.Other;
            }

        }
        else
        {
            endRoles();
        }

        
    }
    private void AddTimeLineCtrl()
    {
        // Stores this behaviour in a static field so outside code can reach it; a later
        // registration replaces it.
        GlobalFunManager.timeLineCtrl = this;
    }
    private void startRoles()
    {
        for (int i = 0; i < _roles.Length; i++)
        {
            if (_roles[i])
            {
                _roles[i].GetComponent<Animator>().runtimeAnimatorController = roles[i].role_controller;
            }
        }
    }
    public void endRoles()
    {
        for (int i = 0; i < _roles.Length; i++)
        {
            if (_roles[i])
            {
                // Removes the controller that startRoles set on each resolved role.
                _roles[i].GetComponent<Animator>().runtimeAnimatorController = null;
            }
        }
    }
    void onButtonClick()
    {
        float t = 0;
        if (_waterEffect != null)
        {
            _waterEffect.enabled = true;
            var pos = Input.mousePosition;
            // Scales the mouse position to 0–1 on each axis; (960, 540) on a 1920×1080 screen
            // gives (0.5, 0.5, 0, 0).
            var vpos = new Vector4(pos.x / Screen.width, pos.y / Screen.height, 0, 0);
            _waterEffect.ClickPoint(vpos);
            // The resume waits 1.5 seconds so the ripple can show; with no effect the delay is
            // zero.
            t = 1.5f;
        }
        // Removing the listeners at once stops repeated clicks during the delay from queuing more
        // resumes.
        _click.onClick.RemoveAllListeners();
        DOVirtual.DelayedCall(t, () =>
        {
            if (_waterEffect != null)
            {
                _waterEffect.enabled = false;
            }
            FunBtnClick();
            if (OpenTimer != null)
            {
                OpenTimer.Kill();
            }
        });
        // The paused state is cleared at click time, before the delayed resume runs.
        Global.timeLinePausedState = TimeLinePausedState.False;
       
    }
	void FunBtnClick(){
		// With nextScene set, a click completes the level and moves on instead of resuming the
		// timelines.
		if (!nextScene)
		{
            endRoles();
            if (_audio != null)
            {
                _audio.Play();
            }
            _click.gameObject.SetActive(false);
            if (_movie != null)
            {
            }
            var p = _timeline.GetComponent<PlayableDirector>();
            p.Play();
            if (_ftimeline != null){
                var p2 = _ftimeline.GetComponent<PlayableDirector>();
                p2.Play();
            }
		}
		else
		{
            ToolKit.nextSceneWithLevelComplete(true,false);
		}

	}
	/// <summary>
	/// Makes the same jump as the nextScene click path, but passes true as the second argument.
	/// </summary>
	void onMonsterClick(){
        ToolKit.nextSceneWithLevelComplete(true, true);
	}

    public override void OnBehaviourPause( Playable playable, FrameData info )
    {
        Debug.Log("Play State Paused");
    }
}
