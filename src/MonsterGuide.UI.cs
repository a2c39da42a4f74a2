/*
 * Adds two Inspector-assigned GameObject references, step1 and step2.
 */
using UnityEngine;

public partial class MonsterGuide
{
    [SerializeField] private GameObject step1;
    [SerializeField] private GameObject step2;
}
