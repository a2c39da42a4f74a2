/*
 * Draws freehand strokes with the left mouse button. Update creates a line from linePrefab when
 * the button is held while drawing is allowed, and the DrawLines coroutine adds the mouse's world
 * point whenever it moves. On release, listPassNum holds the IsNum points the stroke passed. If
 * the last one is not a point where lifting is allowed, every passed point is cleared, all lines
 * are destroyed and the WriteNumberCtrl display is reset. isCanDrawLine gates drawing and is
 * turned off after every release or deletion; IsNum turns it back on when a stroke begins on an
 * allowed start point.
 */
using System.Collections;
using System.Collections.Generic;
using GameFramework;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure;
using GameFramework.GameObjects;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class DrawLine : SingleFramework<DrawLine>
{
    [Tooltip("Line renderer used for the line drawing.")]
    public LineRenderer linePrefab;

    [Tooltip("WriteNumberCtrl in this Scene.")]
    public WriteNumberCtrl writeNumber_Ctrl;

    private LineRenderer currentLine;
    /// <summary>
    /// Number of positions the current line should hold; it is reset to 1 for each new line and
    /// grows by one per added point.
    /// </summary>
    private int lineVertexIndex = 1;
        [HideInInspector]
    public bool isCanDrawLine = true;
    [HideInInspector]
    public List<IsNum> listPassNum = new List<IsNum>();

    protected override void Update()
    {
        if (currentLine == null)
        {
            if (Input.GetMouseButton(0) && isCanDrawLine)
            {
                // currentLine stays set until release, so holding the button creates only one line
                // per press.
                currentLine = Instantiate(linePrefab).GetComponent<LineRenderer>();
                // The count is read before the line is added, so names run Line0, Line1 and so on.
                currentLine.name = "Line" + linesDrawn.Count;
                currentLine.transform.parent = transform;
                currentLine.numCapVertices = 4;
                lineVertexIndex = 1;
                linesDrawn.Add(currentLine.gameObject);
                StartCoroutine(DrawLines());
            }
        }
        if (currentLine != null && Input.GetMouseButtonUp(0))
        {
            // Releasing ends the stroke and, through CheckIsMistake, turns drawing off.
            currentLine = null;
            CheckIsMistake();
        }
    }

    private IEnumerator DrawLines()
    {
        while (Input.GetMouseButton(0) && isCanDrawLine)
        {
            // The coroutine waits before sampling, so the first point arrives one frame after the
            // press. The loop ends when the button is released or drawing is turned off.
            yield return new WaitForEndOfFrame();
            if (currentLine != null)
            {
                Vector3 mousePos = Input.mousePosition;
                mousePos.z = 0;
                Vector3 point = Camera.main.ScreenToWorldPoint(mousePos);
                // z is forced to 0 so every vertex lies on the z = 0 plane.
                point.z = 0;
                // Points equal to the last vertex are skipped.
                if (point != currentLine.GetPosition(currentLine.positionCount - 1))
                {
                    lineVertexIndex++;
                    currentLine.positionCount = lineVertexIndex;

                    // On the first sampled point both index 0 and index 1 get that point. For
                    // example, a first sample at (3,1,0) gives two equal positions, and a next
                    // distinct sample at (4,1,0) raises positionCount to 3 and fills index 2.
                    if (lineVertexIndex == 2)
                    {
                        currentLine.SetPosition(0, point);
                        currentLine.gameObject.SetActive(true);    
                    }
                    currentLine.SetPosition(lineVertexIndex - 1, point);
                }
            }
        }
    }

    private void CheckIsMistake()
    {
        isCanDrawLine = false;
        int lastIndex = listPassNum.Count;
        // With an empty list nothing is reset and drawing simply stays off. Otherwise the stroke
        // counts as a mistake when its last passed point does not allow lifting the mouse.
        if (lastIndex != 0 && listPassNum[lastIndex - 1].IsPointerUp == false)
        {
            for (int i = 0; i < lastIndex; i++)
            {
                listPassNum[i].IsPass = false;
            }
            listPassNum.Clear();
            DeleteAllLine();
            // Shows the first section of the digit's points again.
            writeNumber_Ctrl.RestImageActive(0);
        }
    }

    public void DeleteAllLine()
    {
        // Only destroys the line objects and turns drawing off. listPassNum and the IsNum pass
        // flags are left as they are, which is why WriteSuccess can also call this.
        for (int i = 0; i < linesDrawn.Count; i++)
        {
            GameObject item = linesDrawn[i];
            Destroy(item);
        }
        linesDrawn.Clear();
        isCanDrawLine = false;
    }

    public void DeleteLineOnError()
    {
        DeleteAllLine();
        // Also clears every pass flag on the current digit and shows its first section again.
        writeNumber_Ctrl.RestNumberInfo();
    }
}
