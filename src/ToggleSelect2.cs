/*
 * Runs a two-step matching round: the player switches on toggles that share a number, then types
 * that number into a popup input using the menu's number keyboard. Each toggle child is grouped by
 * its ToggleItem number in dir_toggle, and the current picks are kept in two lists whose indices
 * line up. Reaching NeedSelectCount picks moves the pieces into the popup, and a correct entry
 * fades the popup, clears the picks and counts one round. The menu singleton owns the mask,
 * keyboard, finger and submit guide that each step switches on and off.
 */
using System.Collections.Generic;
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using UnityEngine.UI;

public class ToggleSelect2 : BasePart<ToggleSelect2>
{
	/// <summary>
	/// Used both as the number of picks that closes a round and as the number of completed rounds
	/// that ends the level.
	/// </summary>
	public int NeedSelectCount;
	public AudioClip audioPopupTip;
	public Sprite selected;
	public Sprite normal;
	public Sprite wrong;

	private Transform _Trans_ToggleGroup;
	private const string _str_Trans_ToggleGroup = "GameGroup/Group_1";
	private Transform _Trans_PopupWindow;
	private const string _str_Trans_PopupWindow = "PopupWindow";
	private Transform _Trans_PointTips;
	private const string _str_Trans_PointTips = "Image_bg/PointGroup/Image_select";
	private InputField _inputField;
	private const string _str_Trans_InputGroup = "PopupWindow/Image_bg/InputGroup/InputField";
	private Transform _Trans_PosGroup;
	private const string _str_Trans_PosGroup = "PopupWindow/Image_bg/PosGroup";

	/// <summary>
	/// Kept index-aligned with list_toggle: every add and remove touches both lists, so
	/// list_toggle[i] belongs to list_ToggleItem[i].
	/// </summary>
	private List<ToggleItem> list_ToggleItem = new List<ToggleItem>();
	private List<Toggle> list_toggle = new List<Toggle>();
	/// <summary>
	/// Maps a ToggleItem number to every toggle carrying it; the guide uses it to walk the finger
	/// over one group.
	/// </summary>
	private Dictionary<int, List<Toggle>> dir_toggle = new Dictionary<int, List<Toggle>>();

	/// <summary>
	/// Number of the round in progress; RestInfo resets it to -1 between rounds.
	/// </summary>
	private int _nowStateNumber;
	private int _nowCompleteCount;
	private bool isFirstPopupTip = true;
	private CanvasGroup _canvasGroup;
	private Image _errorImage;
	private Image _selectImage;
	private GameObject _lastObj;
	public UIBtnControl _uiBtnCtrl;
	private Transform transKeyBoard;

	protected override void Awake()
	{
		base.Awake();
		InitInfo();
		InitToggle();
	}

	protected override void Start()
	{
		// Cached here because NumberKeyBoaradGuide reads the key positions from this transform's
		// children.
		transKeyBoard = SingleFrameworkWithPrefab<UIMenuControl>.Instance.Trans_NumKeyboard;
		UIBtnShowState(false);
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		// Subscribed in OnEnable and removed in OnDisable so a disabled part stops answering
		// keyboard submits and help presses.
		SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_InputNumber += CheckInput;
		SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnGuideClick;
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_InputNumber -= CheckInput;
		SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnGuideClick;
	}

	protected override void Update()
	{
		// While the popup is open with text typed and the menu allows it, this asks the menu to
		// point at the submit button on every frame.
		if (_Trans_PopupWindow.gameObject.activeSelf && !string.IsNullOrEmpty(_inputField.text) && SingleFrameworkWithPrefab<UIMenuControl>.Instance.IsCanSubmitGuide)
		{
			SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
		}
	}

	private void InitInfo()
	{
		_Trans_ToggleGroup = transform.Find(_str_Trans_ToggleGroup);
		_Trans_PopupWindow = transform.Find(_str_Trans_PopupWindow);
		_Trans_PointTips = _Trans_PopupWindow.Find(_str_Trans_PointTips);
		_inputField = transform.Find(_str_Trans_InputGroup).GetComponent<InputField>();
		_Trans_PosGroup = transform.Find(_str_Trans_PosGroup);
		_canvasGroup = _Trans_PopupWindow.GetComponent<CanvasGroup>();
		_errorImage = _inputField.transform.Find("Image_error").GetComponent<Image>();
		_selectImage = _inputField.transform.Find("Image_select").GetComponent<Image>();
	}

	private void InitToggle()
	{
		for (int i = 0; i < _Trans_ToggleGroup.childCount; i++)
		{
			Toggle _toggle = _Trans_ToggleGroup.GetChild(i).GetComponent<Toggle>();
			ToggleItem _toggleItem = _toggle.GetComponent<ToggleItem>();
			if (dir_toggle.ContainsKey(_toggleItem.number))
			{
				dir_toggle[_toggleItem.number].Add(_toggle);
			}
			else
			{
				List<Toggle> toggles = new List<Toggle>();
				toggles.Add(_toggle);
				dir_toggle.Add(_toggleItem.number, toggles);
			}
			// The lambda captures this iteration's _toggle and _toggleItem, so each listener
			// reports its own pair.
			_toggle.onValueChanged.AddListener(isOn =>
			{
				if (!_toggle.isOn)
				{
					OnToggleClose(_toggleItem, _toggle);
				}
				else
				{
					OnToggleClick(_toggleItem, _toggle);
				}
			});
		}
		// The input field gets its click handler here, once, after all toggles are wired.
		EventTriggerListener.Get(_inputField.gameObject).onClick = OnInputClick;
	}

	private void OnToggleClose(ToggleItem toggleItem, Toggle toggle)
	{
		if (list_ToggleItem.Contains(toggleItem))
		{
			list_ToggleItem.Remove(toggleItem);
			list_toggle.Remove(toggle);
		}
	}

	private void OnToggleClick(ToggleItem toggleItem, Toggle toggle)
	{
		// The click sound plays even when the pick is already listed.
		Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1f, 1f);
		if (list_ToggleItem.Contains(toggleItem))
		{
			return;
		}
		list_ToggleItem.Add(toggleItem);
		list_toggle.Add(toggle);
		int count = list_ToggleItem.Count;
		// A pick must match the number of the pick before it. For example, picks numbered 4 then 5
		// send the 5 to ErrorOneTask, which drops it again.
		if (count - 1 > 0 && list_ToggleItem[count - 1].number != list_ToggleItem[count - 2].number)
		{
			ErrorOneTask(list_ToggleItem[count - 1], toggle);
		}
		// Checked after the mismatch removal, so only matching picks can fill the round.
		if (list_ToggleItem.Count == NeedSelectCount)
		{
			SuccessOneTask();
		}
	}

	private void ErrorOneTask(ToggleItem toggleItem, Toggle toggle)
	{
		toggleItem.ErrorTask();
		list_ToggleItem.Remove(toggleItem);
		list_toggle.Remove(toggle);
	}

	private void SuccessOneTask()
	{
		SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
		if (_uiBtnCtrl != null)
		{
			_uiBtnCtrl.audioTipsIndexOfGameTips = 1;
		}
		Singleton<LevelManager>.Instance.IsPlaying = false;
		// Every remaining pick shares one number, so the first one gives the answer.
		_nowStateNumber = list_ToggleItem[0].number;
		for (int i = 0; i < list_ToggleItem.Count; i++)
		{
			list_ToggleItem[i].transform.DOScale(Vector3.one * 1.15f, 0.75f);
		}
		// Passing true makes these delays ignore Unity's time scale.
		DOVirtual.DelayedCall(0.75f, () =>
		{
			for (int i = 0; i < list_ToggleItem.Count; i++)
			{
				list_toggle[i].interactable = false;
				list_ToggleItem[i].transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
				// Slot i of PosGroup receives pick i, so PosGroup needs at least NeedSelectCount
				// children.
				list_ToggleItem[i].transform.SetParent(_Trans_PosGroup.GetChild(i));
				list_ToggleItem[i].transform.localScale = Vector3.one;
				list_ToggleItem[i].transform.DOLocalMove(Vector3.zero, 0.5f, false);
			}
		}, true);
		// This 0.5s callback fires before the 0.75s one above, so the popup opens while the pieces
		// are still scaled up.
		DOVirtual.DelayedCall(0.5f, () =>
		{
			_Trans_PopupWindow.gameObject.SetActive(true);
			// Tip children are indexed from number 2: a round of number 3 shows child 1.
			_Trans_PointTips.transform.GetChild(_nowStateNumber - 2).gameObject.SetActive(true);
			OnInputClick(_inputField.gameObject);
			// The first popup also runs the guide and a voice clip; the mask stays on until the
			// clip's length has passed.
			if (isFirstPopupTip)
			{
				UIBtnShowState(true);
				OnGuideClick(SingleFrameworkWithPrefab<UIMenuControl>.Instance.Trans_GuideFinger, isFirstPopupTip);
				isFirstPopupTip = false;
				Singleton<GameManager>.Instance.PlayEffect(audioPopupTip, 1f, 1f);
				SingleFrameworkWithPrefab<UIMenuControl>.Instance.EnableKeKeSpeakAnim();
				DOVirtual.DelayedCall(audioPopupTip.length, () =>
				{
					SingleFrameworkWithPrefab<UIMenuControl>.Instance.DisableKeKeSpeakAnim();
					SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
				}, true);
			}
			else
			{
				SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
				UIBtnShowState(true);
			}
			Singleton<LevelManager>.Instance.IsPlaying = true;
		}, true);
	}

	private void CheckInput()
	{
		// Called by the keyboard submit callback. An empty field counts as a wrong answer.
		if (string.IsNullOrEmpty(_inputField.text) || int.Parse(_inputField.text) != _nowStateNumber)
		{
			OnErrorInput(_inputField, _nowStateNumber);
		}
		else
		{
			Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[1], 1f, 1f);
			SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
			UIBtnShowState(false);
			// The fade to 1 and then to 0 takes 2 seconds before CompleteOneTask runs.
			_canvasGroup.DOFade(1f, 0.7f).OnComplete(() =>
			{
				_canvasGroup.DOFade(0f, 1.3f).OnComplete(CompleteOneTask);
			});
		}
	}

	private void CompleteOneTask()
	{
		if (_uiBtnCtrl != null)
		{
			_uiBtnCtrl.audioTipsIndexOfGameTips = 0;
		}
		_nowCompleteCount++;
		// Must run before RestInfo, which sets _nowStateNumber to -1.
		_Trans_PointTips.transform.GetChild(_nowStateNumber - 2).gameObject.SetActive(false);
		RestInfo();
		_Trans_PopupWindow.gameObject.SetActive(false);
		SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
		if (_nowCompleteCount >= NeedSelectCount)
		{
			OnSendRight(true, true);
			Singleton<LevelManager>.Instance.GameOver(true, 0f);
		}
		else
		{
			OnSendRight(false, true);
		}
	}

	private void RestInfo()
	{
		_nowStateNumber = -1;
		// The picked toggles were moved under PosGroup, so hiding them takes them out of both the
		// popup and the board.
		for (int i = 0; i < list_toggle.Count; i++)
		{
			list_toggle[i].gameObject.SetActive(false);
		}
		list_toggle.Clear();
		list_ToggleItem.Clear();
		_canvasGroup.alpha = 1f;
		_inputField.text = string.Empty;
	}

	private void OnErrorInput(InputField inputTemp, int numRight)
	{
		Debug.Log("error...");
		// Records the expected number with the text the player entered.
		Singleton<LevelManager>.Instance.GetWrong("填写数字：" + numRight + " 错误", inputTemp.text);
		Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2], 1f, 1f);
		SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
		_errorImage.enabled = true;
		// Blinks the error image on, off and on at 0.2s steps, then clears the field and lifts the
		// mask at 0.6s.
		DOVirtual.DelayedCall(0.2f, () =>
		{
			_errorImage.enabled = false;
			DOVirtual.DelayedCall(0.2f, () =>
			{
				_errorImage.enabled = true;
				DOVirtual.DelayedCall(0.2f, () =>
				{
					_inputField.text = string.Empty;
					_errorImage.enabled = false;
					SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
				}, true);
			}, true);
		}, true);
	}

	private void OnInputClick(GameObject _currentObj)
	{
		Debug.Log("Click...");
		// A repeat click on the object already selected does nothing. With a previous object, the
		// select image is switched on and then straight off.
		if (_lastObj != _currentObj)
		{
			Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1f, 1f);
			_selectImage.enabled = true;
			if (_lastObj != null)
			{
				_selectImage.enabled = false;
			}
			_lastObj = _currentObj;
			SingleFrameworkWithPrefab<UIMenuControl>.Instance.CurrentInputObj = _currentObj;
			// Points the menu keyboard at this field and clears its pending digits.
			SingleFrameworkWithPrefab<UIMenuControl>.Instance.inputNumbers = null;
			Debug.Log("Select InpuField...");
		}
	}

	private void UIBtnShowState(bool isShow)
	{
		SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetKeyBoardState(isShow);
	}

	public void OnGuideClick(Transform finger, bool isFirst)
	{
		Debug.Log("guide...");
		// No guide once every round is done.
		if (_nowCompleteCount >= NeedSelectCount)
		{
			return;
		}
		if (!_Trans_PopupWindow.gameObject.activeSelf)
		{
			Debug.Log("tween guide...1111");
			if (_Trans_ToggleGroup.childCount != 0)
			{
				// Picked toggles leave the group when they move under PosGroup, so child 0 is a
				// toggle still on the board.
				int number = _Trans_ToggleGroup.GetChild(0).GetComponent<ToggleItem>().number;
				if (dir_toggle.ContainsKey(number))
				{
					Debug.Log("tween guide...");
					SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(true, null, true);
					SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, isFirst, false);
					Sequence sequence = DOTween.Sequence();
					List<Toggle> temp = dir_toggle[number];
					for (int i = 0; i < temp.Count; i++)
					{
						int index = i;
						sequence.Append(finger.DOMove(temp[index].transform.position, 0.8f, false));
						// On the first guide the first three toggles of that number are switched
						// on, which runs OnToggleClick as a real pick would.
						if (isFirst && index < 3)
						{
							sequence.AppendCallback(() =>
							{
								temp[index].isOn = true;
							});
						}
					}
					sequence.OnComplete(() =>
					{
						if (isFirst)
						{
							SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
						}
						SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
						SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(false, null, true);
					});
				}
			}
		}
		else if (string.IsNullOrEmpty(_inputField.text))
		{
			SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(true, null, true);
			SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, isFirst, false);
			// With the popup open and the field empty, the finger goes to the world origin and
			// then demonstrates typing.
			finger.DOMove(Vector3.zero, 1f, false).OnComplete(() =>
			{
				NumberKeyBoaradGuide(finger);
			});
		}
		else
		{
			// Once text is entered, the guide only points at submit.
			SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
		}
	}

	private void NumberKeyBoaradGuide(Transform transFinger)
	{
		// The int overload of Random.Range excludes its upper bound, so startIndex is 1 to 5. Four
		// keys are shown, so with 3 the finger taps children 3, 4, 5 and 6, and the keyboard needs
		// at least 9 children.
		int startIndex = Random.Range(1, 6);
		Sequence sequence = DOTween.Sequence();
		float duration = 0.75f;
		for (int i = startIndex; i < startIndex + 4; i++)
		{
			if (i == startIndex)
			{
				// The first move is longer because the finger travels from the origin, and later
				// hops are 0.2s.
				duration = 0.65f;
			}
			else
			{
				duration = 0.2f;
			}
			sequence.Append(transFinger.DOMove(transKeyBoard.GetChild(i).transform.position, duration, false));
			// Two yoyo loops scale each key to 1.2 and back, taking 0.16s per tap.
			sequence.Append(transKeyBoard.GetChild(i).transform.DOScale(Vector3.one * 1.2f, 0.08f).SetEase(Ease.InOutBack).SetLoops(2, LoopType.Yoyo));
		}
		sequence.OnComplete(() =>
		{
			Debug.Log("完成引导");
			SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
			SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(false, null, true);
		});
	}
}
