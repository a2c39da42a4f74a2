/*
 * Plays a one-shot link effect on Start. The line grows linearly from firstObj to secondObj over
 * lineTime. Then a trail object travels the same path over trailTime while the line fades from
 * white to green. When the color tween ends, the trail is hidden and put back at firstObj.
 */
using UnityEngine;
using DG.Tweening;

public class LineRendererAnim : MonoBehaviour
{
    public Transform firstObj, secondObj;

    public float lineTime, trailTime;

    private LineRenderer _lineRenderer;

    private TrailRenderer _trailRenderer;

    private Vector3 v3EndPosTemp;

    private void Awake()
    {
        _lineRenderer = transform.GetComponent<LineRenderer>();
        // Needs a TrailRenderer on child 0.
        _trailRenderer = transform.GetChild(0).GetComponent<TrailRenderer>();
        _trailRenderer.gameObject.SetActive(false);
        _lineRenderer.enabled = false;
        // Both endpoints start at firstObj, so the line has zero length and v3EndPosTemp tweens
        // outward from that point.
        _lineRenderer.SetPosition(0, firstObj.position);
        _lineRenderer.SetPosition(1, firstObj.position);
        v3EndPosTemp = _lineRenderer.GetPosition(0);

        _trailRenderer.transform.position = firstObj.position;
    }

    // Use this for initialization
    void Start()
    {
        FunctionOne();
    }

    void FunctionOne()
    {
       _lineRenderer.enabled = true;
        DOTween.To(() => v3EndPosTemp, r =>
        {
            v3EndPosTemp = r;
        }, secondObj.position, lineTime).SetEase(Ease.Linear).OnUpdate(() =>
       {
           // Only endpoint 1 moves, so the line stretches from the fixed start toward secondObj.
           _lineRenderer.SetPosition(1, v3EndPosTemp);
       }).OnComplete(() =>
       {
           _trailRenderer.gameObject.SetActive(true);
           DOTween.To(() => _trailRenderer.transform.position, r =>
           {
               _trailRenderer.transform.position = r;
           }, secondObj.position, trailTime).SetEase(Ease.Linear);
           // Uses trailTime, so the fade and the trail's travel finish together.
           _lineRenderer.DOColor(new Color2(new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255)), new Color2(new Color32(0, 255, 0, 255), new Color32(0, 255, 0, 255)), trailTime).SetEase(Ease.Linear).OnComplete(()=> {
               _trailRenderer.gameObject.SetActive(false);
               _trailRenderer.transform.position = firstObj.position;
           });
       });
    }
}
