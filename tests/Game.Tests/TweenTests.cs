using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The game's animations and delayed calls, run on the frame clock.</summary>
    public class TweenTests : EngineTest
    {
        // --- a panel's show and hide animations end in their final state ---

        [Fact]
        public void PkTipPopsInAndOnlyThenShowsItsCloseButton()
        {
            // LC_ShowTip.Show scales its panel from 0 to 1 in 0.3 s, and shows the close button
            // from the tween's OnComplete.
            LC_ShowTip tip = SingleFrameworkWithPrefab<LC_ShowTip>.Instance;
            Transform panel = Panel(tip);
            GameObject close = CloseButton(tip);
            tip.Show(LC_ShowTipType.Energy);

            Loop.Run(0.2f);
            Assert.InRange(panel.localScale.x, 0.01f, 0.99f);
            Assert.False(close.activeSelf);

            Loop.Run(0.2f);
            Assert.Equal(Vector3.one, panel.localScale);
            Assert.True(close.activeSelf);
        }

        [Fact]
        public void PkTipShrinksAndThenHidesItself()
        {
            // LC_ShowTip.Hide scales its panel to 0 in 0.15 s and hides the tip when that ends.
            LC_ShowTip tip = SingleFrameworkWithPrefab<LC_ShowTip>.Instance;
            Transform panel = Panel(tip);
            tip.Show(LC_ShowTipType.Energy);
            Loop.Run(0.4f);
            tip.Hide();

            Loop.Run(0.1f);
            Assert.True(tip.gameObject.activeSelf);

            Loop.Run(0.1f);
            Assert.Equal(Vector3.zero, panel.localScale);
            Assert.False(tip.gameObject.activeSelf);
        }

        // LC_ShowTip's two children: the panel (holding txt_tip) and the close button, which Init
        // moves in front of it.
        static Transform Panel(LC_ShowTip tip)
        {
            foreach (Transform child in tip.transform)
                foreach (Transform grandchild in child)
                    if (grandchild.name == "txt_tip")
                        return child;
            return null;
        }

        static GameObject CloseButton(LC_ShowTip tip)
        {
            Transform panel = Panel(tip);
            foreach (Transform child in tip.transform)
                if (child != panel)
                    return child.gameObject;
            return null;
        }

        // --- delayed hides fire after their delay and not before ---

        [Fact]
        public void ShareRewardNumberRisesThenHidesAfterTwoAndAHalfSeconds()
        {
            // ShowTip.ShareBackNum moves the number up 300 in 1.5 s and, from a
            // DOVirtual.DelayedCall(2.5 s), hides it and moves it back.
            ShowTip tip = SingleFrameworkWithPrefab<ShowTip>.Instance;
            Transform number = tip.transform.Find("ShowTipPager/ShowTipPage/CellTipPanel/Text_value");
            float y = number.localPosition.y;
            tip.ShareBackNum(5);
            Assert.Equal("+5", number.GetComponent<Text>().text);

            Loop.Run(2.4f);
            Assert.True(number.gameObject.activeSelf);
            Assert.Equal(y + 300f, number.localPosition.y);

            Loop.Run(0.2f);
            Assert.False(number.gameObject.activeSelf);
            Assert.Equal(y, number.localPosition.y);
        }

        [Fact]
        public void ToastHidesAfterItsShowTimeAndNotBefore()
        {
            // ShowTip.ShowMessageDelayHide counts its show time down in Update with Time.deltaTime
            // (no tween) and hides the toast once the count passes zero.
            // It shows the toast made for the screen's orientation.
            ShowTip tip = SingleFrameworkWithPrefab<ShowTip>.Instance;
            string name = Screen.orientation == ScreenOrientation.Portrait ? "CellTipDelayHide_PorTrait" : "CellTipDelayHide";
            GameObject toast = tip.transform.Find("ShowTipPager/ShowTipPage/" + name).gameObject;
            tip.ShowMessageDelayHide("验证码发送成功", 1.5f);
            Assert.True(toast.activeSelf);
            Assert.Equal("验证码发送成功", toast.transform.Find("TipTxt").GetComponent<Text>().text);

            Loop.Run(1.4f);
            Assert.True(toast.activeSelf);

            Loop.Run(0.2f);
            Assert.False(toast.activeSelf);
        }
    }
}
