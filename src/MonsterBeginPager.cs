/*
 * Plays a timed intro before opening the monster pager, skipping it when the player stays in the
 * monster house and offering an early close after the first visit.
 */
using DG.Tweening;
using GameFramework.Preferences;
using UnityEngine;
using UnityEngine.UI;

public partial class MonsterBeginPager : MonoBehaviour
{
    private void Start()
    {
        if (Global.setting.isStayMonsterHouse)
        {
            BasePager<MonsterPager>.Instance.Show();

            gameObject.SetActive(false);
            return;
        }

        // The 11-second handoff is kept so the close button can kill it; otherwise the pager would
        // be shown twice.
        var seq = DOVirtual.DelayedCall(11, () =>
        {
            BasePager<MonsterPager>.Instance.Show();

            gameObject.SetActive(false);
        });

        DOVirtual.DelayedCall(8, () =>
        {
            if (transform != null)
            {
                transform.Find("starts").gameObject.SetActive(false);
                ToolKit.ChangeSpineAnim(this.ani, "idle", "idle");
            }
        });


        // An empty stored string marks the first visit, which has no close button.
        if (string.IsNullOrEmpty(PreferencesFactory.GetString("MonsterBeginPager")))
            PreferencesFactory.SetString("MonsterBeginPager", "true");
        else
        {
            transform.Find("Close").gameObject.SetActive(true);
            transform.Find("Close").gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                seq.Kill();

                gameObject.SetActive(false);

                BasePager<MonsterPager>.Instance.Show();
            });
        }
    }
}
