/*
 * Moves the panel Tran_P up while the on-screen keyboard is tall enough to cover the input.
 * OnPointerClick starts polling CheckKeyboard every half second. OnEndEidt tweens the panel back
 * and stops the polling, and OnDisable snaps it back to the position saved in Start. Without
 * Tran_P the component disables itself in Start, and on a pad the threshold is raised by 180.
 */
using UnityEngine;

using UnityEngine.UI;


using Spine.Unity;

using DG.Tweening;



public class InputManger : MonoBehaviour {



    public SkeletonGraphic SpineAni;

    Tween tweenAni ;

    public Text Placeholder;

    public RectTransform Tran_P;

    public float inuputHight = 600; //键盘高度大于这个值 移动输入框

    Vector2 StartPos;



    float lasthight = 0f;



    AudioClip audioClip;

    bool canPlay = false;



    void Awake(){

        // Looks up the child named Placeholder, replacing any value set in the inspector.
        Placeholder = transform.Find("Placeholder").gameObject.GetComponent<Text>();

    }

    void Start () {

        if (Tran_P != null)

        {

            StartPos = Tran_P.anchoredPosition;

        }

        else

        {

            enabled = false;

        }

        if (Global.isPad)

            inuputHight += 180;

    }

    





    public void OnPointerClick()

    {

        // Cancelling first keeps repeated clicks from stacking pollers, and resetting lasthight
        // lets the new keyboard's height trigger a move again.
        CancelInvoke("CheckKeyboard");

        lasthight = 0f;

        InvokeRepeating("CheckKeyboard",0.5f,0.5f);

        canPlay = false;

        if (audioClip != null)

        {

            SingleFramework<AudioManager>.Instance.StopUIAudio();

        }

        // canPlay stays false for 1.5 seconds after each click.
        DOVirtual.DelayedCall(1.5f, () =>{

            canPlay = true;

            

        });

    }



    void CheckKeyboard(){

        // Height is capped at 900, heights under 700 are scaled by 1.2, and only a reading larger
        // than the previous one acts. Example: 650 becomes 780, which with the default threshold
        // of 600 tweens the panel 180 up from its start.
        float hight = ToolKit.GetKeyboardHight();

        if (hight > 900) hight = 900;

        if (hight < 700) hight *= 1.2f;

        if (hight > lasthight)

        {

            lasthight = hight;

            if (hight > inuputHight)

            {

                Tran_P.DOAnchorPosY(StartPos.y + hight - inuputHight, 0.5f);

            }

        }

    }



    public void OnEndEidt()

    {

        Tran_P.DOAnchorPosY(StartPos.y, 0.5f);

        canPlay = false;

        CancelInvoke("CheckKeyboard");

    }

    void OnDisable(){

        if (Tran_P != null)

        {

             Tran_P.anchoredPosition=StartPos;

        }

    }



    void OnPrepareKeyboard(){



        Debug.LogFormat ("Keyboad will show");



    }



    void OnShowKeyboard(bool isShow, int height){



        Debug.LogFormat ("Keyboad action, show = {0}, height = {1}", isShow, height);



    }





}
