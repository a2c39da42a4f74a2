using DG.Tweening;

using UnityEngine;

public class Moving_Point : MonoBehaviour
{
    public float timer = 0.5f;
    public Transform Target;

    // Start is called before the first frame update
    private void Start()
    {
        // Moves once from its current local position to Target's local position over timer
        // seconds.
        transform.DOLocalMove(Target.localPosition, timer);
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
