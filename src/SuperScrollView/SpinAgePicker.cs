/*
 * Drives a spinning age picker built on a looping list view. The item callback maps any list
 * index, negative ones included, onto ages 3 to 12. The snap callbacks record the centered item's
 * value and restyle the shown items. The OK button hides the picker and passes the recorded age to
 * OKBtnClicked subscribers. Start wires the item callback, both snap handlers and both button
 * listeners.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Events;

namespace SuperScrollView
{
    public class SpinAgePicker : MonoBehaviour
    {
        public LoopListView2 mLoopListViewAge;
        public Button mOkButton;
        public Button mBackButton;
        /// <summary>
        /// Stays 1 until the first snap callback copies an item's Value into it, and the OK button
        /// reports whatever it holds at that moment.
        /// </summary>
        int mCurSelectedAge = 1;
        public event Action<int> OKBtnClicked = null;

        public int CurSelectedAge
        {
            get
            {
                return mCurSelectedAge;
            }
        }
        void Awake()
        {
        }
        // Use this for initialization
        void Start()
        {
            mLoopListViewAge.InitListView(-1, OnGetItemByIndexForAge);

            mLoopListViewAge.mOnSnapNearestChanged = OnAgeSnapTargetChanged;
            mLoopListViewAge.mOnSnapItemFinished = OnAgeSnapTargetFinished;
            mOkButton.onClick.AddListener(OnOKBtnClicked);
            mBackButton.onClick.AddListener(OnBackBtnClicked);
        }

        void OnOKBtnClicked()
        { 
            // Hides the picker first, then raises the event only if it has at least one
            // subscriber.
            gameObject.SetActive(false);
            if (OKBtnClicked != null)
            {
                OKBtnClicked(mCurSelectedAge);
            }
        }
        void OnBackBtnClicked()
        {
            gameObject.SetActive(false);
        }
        LoopListViewItem2 OnGetItemByIndexForAge(LoopListView2 listView, int index)
        {
            LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab1");
            ListItem7 itemScript = item.GetComponent<ListItem7>();

            // List items are reused, so Init runs only the first time each item is handed out,
            // guarded by IsInitHandlerCalled.
            if (item.IsInitHandlerCalled == false)
            {
                item.IsInitHandlerCalled = true;
                itemScript.Init();
            }

            int startAge = 3;
            int totalCount = 10;

            // Wraps the index into 0..9 and adds startAge, giving ages 3..12. C# % keeps the sign
            // of the left operand, so negative indices use their own formula: index -1 gives 10 +
            // 0 - 1 = 9, which is age 12, and index -10 gives 10 - 9 - 1 = 0, which is age 3.
            int itemDataIndex = 0;
            if (index >= 0)
            {
                itemDataIndex = index % totalCount;
            }
            else
            {
                itemDataIndex = totalCount + (index + 1) % totalCount - 1;
            }
            itemDataIndex += startAge;
            itemScript.Value = itemDataIndex;
            itemScript.mText.text = itemDataIndex.ToString();

            return item;
        }


        void OnAgeSnapTargetChanged(LoopListView2 listView, LoopListViewItem2 item)
        {
            int index = listView.GetIndexInShownItemList(item);

            // A negative index means the item is not among the shown items, so the selection and
            // styles are left unchanged.
            if (index < 0)
            {
                return;
            }

            ListItem7 itemScript = item.GetComponent<ListItem7>();

            mCurSelectedAge = itemScript.Value;

            OnListViewSnapTargetChanged(listView, index);
        }

        void OnAgeSnapTargetFinished(LoopListView2 listView, LoopListViewItem2 item)
        {
            ListItem7 itemScript = item.GetComponent<ListItem7>();
            // Records the age again when the snap settles, so the final value comes from the item
            // actually snapped to.
            mCurSelectedAge = itemScript.Value;
        }


        void OnListViewSnapTargetChanged(LoopListView2 listView, int targetIndex)
        {
            // Highlights only the snapped item (dark, size 45, normal) and dims every other shown
            // item (light grey, size 30, italic). Every shown item is restyled on each call, so an
            // item highlighted earlier loses its style.
            int count = listView.ShownItemCount;
            for (int i = 0; i < count; ++i)
            {
                LoopListViewItem2 item = listView.GetShownItemByIndex(i);
                ListItem7 itemScript = item.GetComponent<ListItem7>();

                if (i == targetIndex)
                {
                    itemScript.mText.color = new Color32(66, 66, 66, 245);
                    itemScript.mText.fontSize = 45;
                    itemScript.mText.fontStyle = FontStyle.Normal;
                }
                else
                {
                    itemScript.mText.color = new Color32(193, 193, 193, 240);
                    itemScript.mText.fontSize = 30;
                    itemScript.mText.fontStyle = FontStyle.Italic;
                }
            }
        }
    }
}
