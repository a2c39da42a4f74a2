/*
 * Runs a four-step answer check driven by the private state field, which onOkClick moves from 0 up
 * to 3. Each correct entry sets isHit on the monster animator, swaps the ruler sprite and lowers
 * the slider through 0.75, 0.5, 0.25 and finally 0. Wrong entries go to onWrong, which flashes the
 * field and shows keke while kekeAudio plays. Update hides keke again when that clip ends.
 * onHintClick plays a pointer animation for the current step, or applies the step-3 changes
 * itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class ChaOk : MonoBehaviour {

	public Button bok;
	public Button bhint;
	public Button bback;
	public Button bsound;
    public Image	ruler;
    public Image img2;
    public Image point;
	public Sprite[] img;
    public InputField if1;
    public InputField if2;
    public InputField if3;
    public Canvas c;
    public Text t1;
    public Text t2;
    public Slider s;
    public float speed = 5;
    /// <summary>
    /// Step counter: in state 0 onOkClick checks if1, in 1 it checks if1 and if2, and in 2 it
    /// checks if3. In 3 it checks if3 for the last answer, and nothing sets it past 3.
    /// </summary>
    private int state;

    // Sound
    public AudioSource audio;
	public AudioSource kekeAudio;

	void Start () {
		bok.onClick.AddListener(onOkClick);
		bhint.onClick.AddListener(onHintClick);
		bback.onClick.AddListener(onBackClick);
		bsound.onClick.AddListener(onSoundClick);
	}

	void onSoundClick(){
		if(!audio.isPlaying)
			audio.Play();
	}

	void onBackClick(){
		SceneManager.LoadScene(0);
	}

	// Update is called once per frame
	void Update () {
		// isHit is set on every correct answer and cleared here once layer 0 reports MonsterHit,
		// so it works as a one-shot flag.
		AnimatorStateInfo m = monster.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
		if(m.IsName("MonsterHit"))
		{
			monster.GetComponent<Animator>().SetBool("isHit", false);
		}
		
		if(!kekeAudio.isPlaying){
			keke.gameObject.SetActive(false);
		}
	}

    void onOkClick()
    {
        if(0 == state )
        {
            if (if1.text == "5")
            {
                state = 1;
                monster.GetComponent<Animator>().SetBool("isHit", true);
                ruler.sprite = img[0];
                img2.sprite = img[3];
                if2.gameObject.SetActive(true);
                if1.text = String.Empty;
                s.value = 0.75f;
                Vector3 v3 = if1.transform.position;
                // if1 stays active and moves 8.5 right and 0.7 up, because state 1 reads it again
                // beside if2.
                if1.GetComponent<Transform>().position = new Vector3(v3.x + 8.5f, v3.y + 0.7f, v3.z);
                
            }
			else
            {
                onWrong(if1);
            }

        }else if(1 == state)
        {
            // Both fields are checked separately, so two wrong fields call onWrong twice; onWrong
            // does not restart a clip that is already playing.
            if (if1.text != "12")
            {
                onWrong(if1);
            }
            if (if2.text != "5")
            {
                onWrong(if2);
            }
            if (if1.text == "12" && if2.text =="5")
            {
                state = 2;
                monster.GetComponent<Animator>().SetBool("isHit", true);
                if2.gameObject.SetActive(false);
                if1.gameObject.SetActive(false);
                img2.gameObject.SetActive(false);
                ruler.sprite = img[1];
                s.value = 0.5f;
                c.gameObject.SetActive(true);
            }
        }else if(2 == state)
        {
            if (if3.text == "10")
            {
                state = 3;
                monster.GetComponent<Animator>().SetBool("isHit", true);
                t1.text = "18";
                t2.text = "6";
                if3.text = String.Empty;
                ruler.sprite = img[2];
                s.value = 0.25f;
            }
            else
            {
                onWrong(if3);
            }

        }else if(if3.text == "12")
        {
            // Only state 3 reaches this branch, and state is left unchanged, so later clicks run
            // this branch again.
            monster.GetComponent<Animator>().SetBool("isRun", true);
            s.gameObject.SetActive(false);
            s.value = 0f;
        }
        else
        {
            onWrong(if3);
        }
    }

    void onWrong(InputField i)
    {
        StartCoroutine(ToolKit.ColorChange(i));
        
		// Play the keke music.
		if(!kekeAudio.isPlaying){
			kekeAudio.Play();
		}
		keke.gameObject.SetActive(true);
    }

    private void onHintClick()
    {
        // if1 without if2 matches state 0, and if2 is active only in state 1; in states 2 and 3
        // both are hidden.
        if(if1.IsActive()  && !if2.IsActive())
        {
             point.GetComponent<Animator>().Play("point",0,0f);
        }
        else if(if2.IsActive())
        {
              point.GetComponent<Animator>().Play("point2", 0, 0f);
        }
        else if(t1.text == "13" && if3.text == "10")
        {
            // Makes the same changes as the state 2 branch of onOkClick, without the hit
            // animation; the t1 and if3 checks take the place of a state test.
            state = 3;
            t1.text = "18";
            t2.text = "6";
            if3.text = String.Empty;
            ruler.sprite = img[2];
            s.value = 0.25f;
        }

    }
	
}
