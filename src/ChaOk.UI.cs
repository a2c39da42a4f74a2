/*
 * Adds two GameObject references to ChaOk, both set in the Inspector.
 */
using UnityEngine;

public partial class ChaOk
{
    [SerializeField] private GameObject monster;
    [SerializeField] private GameObject keke;
}
