/*
 * Cycles a loading label through one, two and three trailing dots once per second, and destroys
 * its own game object when disabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LoadingScene : SingleFrameworkWithPrefab<LoadingScene>
{
	public Text LoadingText;

	private int f_count;

	private void Start()
	{
		InvokeRepeating("RepeatText", 0f, 1f);
	}

	private void RepeatText()
	{
		// The count modulo 3 picks the dot count, e.g. count 4 gives one dot.
		if (f_count % 3 == 0)
		{
			LoadingText.text = "加载中.";
		}
		if (f_count % 3 == 1)
		{
			LoadingText.text = "加载中..";
		}
		if (f_count % 3 == 2)
		{
			LoadingText.text = "加载中...";
		}
		f_count++;
	}

	private void OnDisable()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
