/*
 * Turns book pages in step with narration audio. The AudioSource starts playing whenever the
 * object is enabled. Each frame adds elapsed time and flips one right page once the running total
 * reaches the next entry of list_FlipTime. When the audio stops, a one-time completion step hides
 * hideObj and plays the PlayableDirector on timeLine and, if set, on FtimeLine.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class FlipBookTime : MonoBehaviour {

    private AudioSource _audioBook;
    private AutoFlip _autoFlip;

    public List<float> list_FlipTime;

    private float timer;

    private int timeIndex;

    private bool _isComplete;

    void Awake()
    {
        _audioBook = transform.GetComponent<AudioSource>();
        _autoFlip = transform.GetComponent<AutoFlip>();
    }

    void OnEnable()
    {
        _audioBook.Play();
    }

    // Update is called once per frame
    void Update()
    {
        // _isComplete makes the completion step run once; the return skips flipping for that frame
        // only.
        if (!_audioBook.isPlaying && !_isComplete)
        {
            AudioPlayComplete();
            return;
        }

        timer += Time.deltaTime;
        if (timeIndex < list_FlipTime.Count)
        {
            // At most one page flips per frame, and entries are checked in order, so they must
            // ascend: with times 1.0 and 1.1 both passed by 1.2 in one frame, the second page
            // flips on the next frame.
            if (timer >= list_FlipTime[timeIndex])
            {
                timeIndex++;
                _autoFlip.FlipRightPage();
            }
        }
    }

    private void AudioPlayComplete()
    {
        _isComplete = true;
        TimeLineCtrl();
    }

    private void TimeLineCtrl()
    {
        Debug.Log("xxx000");
        if(hideObj != null)
        {
            hideObj.SetActive(false);
        }
        
        if (timeLine != null)
        {
            if (hideObj != null)
            {
                hideObj.SetActive(false);
            }
            
            UnityEngine.Playables.PlayableDirector timeLinePS = timeLine.GetComponent<UnityEngine.Playables.PlayableDirector>();
            timeLinePS.Play();

            // FtimeLine is only played when timeLine is also set.
            if (FtimeLine != null)
            {
                UnityEngine.Playables.PlayableDirector FtimeLinePS = FtimeLine.GetComponent<UnityEngine.Playables.PlayableDirector>();
                FtimeLinePS.Play();
            }
        }
    }
}
