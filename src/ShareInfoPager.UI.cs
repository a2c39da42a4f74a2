/*
 * Adds four unserialized GameObject fields, null until code assigns them.
 */
using UnityEngine;

public partial class ShareInfoPager
{
    private GameObject item;
    private GameObject content;
    private GameObject redBag;
    private GameObject effect;
}
