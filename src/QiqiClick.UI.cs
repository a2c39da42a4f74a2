using UnityEngine;

public partial class QiqiClick
{
    // The object whose AudioSource plays the click sound.
    [SerializeField] private GameObject audio;
    [SerializeField] private GameObject flash2;
    [SerializeField] private GameObject flash3;
}
