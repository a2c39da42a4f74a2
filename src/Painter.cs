/*
 * Draws a black line that follows the mouse while the left button is held, adding one vertex per
 * frame at the cursor.
 */
using UnityEngine;

public class Painter : MonoBehaviour {
    LineRenderer lineRenderer;
    Vector3 position;
    int index = 0;
    int LengthOfLineRenderer = 0;
    bool isDraw;
	
	// Use this for initialization
	void Start () {
        lineRenderer = gameObject.AddComponent<LineRenderer>();
        lineRenderer.SetColors(Color.black, Color.black);
        lineRenderer.startWidth = 1f;
        lineRenderer.endWidth = 1f;
	}
	
	// Update is called once per frame
	void Update () {
        lineRenderer = GetComponent<LineRenderer>();
        if (Input.GetMouseButtonDown(0))
        {
            isDraw = true;

        }
        if (Input.GetMouseButtonUp(0))
        {
            isDraw = false;
            index = 0;
            LengthOfLineRenderer = 0;
        }
        if (isDraw == true)
        {
            // A depth of 1 puts the point one unit in front of the main camera.
            position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1f));

            LengthOfLineRenderer++;
            lineRenderer.SetVertexCount(LengthOfLineRenderer);
        }

        // index trails LengthOfLineRenderer by one, so each pass writes only the newest vertex.
        // Releasing the button resets both to 0, so the next stroke starts again at vertex 0.
        while (index < LengthOfLineRenderer)
        {
            lineRenderer.SetPosition(index, position);
            index++;
        }
	}
}
