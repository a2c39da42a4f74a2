/*
 * Adds one GameObject reference to CardControl, set in the Inspector through SerializeField.
 */
using UnityEngine;

public partial class CardControl
{
    [SerializeField] private GameObject timeline;
}
