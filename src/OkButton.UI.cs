using UnityEngine;

public partial class OkButton
{
    // g1 and g2 carry the CalculateItemScript of the two answers; g3 shows while the wrong sound plays.
    [SerializeField] private GameObject g1;
    [SerializeField] private GameObject g2;
    [SerializeField] private GameObject g3;
}
