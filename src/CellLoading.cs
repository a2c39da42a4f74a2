using UnityEngine;
using XLua;

/// <summary>
/// Spins a fixed 8 degrees clockwise per physics step, so speed follows the fixed timestep, not the
/// frame rate.
/// </summary>
[Hotfix]
public class CellLoading : MonoBehaviour
{
	private void Start()
	{
	}

	private void FixedUpdate()
	{
		base.transform.localEulerAngles += new Vector3(0f, 0f, -8f);
	}
}
