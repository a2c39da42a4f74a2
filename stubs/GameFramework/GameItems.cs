// Stand-in for Flip Web Apps' Game Framework (the game's modified copy): game items, their managers, contexts and buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameFramework.GameStructure.Players.ObjectModel;
using GameFramework.Preferences;
using UnityEngine;
using UnityEngine.UI;

namespace GameFramework.GameStructure.GameItems.ObjectModel
{
    /// <summary>
    /// A player, world or level. Its state is kept in the preferences under keys made from its
    /// identity (see KeyPrefix), read and written through at once, so that a PreferencesFactory.Save
    /// right after a change keeps it.
    /// </summary>
    public class GameItem : ScriptableObject
    {
        public enum UnlockModeType
        {
            Completion = 1,
            None
        }

        public enum LocalisableSpriteType
        {
        }

        /// <summary>Set when the item may be bought with coins (the game's data code sets it).</summary>
        public bool UnlockWithCoins;

        // Whether IsUnlocked is true before anything was stored (the first item of its manager; every level
        // when levels need no unlocking).
        internal bool unlockedByDefault;

        /// <summary>The item's number; also its identity in the preferences.</summary>
        public int number { get; set; }

        /// <summary>The player whose progress this item is.</summary>
        public Player Player { get; set; }

        /// <summary>The score of the current try (not stored).</summary>
        public int Score { get; set; }

        /// <summary>HighScore when the current try started (not stored).</summary>
        public int OldHighScore { get; set; }

        public bool IsUnlocked
        {
            get { return GetSettingBool("IsUnlocked", unlockedByDefault); }
            set { SetSetting("IsUnlocked", value, unlockedByDefault); }
        }

        public int HighScore
        {
            get { return GetSettingInt("HighScore", 0); }
            set { SetSetting("HighScore", value, 0); }
        }

        /// <summary>
        /// The start of the item's preference keys, e.g. "P0.W3." for world 3 of player 0 (worlds,
        /// levels and players give their own letter).
        /// </summary>
        protected virtual string KeyPrefix
        {
            get { return PlayerKeyPrefix + "G" + number + "."; }
        }

        /// <summary>"P0." for an item of player 0, empty without a player.</summary>
        protected string PlayerKeyPrefix
        {
            get { return Player != null ? "P" + Player.number + "." : string.Empty; }
        }

        internal void InitialiseGameItem(int itemNumber, Player player, bool firstItem)
        {
            number = itemNumber;
            Player = player;
            unlockedByDefault = firstItem;
            name = GetType().Name + "_" + itemNumber;
        }

        public bool GetSettingBool(string key, bool defaultValue)
        {
            return PreferencesFactory.GetBool(KeyPrefix + key, defaultValue);
        }

        public int GetSettingInt(string key, int defaultValue)
        {
            return PreferencesFactory.GetInt(KeyPrefix + key, defaultValue);
        }

        public float GetSettingFloat(string key, float defaultValue)
        {
            return PreferencesFactory.GetFloat(KeyPrefix + key, defaultValue);
        }

        public string GetSettingString(string key, string defaultValue)
        {
            return PreferencesFactory.GetString(KeyPrefix + key, defaultValue);
        }

        // A value equal to its default is not stored (the key is removed).

        public void SetSetting(string key, bool value, bool defaultValue = false)
        {
            if (value == defaultValue)
            {
                PreferencesFactory.DeleteKey(KeyPrefix + key);
            }
            else
            {
                PreferencesFactory.SetBool(KeyPrefix + key, value);
            }
        }

        public void SetSetting(string key, int value, int defaultValue = 0)
        {
            if (value == defaultValue)
            {
                PreferencesFactory.DeleteKey(KeyPrefix + key);
            }
            else
            {
                PreferencesFactory.SetInt(KeyPrefix + key, value);
            }
        }

        public void SetSetting(string key, float value, float defaultValue = 0f)
        {
            if (value == defaultValue)
            {
                PreferencesFactory.DeleteKey(KeyPrefix + key);
            }
            else
            {
                PreferencesFactory.SetFloat(KeyPrefix + key, value);
            }
        }

        public void SetSetting(string key, string value, string defaultValue = "")
        {
            if (value == defaultValue)
            {
                PreferencesFactory.DeleteKey(KeyPrefix + key);
            }
            else
            {
                PreferencesFactory.SetString(KeyPrefix + key, value);
            }
        }

        /// <summary>Writes the item's stored state to the preferences again.</summary>
        public virtual void UpdatePlayerPrefs()
        {
            IsUnlocked = IsUnlocked;
            HighScore = HighScore;
        }
    }

    /// <summary>Named by the xLua bridges.</summary>
    public interface IBaseGameItemManager
    {
    }

    /// <summary>Named by the xLua bridges.</summary>
    public class Counter
    {
    }

    /// <summary>
    /// The items of one kind (ordered by number) and the selected one.
    /// </summary>
    public class GameItemManager<T, TParent> : IBaseGameItemManager, IEnumerable<T> where T : GameItem where TParent : GameItem
    {
        T selected;

        public T[] Items { get; set; } = new T[0];

        public T Selected
        {
            get { return selected; }
            set
            {
                var old = selected;
                selected = value;
                if (old != value)
                {
                    OnSelectedChanged(value);
                }
            }
        }

        /// <summary>Takes the items (sorted by number) and selects the first.</summary>
        public void Load(IEnumerable<T> items)
        {
            Items = items.OrderBy(item => item.number).ToArray();
            Selected = Items.Length > 0 ? Items[0] : null;
        }

        /// <summary>The item with this number, or null.</summary>
        public T GetItem(int number)
        {
            foreach (var item in Items)
            {
                if (item.number == number)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>The item after the selected one, or null after the last.</summary>
        public T GetNextItem()
        {
            return selected == null ? null : GetNextItem(selected.number);
        }

        /// <summary>The item after the one with this number, or null.</summary>
        public T GetNextItem(int number)
        {
            for (int i = 0; i < Items.Length - 1; i++)
            {
                if (Items[i].number == number)
                {
                    return Items[i + 1];
                }
            }
            return null;
        }

        protected virtual void OnSelectedChanged(T item)
        {
        }

        public IEnumerator<T> GetEnumerator()
        {
            return ((IEnumerable<T>)Items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>How a context finds its item.</summary>
    [Serializable]
    public class GameItemContext
    {
        public enum ContextModeType
        {
            Selected,
            ByNumber
        }

        public ContextModeType ContextMode = ContextModeType.Selected;
        public int Number;
    }
}

namespace GameFramework.GameStructure.GenericGameItems.ObjectModel
{
    /// <summary>Named by the xLua bridges.</summary>
    public class GenericGameItem : GameFramework.GameStructure.GameItems.ObjectModel.GameItem
    {
    }
}

namespace GameFramework.GameStructure.GameItems.Components.AbstractClasses
{
    using GameFramework.GameStructure.GameItems.ObjectModel;

    /// <summary>A component that works on the game item its Context names.</summary>
    public abstract class GameItemContextBase : MonoBehaviour
    {
        public GameItemContext Context = new GameItemContext();

        /// <summary>The selected item, or the item numbered Context.Number.</summary>
        public GameItem GameItem
        {
            get { return FindGameItem(); }
        }

        protected abstract GameItem FindGameItem();
    }
}

namespace GameFramework.GameStructure.GameItems.Components
{
    using GameFramework.GameStructure.GameItems.Components.AbstractClasses;
    using GameFramework.GameStructure.GameItems.ObjectModel;

    /// <summary>
    /// A button for a world or level: a click on an unlocked item selects it and loads
    /// ClickUnlockedSceneToLoad when one is set.
    /// </summary>
    public abstract class GameItemButton<T> : GameItemContextBase where T : GameItem
    {
        public string ClickUnlockedSceneToLoad;

        protected abstract GameItemManager<T, GameItem> GetGameItemManager();

        protected override GameItem FindGameItem()
        {
            var manager = GetGameItemManager();
            if (manager == null)
            {
                return null;
            }
            return Context.ContextMode == GameItemContext.ContextModeType.ByNumber ? manager.GetItem(Context.Number) : manager.Selected;
        }

        protected virtual void Start()
        {
            var button = GetComponent<Button>();
            if (button != null)
            {
                button.onClick.AddListener(OnClick);
            }
        }

        public virtual void OnClick()
        {
            var item = GameItem as T;
            if (item == null || !item.IsUnlocked)
            {
                return;
            }
            GetGameItemManager().Selected = item;
            if (!string.IsNullOrEmpty(ClickUnlockedSceneToLoad))
            {
                GameManager.LoadSceneWithTransitions(ClickUnlockedSceneToLoad);
            }
        }
    }
}

namespace GameFramework.GameStructure.Game.ObjectModel
{
    /// <summary>Named by the xLua bridges for its item types.</summary>
    public class GameConfiguration
    {
        public enum GameItemType
        {
            Character,
            Level,
            Player
        }
    }
}

namespace GameFramework.GameStructure.Variables.ObjectModel
{
    /// <summary>Named by the GameManager wrapper.</summary>
    [Serializable]
    public class Variables
    {
    }
}
