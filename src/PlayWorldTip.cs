/*
 * Plays a narration clip for the world item the player settles on in a horizontal scroll list.
 * Start caches the scroll, its Content child and an AudioSource, then opens the gate after 0.2 s.
 * Update waits until scrolling has stayed stopped for 0.5 s after a movement, picks a child near
 * the content offset and loads its numbered clip. It then blocks further playback until the clip
 * length plus half a second has elapsed.
 */
using UnityEngine;
using GameFramework.GameObjects;
using UnityEngine.UI;
using DG.Tweening;

public partial class PlayWorldTip : MonoBehaviour {

	ScrollRect scroll;
	int itemCount;
	AudioSource audioSource;
	ScrollViewDrag tmpScrollViewDrag;
	bool isBegin; //是否开启

	/// <summary>
	/// Starts true, so nothing plays until the list has moved at least once after the start delay.
	/// </summary>
	bool isMoveEnd = true; //移动结束

	bool isPlayEnd = true; //播放结束
	float timer;

	#region [[ HOTFIX_DELETE ] Methods End]
	private void Start () {

		scroll = GetComponent<ScrollRect> ();
		content = GameObjectHelper.GetChildNamedGameObject (scroll.gameObject,"Content");
		itemCount = content.transform.childCount;
		audioSource = GetComponent<AudioSource> ();
		DOVirtual.DelayedCall (0.2f,()=>{
			isBegin = true;
		});
	}
	
	private float lastx = -100000;

	private void Update(){
		lastx = scroll.velocity.x;
		// All four gates must hold: no horizontal velocity, a move since the last play, no clip in
		// progress, and the 0.2 s start delay passed.
		if(scroll.velocity.x ==0 && isMoveEnd == false && isPlayEnd && isBegin){
			timer+=Time.deltaTime;
			if(timer>=0.5f){
				timer = 0;
				for (int i = 0; i < content.transform.childCount; i++) {
					// Copied so the load callback sees this iteration's index rather than the loop
					// variable shared by every iteration.
					int index = i;
					// A child counts as current when the absolute content x lies within 600 units
					// of that child's local x.
					float distance =Mathf.Abs( content.transform.localPosition.x) - content.transform.GetChild(i).localPosition.x;
					if(distance>-600 && distance < 600){ 
						isMoveEnd = true;
						isPlayEnd = false;
						if(!isPlayEnd){
							// A clip named lockTip on the local source suppresses narration and
							// reopens the gate at once.
							if(audioSource.clip!=null && audioSource.clip.name=="lockTip"){
								isPlayEnd = true;
                            }
                            else
                            {
                                // Clip files are numbered from 1, so child 0 loads 1.mp3 and child
                                // 2 loads 3.mp3.
                                SingleFramework<ABManager>.Instance.LoadAudioClip("Audio/WorldTitleTip/" + (index + 1) + ".mp3", (AudioClip e) => {
                                    if (e != null)
                                    {
                                        if (audioSource != null)
                                        {
                                            AudioClip a = e;
                                            StopAudio();
                                            SingleFramework<AudioManager>.Instance.PlayAudio(a, AudioUIType.basics);
                                            // The gate stays closed for the clip length plus 0.5
                                            // s, so a 3 s clip blocks the next pick for 3.5 s.
                                            DOVirtual.DelayedCall(a.length + 0.5f, () =>
                                            {
                                                isPlayEnd = true;
                                            });
                                        }
                                    }
                                    else
                                    {
                                        isPlayEnd = true;
                                    }
                                });
                            }
						}
					}
				}
			}
		}
		// Any sideways motion re-arms selection once the start delay has passed.
		if(scroll.velocity.x != 0 && isBegin){ 
			isMoveEnd = false;
		}
	}
	
	//关闭时停止语音
	void OnDestroy(){
		SingleFramework<AudioManager>.Instance.StopUIAudio ();
	}


	void StopAudio(){
		if (audioSource != null && audioSource.clip != null) {
			audioSource.Stop ();
		}
	}
	#endregion

}
