/*
 * Fills one weekly log row with its number, time range and three reward tiers L1 to L3. GetLevel
 * turns the row's counters into 0 to 3. Level 1 lights all tiers, 2 lights L2 and L3, 3 lights
 * only L3, and 0 lights none. Lit tiers get alpha 1, others 0.5. "new_version" equal to "1" picks
 * the energy display over the gold one.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public partial class WeekLogItem : MonoBehaviour {
	public CanvasGroup L1;
	public CanvasGroup L2;
	public CanvasGroup L3;

	public Text Txt_l1_enegy;
	public Text Txt_l2_enegy;
	public Text Txt_l3_enegy;
	public Text Txt_l1_gold;

	public Text Txt_time;
	public Text Txt_index;

	public void Init(JsonData data){
		SetItemData (data);
	}

	public void SetItemData(JsonData data){

		this.Txt_index.text = data ["numbers"].ToString();
		this.Txt_time.text = data ["start_times"].ToString()+"-"+data ["end_times"].ToString();

		// Compares the field's text with "1", so a value of 1 in any form that prints as "1"
		// counts.
		bool v290 = data ["new_version"].ToString() == "1";

		int level = GetLevel (data);
		if (level == 1) {
			InitL1 (true,v290);
			InitL2 (true,v290);
			InitL3 (true,v290);
		} else if(level == 2) {
			InitL1 (false,v290);
			InitL2 (true,v290);
			InitL3 (true,v290);
		} else if(level == 3) {
			InitL1 (false,v290);
			InitL2 (false,v290);
			InitL3 (true,v290);
		} else if(level == 0) {
			InitL1 (false,v290);
			InitL2 (false,v290);
			InitL3 (false,v290);
		}
	}
	/// <summary>
	/// Lit with the new version shows the energy object and hides gold, lit otherwise does the
	/// reverse, and unlit hides both.
	/// </summary>
	private void InitL1(bool isActive,bool v290){
		if (isActive) {
			L1.alpha = 1;
			if (v290) {
				L1_gold.SetActive (false);
				L1_enegy.SetActive (true);
			} else {
				L1_gold.SetActive (true);
				L1_enegy.SetActive (false);
			}

		} else {
			L1.alpha = 0.5f;
			L1_gold.SetActive (false);
			L1_enegy.SetActive (false);

		}
	}
	private void InitL2(bool isActive,bool v290){
		if (isActive) {
			L2.alpha = 1;
			if (v290)
				L2_enegy.SetActive (true);
			else
				L2_enegy.SetActive (false);

		} else {
			L2.alpha = 0.5f;
			L2_enegy.SetActive (false);

		}
	}
	private void InitL3(bool isActive,bool v290){
		if (isActive) {
			L3.alpha = 1;
			if (v290) {
				// The L3 amount text depends on the version flag: 10 for new, 20 otherwise.
				Txt_l3_enegy.text = "10";
			} else {
				Txt_l3_enegy.text = "20";
			}
			L3_enegy.SetActive(true);
		} else {
			L3.alpha = 0.5f;
			L3_enegy.SetActive (false);
		}
	}

	private int GetLevel(JsonData data){
		int student_learn = 0;
		int parent_exercise = 0;
		int parent_read = 0;
		int is_receive_energy = 0;
		int is_receive_msb = 0;
		// int.TryParse sets the out value to 0 when the text is not a number, so a bad field
		// counts as 0.
		int.TryParse (data ["student_learn"].ToString(),out student_learn);
		int.TryParse (data ["parent_exercise"].ToString(),out parent_exercise);
		int.TryParse (data ["parent_read"].ToString(),out parent_read);
		int.TryParse (data ["is_receive_energy"].ToString(),out is_receive_energy);
		int.TryParse (data ["is_receive_msb"].ToString(),out is_receive_msb);
		// Example: student_learn 3, parent_exercise 1, parent_read 0 and no receive flags gives 2;
		// student_learn 1 with both receive flags 1 gives 1; student_learn 2 alone gives 3.
		if ( (student_learn >= 3 && parent_exercise >= 1 && parent_read >= 1) || (is_receive_energy >= 1 && is_receive_msb >= 1)) {
			return 1;
		} else if (student_learn >= 3) {
			return 2;
		} else if (student_learn == 2) {
			return 3;
		}
		return 0;
	}
}
