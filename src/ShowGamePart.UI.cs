/*
 * Adds an Inspector-filled GameObject array whose length and entries come from the scene.
 */
using UnityEngine;

public partial class ShowGamePart
{
    [SerializeField] private GameObject[] objPartPanel;
}
