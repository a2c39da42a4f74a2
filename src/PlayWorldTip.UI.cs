/*
 * Adds one unserialized GameObject field named content, assigned by code.
 */
using UnityEngine;

public partial class PlayWorldTip
{
    private GameObject content;
}
