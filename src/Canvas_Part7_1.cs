/*
 * Runs one game part: it fades in step labels and two input fields in turn, then routes
 * InputNumbers events and the help menu callback. Completing every input reports success and ends
 * the level. A wrong input plays an effect clip and calls UiMaskImageState with true, then with
 * false once the clip's length has passed. Subscriptions made in Start are removed in OnDestroy.
 */
using DG.Tweening;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using UnityEngine.UI;

public class Canvas_Part7_1 : BasePart<Canvas_Part7_1>
{
    InputNumbers _inputNumbers;
    
    const string _str_fillingWithNumber = "NumPanel";
    
    Transform _inputGroup;
    
    const string _str_inputGroup = "NumPanel/InputNumber/Cell5/InputFieldGroup";
    
    Transform _trans_GameStep;
    
    const string _str_trans_GameStep = "ImageBG_Pad/GameStep";

    protected override void Awake()
    {
        base.Awake();
        
        _inputNumbers = transform.Find(_str_fillingWithNumber).GetComponent<InputNumbers>();
        _trans_GameStep = transform.Find(_str_trans_GameStep);
        _inputGroup = transform.Find(_str_inputGroup);
    }

    protected override void Start()
    {
        base.Start();

        UIMenuControl.Instance.CallBack_Help += PlayerGuide;
        _inputNumbers.CallBack_CompleteAllInput += CompleteAllInput;
        _inputNumbers.CallBack_OnWrongInput += WrongInput;
        
        GameStep();
    }

    void GameStep()
    {
        // After a one-second delay that ignores time scale, each label's fade completion starts
        // the next ones, in the order step 0, then field 0 with step 1, then field 1 with step 2;
        // each child needs a CanvasGroup.
        DOVirtual.DelayedCall(1f, () =>
        {
            _trans_GameStep.GetChild(0).GetComponent<CanvasGroup>().DOFade(1f, 1.5f).OnComplete(() =>
                {
                    _inputGroup.GetChild(0).GetComponent<CanvasGroup>().DOFade(1f, 1.5f);
                    _trans_GameStep.GetChild(1).GetComponent<CanvasGroup>().DOFade(1f, 1.5f).OnComplete(() =>
                    {
                        _inputGroup.GetChild(1).GetComponent<CanvasGroup>().DOFade(1f, 1.5f);
                        _trans_GameStep.GetChild(2).GetComponent<CanvasGroup>().DOFade(1f, 1f);
                    });
                });
        }, true);
    }

    private void OnDestroy()
    {
        UIMenuControl.Instance.CallBack_Help -= PlayerGuide;
        _inputNumbers.CallBack_CompleteAllInput -= CompleteAllInput;
        _inputNumbers.CallBack_OnWrongInput -= WrongInput;
    }

    void CompleteAllInput()
    {
        OnSendRight(true, true);
        
        LevelManager.Instance.GameOver(true, 0f);//游戏结束
    }

    void WrongInput(int index)
    {
        UIMenuControl.Instance.UiMaskImageState(true, false, false);
        
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[2], 1f, 1f);
        
        // The delay is the clip's length in seconds.
        DOVirtual.DelayedCall(ListAudioControl.Instance.list_GameItemAudio[2].length, () =>
        {
            UIMenuControl.Instance.UiMaskImageState(false, false, false);
        });
    }
    
    void PlayerGuide(Transform _trans, bool _isFirst)
    {
        // The first help request is ignored; later ones go to InputNumbers.
        if (_isFirst)
            return;
        _inputNumbers.OnHintClick(_trans, _isFirst);
    }
}
