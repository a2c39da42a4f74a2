/*
 * Drives one timeline clip that stops for a choice. OnGraphStart resolves the exposed buttons,
 * audio sources, director object and role objects through the graph's resolver. The first
 * OnBehaviourPlay pauses the director, assigns the role animator controllers, shows the answer
 * buttons and wires their clicks. Each click goes through onButtonClick to a scene change, to
 * OnWrong, which records the miss and plays the error sound, or to OnRight, which hides the
 * buttons, resumes the director and clears the role controllers.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Timeline;
using UnityEngine.Playables;
using System;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Game;
using DG.Tweening;
using GameFramework;
using UnityEngine.SceneManagement;
/// <summary>
/// 行为脚本
/// </summary>
public class TimeLineJumpGrid : BasicPlayableBehaviour
{
    /// <summary>
    /// Entries pair with _roles by index; each one supplies the exposed role object and the
    /// controller given to it at start.
    /// </summary>
    public TimeLineControl.Role[] roles;
    public ExposedReference<Button> click_right;
    public ExposedReference<Button> click_error;
    public ExposedReference<AudioSource> errorAudio;
    public ExposedReference<AudioSource> rightAudio;
    public ExposedReference<GameObject> timeline;
    public ExposedReference<GameObject> click_nums;
    /// <summary>
    /// Compared, after trimming, with the names of the number buttons.
    /// </summary>
    public string rightNum;
    /// <summary>
    /// Local positions, with z set to 0, given to the right and error buttons when they are shown.
    /// </summary>
    public float click1x;
    public float click1y;
    public float click2x;
    public float click2y;
    private Button _click_1;
    private Button _click_2;
    private AudioSource _errorAudio;
    private AudioSource _rightAudio;
    private GameObject _timeline;
    private GameObject _click_nums;
    private GameObject[] _roles;
    private PlayableDirector director;
    public bool nextWorld;
    /// <summary>
    /// True until the first OnBehaviourPlay, so setup and listener registration happen once per
    /// behaviour instance; any later play only removes the role controllers.
    /// </summary>
    private bool flag = true;
    public bool nextScene = false;
    public string nextSceneName;

    /// <summary>
    /// Set by OnRight. It blocks further number-button clicks, but the right and error buttons do
    /// not check it.
    /// </summary>
    private bool isRight = false;

    public override void OnGraphStart(Playable playable)
    {
        PlayableGraph graph = playable.GetGraph<Playable>();
        IExposedPropertyTable resolver = graph.GetResolver();
        _timeline = timeline.Resolve(resolver);
        _click_nums = click_nums.Resolve(resolver);
        _click_1 = click_right.Resolve(resolver);
        _click_2 = click_error.Resolve(resolver);
        _errorAudio = errorAudio.Resolve(resolver);
        _rightAudio = rightAudio.Resolve(resolver);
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
        if (flag)
        {
            flag = false;
            startRoles();
            Debug.Log("Play State Playing");

            director = _timeline.GetComponent<PlayableDirector>();
            // The director stays paused until OnRight calls Play, so the timeline waits here for a
            // correct answer.
            director.Pause();
            if (_errorAudio != null)
            {
                _errorAudio.Pause();
            }


            // With nextScene set and no right button, the scene changes at once; an empty
            // nextSceneName falls back to the level-complete transition.
            if (nextScene && _click_1 == null)
            {
                if (string.IsNullOrEmpty(nextSceneName))
                {
                    ToolKit.nextSceneWithLevelComplete(true);
                }
                else
                {
                    ToolKit.nextSceneName(nextSceneName);
                }

            }
            if (nextWorld)
            {
                GameHelper.ProcessCurrentLevelComplete(false);
                ToolKit.loadName = "MianPage";
                SceneManager.LoadScene("loading");
            }
            if (_click_1 != null)
            {
                _click_1.gameObject.SetActive(true);
                _click_1.transform.localPosition = new Vector3(click1x, click1y, 0);
                _click_1.onClick.AddListener(() =>
                {
                    onButtonClick(true);
                });

            }
            if (_click_2 != null)
            {
                _click_2.gameObject.SetActive(true);
                _click_2.transform.localPosition = new Vector3(click2x, click2y, 0);
                _click_2.onClick.AddListener(() =>
                {
                    onButtonClick(false);
                });

            }

            if (_click_nums != null)
            {

                _click_nums.SetActive(true);
                for (int i = 0; i < _click_nums.transform.childCount; i++)
                {
                    Button button = _click_nums.transform.GetChild(i).GetComponent<Button>();
                    // button is declared inside the loop, so each listener compares its own
                    // button's name; for example, a button named "7 " matches rightNum " 7" once
                    // both are trimmed.
                    button.onClick.AddListener(() =>
                    {
                        if (!isRight)
                        {
                            onButtonClick(button.name.Trim() == rightNum.Trim(), button.name.Trim());
                        }
                    });

                }
            }

        }
        else
        {
            endRoles();
        }
    }
    private void onButtonClick(bool isRight, string btnTrim = "")
    {
        // When nextScene is set, every click changes the scene, and correctness is neither checked
        // nor recorded.
        if (nextScene)
        {
            if (string.IsNullOrEmpty(nextSceneName))
            {
                ToolKit.nextSceneWithLevelComplete(true);
            }
            else
            {
                ToolKit.nextSceneName(nextSceneName);
            }
        }
        else
        {
            if (!isRight)
            {
                OnWrong(btnTrim);
            }
            else
            {

                OnRight();
            }
        }
    }
    private void OnWrong(string btnTrim)
    {
        Debug.Log("记错");
        // Records the trimmed expected answer with the clicked name; clicks on the error button
        // pass an empty string.
        LevelManager.Instance.GetWrong(rightNum.Trim(), btnTrim);
        if (_errorAudio != null)
        {
            _errorAudio.Play();
        }
    }
    private void OnRight()
    {
        Debug.Log("正确");
        isRight = true;
        // Stopping the error sound first keeps it from overlapping the right sound.
        if (_errorAudio != null)
        {
            _errorAudio.Stop();
        }
        if (_rightAudio != null)
        {
            _rightAudio.Play();
        }
        SetClickActive(false);
        director.Play();
        endRoles();
    }

    private void SetClickActive(bool isShow)
    {
        setActive(_click_nums, isShow);
        // The conditional avoids reading gameObject from a missing button, and setActive then
        // skips the null.
        setActive(_click_1 == null ? null : _click_1.gameObject, isShow);
        setActive(_click_2 == null ? null : _click_2.gameObject, isShow);
    }

    private void setActive(GameObject obj, bool isShow)
    {
        if (obj != null)
        {
            obj.SetActive(isShow);
        }
    }

    public override void OnBehaviourPause(Playable playable, FrameData info)
    {
    }

    private void startRoles()
    {
        for (int i = 0; i < _roles.Length; i++)
        {
            // Unity's object truth test skips role slots that resolved to nothing or were
            // destroyed.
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
                _roles[i].GetComponent<Animator>().runtimeAnimatorController = null;
            }
        }
    }
}
