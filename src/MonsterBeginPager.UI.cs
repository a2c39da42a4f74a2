using UnityEngine;

public partial class MonsterBeginPager
{
    // The Spine animation object of the intro.
    [SerializeField] private GameObject ani;
}
