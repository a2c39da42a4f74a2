/*
 * Cycles through a list of images, showing one at a time, to play a looping frame animation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class gifloading : MonoBehaviour
{
    public List<Image> gifimgs;
    int imgindex = 0;
    void Update()
    {
        // Steps every second frame, so at 60 fps each image shows for about 33 ms.
        if (Time.frameCount % 2 == 0)
        {
            gifimgs[this.imgindex].gameObject.SetActive(false);
            this.imgindex++;
            if (this.imgindex >= gifimgs.Count)
            {
                this.imgindex = 0;
            }
            gifimgs[this.imgindex].gameObject.SetActive(true);
        }
    }

}
