/*
 * Adds four unserialized GameObject fields that Unity leaves null until code assigns them.
 */
using UnityEngine;

public partial class MMSuanpan
{
    private GameObject panel;
    private GameObject rightBg;
    private GameObject wrongBg;
    private GameObject ImageMask;
}
