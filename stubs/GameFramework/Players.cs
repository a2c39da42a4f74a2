// Stand-in for Flip Web Apps' Game Framework (the game's modified copy): players and their managers.
using GameFramework.GameStructure.GameItems.ObjectModel;

namespace GameFramework.GameStructure.Players.ObjectModel
{
    /// <summary>
    /// A player (the game's CustomPlayer). Its progress is kept in the preferences under "P{number}.".
    /// </summary>
    public class Player : GameItem
    {
        public Player()
        {
        }

        protected override string KeyPrefix
        {
            get { return "P" + number + "."; }
        }

        public int KekeScore
        {
            get { return GetSettingInt("KekeScore", 0); }
            set { SetSetting("KekeScore", value, 0); }
        }

        /// <summary>Gift ids, each followed by a comma, e.g. "TB_3,TB_5,".</summary>
        public string GiftSum
        {
            get { return GetSettingString("GiftSum", string.Empty); }
            set { SetSetting("GiftSum", value ?? string.Empty, string.Empty); }
        }

        /// <summary>Card ids, each followed by a comma, e.g. "KP_1,KP_2,".</summary>
        public string CardSum
        {
            get { return GetSettingString("CardSum", string.Empty); }
            set { SetSetting("CardSum", value ?? string.Empty, string.Empty); }
        }

        public string LastIntoLevelNumber
        {
            get { return GetSettingString("LastIntoLevelNumber", string.Empty); }
            set { SetSetting("LastIntoLevelNumber", value ?? string.Empty, string.Empty); }
        }

        public int lastMonsterWorld
        {
            get { return GetSettingInt("lastMonsterWorld", 0); }
            set { SetSetting("lastMonsterWorld", value, 0); }
        }

        public override void UpdatePlayerPrefs()
        {
            base.UpdatePlayerPrefs();
            KekeScore = KekeScore;
            GiftSum = GiftSum;
            CardSum = CardSum;
            LastIntoLevelNumber = LastIntoLevelNumber;
            lastMonsterWorld = lastMonsterWorld;
        }
    }

    public class PlayerGameItemManager : GameItemManager<Player, GameItem>
    {
    }
}

namespace GameFramework.GameStructure.Characters.ObjectModel
{
    /// <summary>The game has no characters: this manager stays empty.</summary>
    public class CharacterGameItemManager : GameItemManager<GameItem, GameItem>
    {
    }
}
