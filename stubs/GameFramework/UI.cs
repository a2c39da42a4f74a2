// Stand-in for Flip Web Apps' Game Framework (the game's modified copy): the game over dialog, click handlers and dialog types.
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using UnityEngine.UI;

namespace GameFramework.UI.Dialogs.Components
{
    /// <summary>
    /// The game over dialog. Its look and animation are the game's GameOverAnimCtrl on the dialog
    /// object of the lesson scene: Show starts that animation, whose end calls Continue.
    /// </summary>
    public class GameOver : Singleton<GameOver>
    {
        /// <summary>Whether the last game over shown was won.</summary>
        public bool IsWon { get; private set; }

        /// <summary>Shows the dialog: the scene's GameOverAnimCtrl plays with the level's score as energy.</summary>
        public void Show(bool isWon)
        {
            IsWon = isWon;
            var anim = GetComponent<GameOverAnimCtrl>();
            if (anim == null)
            {
                anim = FindObjectOfType<GameOverAnimCtrl>();
            }
            if (anim == null)
            {
                return;
            }
            int energy = 0;
            if (LevelManager.IsActive && LevelManager.Instance.Level != null)
            {
                energy = LevelManager.Instance.Level.Score;
            }
            anim.gameObject.SetActive(true);
            anim.LoadAnimOnGameOver(isWon && energy > 0, isWon, energy);
        }

        /// <summary>Leaves the finished level: the game completes it and loads the next one.</summary>
        public void Continue()
        {
            var level = GameManager.Instance.Levels != null ? GameManager.Instance.Levels.Selected : null;
            ToolKit.nextSceneWithLevelComplete(true, level != null && level.ismonster);
        }
    }

    /// <summary>Named by the xLua bridges.</summary>
    public class DialogInstance : MonoBehaviour
    {
        public enum DialogButtonsType
        {
        }

        public enum DialogResultType
        {
        }
    }
}

namespace GameFramework.UI.Buttons.Components.AbstractClasses
{
    /// <summary>A component that runs OnClick when the Button on its GameObject is clicked.</summary>
    public abstract class OnButtonClick : MonoBehaviour
    {
        protected virtual void Awake()
        {
            var button = GetComponent<Button>();
            if (button != null)
            {
                button.onClick.AddListener(OnClick);
            }
        }

        public abstract void OnClick();
    }
}
