// Stand-in for Flip Web Apps' Game Framework (the game's modified copy): worlds (the game's episodes) and their levels.
using System.Linq;
using GameFramework.GameStructure.GameItems.Components;
using GameFramework.GameStructure.GameItems.ObjectModel;
using GameFramework.GameStructure.Levels.ObjectModel;

namespace GameFramework.GameStructure.Worlds.ObjectModel
{
    /// <summary>
    /// A world (the game's CustomWorld) with its own levels. Stored under "P{player}.W{number}.".
    /// </summary>
    public class World : GameItem
    {
        /// <summary>This world's levels.</summary>
        public LevelGameItemManager Levels { get; set; } = new LevelGameItemManager();

        protected override string KeyPrefix
        {
            get { return PlayerKeyPrefix + "W" + number + "."; }
        }

        public bool Completed
        {
            get { return GetSettingBool("Completed", false); }
            set { SetSetting("Completed", value, false); }
        }

        /// <summary>The energy the server granted for sharing this world's report.</summary>
        public int ShareScore
        {
            get { return GetSettingInt("ShareScore", 0); }
            set { SetSetting("ShareScore", value, 0); }
        }

        /// <summary>True when one of the levels is a monster level.</summary>
        public bool HaveMonster()
        {
            return Levels.Items.Any(level => level.ismonster);
        }

        /// <summary>Sum of the high scores of the levels that are not monster levels.</summary>
        public int LevelScoreCountTotal
        {
            get { return Levels.Items.Where(level => !level.ismonster).Sum(level => level.HighScore); }
        }

        /// <summary>Sum of the score targets of the levels that are not monster levels.</summary>
        public int LevelScoreTargetCountTotal
        {
            get { return Levels.Items.Where(level => !level.ismonster).Sum(level => level.scoretarget); }
        }

        /// <summary>Sum of the high scores of the monster levels.</summary>
        public int LevelMonsterScoreCountTotal
        {
            get { return Levels.Items.Where(level => level.ismonster).Sum(level => level.HighScore); }
        }

        /// <summary>Sum of the score targets of the monster levels.</summary>
        public int LevelMonsterScoreTargetCountTotal
        {
            get { return Levels.Items.Where(level => level.ismonster).Sum(level => level.scoretarget); }
        }

        public override void UpdatePlayerPrefs()
        {
            base.UpdatePlayerPrefs();
            Completed = Completed;
            ShareScore = ShareScore;
        }
    }

    public class WorldGameItemManager : GameItemManager<World, GameItem>
    {
        /// <summary>Selecting a world makes its levels the game manager's current levels.</summary>
        protected override void OnSelectedChanged(World item)
        {
            if (item != null && GameManager.IsActive && GameManager.Instance.Worlds == this)
            {
                GameManager.Instance.Levels = item.Levels;
            }
        }
    }
}

namespace GameFramework.GameStructure.Worlds.Components
{
    using GameFramework.GameStructure.Worlds.ObjectModel;

    public class WorldButton : GameItemButton<World>
    {
        protected override GameItemManager<World, GameItem> GetGameItemManager()
        {
            return GameManager.Instance.Worlds;
        }
    }
}

namespace GameFramework.GameStructure.Worlds.Components
{
    using GameFramework.GameStructure.Worlds.ObjectModel;

    /// <summary>
    /// Fills its object with one WorldButton per world of the game manager when it wakes: a clone of Prefab
    /// named after it and the world's number, whose context is that number.
    /// </summary>
    public class CreateWorldButtons : UnityEngine.MonoBehaviour
    {
        public UnityEngine.GameObject Prefab;

        void Awake()
        {
            foreach (World world in GameManager.Instance.Worlds)
            {
                UnityEngine.GameObject button = Instantiate(Prefab, transform, false);
                button.name = Prefab.name + "_" + world.number;
                button.GetComponent<WorldButton>().Context.Number = world.number;
            }
        }
    }
}

namespace GameFramework.GameStructure.Levels.ObjectModel
{
    /// <summary>
    /// A level (the game's CustomLevel). Levels are numbered world*100+n and stored under
    /// "P{player}.L{number}.".
    /// </summary>
    public class Level : GameItem
    {
        /// <summary>A monster level (the game's CustomLevel sets it from its level type).</summary>
        public bool ismonster;

        /// <summary>The score a perfect try gets; 0 for a level without a score.</summary>
        public int scoretarget;

        protected override string KeyPrefix
        {
            get { return PlayerKeyPrefix + "L" + number + "."; }
        }

        /// <summary>The best number of stars won (0 to 3).</summary>
        public int StarsWon
        {
            get { return GetSettingInt("StarsWon", 0); }
            set { SetSetting("StarsWon", value, 0); }
        }

        public override void UpdatePlayerPrefs()
        {
            base.UpdatePlayerPrefs();
            StarsWon = StarsWon;
        }
    }

    public class LevelGameItemManager : GameItemManager<Level, GameItem>
    {
    }

    /// <summary>Named by the GameManager wrapper.</summary>
    [System.Serializable]
    public class NumberedLevelReference
    {
    }
}

namespace GameFramework.GameStructure.Levels.Components
{
    using GameFramework.GameStructure.Levels.ObjectModel;

    public class LevelButton : GameItemButton<Level>
    {
        protected override GameItemManager<Level, GameItem> GetGameItemManager()
        {
            return GameManager.Instance.Levels;
        }
    }

    /// <summary>
    /// Fills its object with one LevelButton per level of the current levels when it wakes: a clone of
    /// Prefab named after it and the level's number, whose context is that number.
    /// </summary>
    public class CreateLevelButtons : UnityEngine.MonoBehaviour
    {
        public UnityEngine.GameObject Prefab;

        void Awake()
        {
            foreach (Level level in GameManager.Instance.Levels)
            {
                UnityEngine.GameObject button = Instantiate(Prefab, transform, false);
                button.name = Prefab.name + "_" + level.number;
                button.GetComponent<LevelButton>().Context.Number = level.number;
            }
        }
    }
}
