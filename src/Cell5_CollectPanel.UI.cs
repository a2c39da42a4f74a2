/*
 * Adds a private, unserialized GameObject reference, so code must assign it.
 */
using UnityEngine;

public partial class Cell5_CollectPanel
{
    private GameObject PanelCollect;
}
