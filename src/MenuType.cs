/*
 * Serializable set of flags choosing which menu parts to show.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuType
{
    public bool isShowKit = true;

    public bool isShowAnswer = false;

    public bool isShowSubmit = false;

    public bool isShowKeyborad = true;
}
