/*
 * Loops the attached Image's fillAmount from 0 to 1 over one second, restarting each loop, and
 * does nothing if no Image is present.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FillAni : MonoBehaviour {
    private Image img;
    void Start () {
        img = GetComponent<Image> ();
        if (img) 
        {
            img.fillAmount=0;
            img.fillAmount=0;
            DOTween.To(()=>img.fillAmount,x=>img.fillAmount=x,1,1).SetLoops(-1).OnComplete(()=>{});
        }
    }
}
