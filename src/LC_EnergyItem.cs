/*
 * Shows Global.totalScore in the Text on the second child; Init runs once, registers with
 * LC_GameHall, then draws the value.
 */
using UnityEngine;
using UnityEngine.UI;

public class LC_EnergyItem : LC_UpateItem 
{
	private Text txt_energy;


	public override void Init()
	{
        if (isInit)
        {
            return;
        }
        isInit = true;

        txt_energy = transform.GetChild(1).GetComponent<Text>();
		if(txt_energy == null)
		{
			Debug.LogError("LC_EnergyItem not find child !!! this parent : " + transform.parent);
			return;
		}
		SingleFrameworkWithPrefab <LC_GameHall>.Instance.AddUpdateUIList (this);
		UpdateItem ();
    }
	
	public override void UpdateItem()
    {
        // Init returns at once after its first run, so UpdateItem may safely be called first.
        Init();

        if (txt_energy != null)
        {
			txt_energy.text = Global.totalScore.ToString ();
		}
	}
}
