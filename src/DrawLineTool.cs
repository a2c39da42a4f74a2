/*
 * Draws a two-point line with a LineRenderer by tweening its end from a start point to a target at
 * constant speed, with an optional colour and completion callback.
 */
using DG.Tweening;
using System;
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class DrawLineTool : MonoBehaviour
{
	private void Awake()
	{
		this._lineRenderer = base.transform.GetComponent<LineRenderer>();
	}

	public void SetLineColor(Color startColor, Color? endColor = null)
	{
		this._lineRenderer.startColor = startColor;
		if (endColor == null)
		{
			this._lineRenderer.endColor = startColor;
		}
		else
		{
			this._lineRenderer.endColor = endColor.Value;
		}
	}

	/// <summary>
	/// Both points start at startPos so the line grows from zero length. The tween moves the
	/// captured startPos, which is copied to point 1 on each update. The renderer must have at
	/// least two positions.
	/// </summary>
	public void Draw(Vector3 startPos, Vector3 endPos, float drawTime, Action DrawComplete = null)
	{
		this._lineRenderer.SetPosition(0, startPos);
		this._lineRenderer.SetPosition(1, startPos);
		DOTween.To(() => startPos, delegate(Vector3 r)
		{
			startPos = r;
		}, endPos, drawTime).SetEase(Ease.Linear).OnUpdate(delegate()
		{
			this._lineRenderer.SetPosition(1, startPos);
		}).OnComplete(delegate()
		{
			if (DrawComplete != null)
			{
				DrawComplete();
			}
		});
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	private LineRenderer _lineRenderer;
}
