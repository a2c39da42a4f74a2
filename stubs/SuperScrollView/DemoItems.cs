// Stand-in for SuperScrollView's demo scripts the game uses: the number item and the spinning time picker.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SuperScrollView
{
    public class ListItem7 : MonoBehaviour
    {
        public Text mText;

        public int Value { get; set; }

        public void Init()
        {
        }
    }

    /// <summary>Two endless wheels (hours 0-23, minutes 0-59) that snap; OK reports the picked time.</summary>
    public class SpinTimePickerDemoScript : MonoBehaviour
    {
        public LoopListView2 mLoopListViewHour;
        public LoopListView2 mLoopListViewMinute;
        public Button mOkButton;
        public Button mBackButton;

        int hour;
        int minute;

        public event Action<int, int> OKBtnClicked;

        void Start()
        {
            mLoopListViewHour.InitListView(-1, (view, index) => MakeItem(view, index, 24));
            mLoopListViewMinute.InitListView(-1, (view, index) => MakeItem(view, index, 60));
            mLoopListViewHour.mOnSnapNearestChanged = (view, item) => hour = item.GetComponent<ListItem7>().Value;
            mLoopListViewMinute.mOnSnapNearestChanged = (view, item) => minute = item.GetComponent<ListItem7>().Value;
            mOkButton.onClick.AddListener(OnOKBtnClicked);
            mBackButton.onClick.AddListener(() => gameObject.SetActive(false));
        }

        LoopListViewItem2 MakeItem(LoopListView2 view, int index, int count)
        {
            LoopListViewItem2 item = view.NewListViewItem("ItemPrefab1");
            ListItem7 script = item.GetComponent<ListItem7>();
            if (!item.IsInitHandlerCalled)
            {
                item.IsInitHandlerCalled = true;
                script.Init();
            }
            int value = ((index % count) + count) % count;
            script.Value = value;
            script.mText.text = value.ToString("00");
            return item;
        }

        void OnOKBtnClicked()
        {
            gameObject.SetActive(false);
            if (OKBtnClicked != null)
            {
                OKBtnClicked(hour, minute);
            }
        }
    }
}
