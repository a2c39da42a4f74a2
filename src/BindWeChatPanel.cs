/*
 * Panel whose copy button puts a fixed id on the clipboard, shows a tip, then calls
 * NotificationTest.OpenWeChat; the close button destroys the panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BindWeChatPanel : SingleFrameworkWithPrefab<BindWeChatPanel> {
	public Button btn_copy;
	public Button btn_close;
    public override void Init () {
		btn_copy.onClick.AddListener (() => {
			UniClipboard.SetText("example_service_id");
			SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("复制成功\n正在跳转微信", 1.5f);
			// The 2 second delay is longer than the 1.5 seconds passed to the tip, and a tip is
			// shown again if the OpenWeChat callback reports false.
			DOVirtual.DelayedCall(2,()=>{
				NotificationTest.OpenWeChat(bo=>{
					if(!bo)
					SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信打开失败", 1.5f);
				});
			});
		});
		btn_close.onClick.AddListener (() => {
			GameObject.Destroy(gameObject);
		});
	}
}
