/*
 * Weekly log screen. InitLeft writes three counts with a "个" suffix. InitData keeps the JSON array
 * and starts LoopListView with its length and OnGetItemByIndex as the item source. The list then
 * asks for rows by index, and each row is built from "ItemPrefab1" and filled by WeekLogItem.
 */
using LitJson;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;

public class WeekLog : MonoBehaviour {
	public LoopListView2 LoopListView;
	public Text Txt_l1_count;
	public Text Txt_l2_count;
	public Text Txt_l3_count;
	public Text Txt_total_enegar;
	public int TotalItemCount;
	[HideInInspector]
	public JsonData Data;


	public void InitLeft(int l1Count,int l2Count,int l3Count){
		this.Txt_l1_count.text = string.Concat(l1Count.ToString(),"个");
		this.Txt_l2_count.text = string.Concat(l2Count.ToString(),"个");
		this.Txt_l3_count.text = string.Concat(l3Count.ToString(),"个");
	}
	public void InitData(JsonData data,string totalEnegy){
		Data = data;
		// InitData must run before the list requests rows, since OnGetItemByIndex reads Data and
		// TotalItemCount.
		TotalItemCount = Data.Count;
		this.Txt_total_enegar.text = totalEnegy;
		//init LoopListView2
		LoopListView.InitListView (TotalItemCount, OnGetItemByIndex, null);
	}

	LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
	{
		// Indices outside 0..TotalItemCount-1 return null so the list shows no row there.
		if (index < 0 || index >= TotalItemCount)
		{
			return null;
		}

		var d = Data [index];
		if (d == null)
		{
			return null;
		}
		LoopListViewItem2 item = listView.NewListViewItem ("ItemPrefab1");
		WeekLogItem itemScript = item.GetComponent<WeekLogItem>();
		//Init is called just before the listitem is used the first time
		if (item.IsInitHandlerCalled == false)
		{
			// Set before Init so a reused item is not initialised twice.
			item.IsInitHandlerCalled = true;
			itemScript.Init (d);
		}
		// Runs on every request, since recycled items must show the data for the new index.
		itemScript.SetItemData (d);

		return item;
	}
}
