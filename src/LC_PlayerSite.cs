/*
 * Unity component whose Start and Update hooks both do nothing.
 */
using UnityEngine;

public class LC_PlayerSite : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
