// Stand-in for the Book Page Curl asset's AutoFlip: each FlipRightPage turns one page over PageFlipTime seconds.
using System.Collections;
using UnityEngine;

public class AutoFlip : MonoBehaviour
{
    public float PageFlipTime = 1f;

    int page;
    bool flipping;

    /// <summary>Turns to the next page (ignored while a page is turning).</summary>
    public void FlipRightPage()
    {
        if (flipping || !isActiveAndEnabled)
        {
            return;
        }
        StartCoroutine(Flip());
    }

    IEnumerator Flip()
    {
        flipping = true;
        yield return new WaitForSeconds(PageFlipTime);
        page++;
        flipping = false;
    }
}
