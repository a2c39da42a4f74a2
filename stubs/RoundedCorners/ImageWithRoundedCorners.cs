// Stand-in for Unity-UI-Rounded-Corners (kirevdokimov): ImageWithRoundedCorners; the corners are a shader effect, nothing is drawn.
using UnityEngine;

public class ImageWithRoundedCorners : MonoBehaviour
{
    /// <summary>Re-applies the corner radius to the image's size (a shader effect in Unity; nothing to draw here).</summary>
    public void Refresh()
    {
    }
}
