// Stand-in for Flip Web Apps' Game Framework (the game's modified copy): the game manager, its audio, players, worlds and levels built from the game's data.
using System;
using System.Collections.Generic;
using GameFramework.Debugging;
using GameFramework.GameObjects;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Characters.ObjectModel;
using GameFramework.GameStructure.Game.ObjectModel;
using GameFramework.GameStructure.GameItems.ObjectModel;
using GameFramework.GameStructure.Levels.ObjectModel;
using GameFramework.GameStructure.Players.ObjectModel;
using GameFramework.GameStructure.Worlds.ObjectModel;
using GameFramework.Messaging;
using GameFramework.Preferences;
using UnityEngine;
using UnityEngine.SceneManagement;
using VariablesModel = GameFramework.GameStructure.Variables.ObjectModel.Variables;

namespace GameFramework.GameStructure
{
    /// <summary>
    /// The game manager. It holds the players, worlds and levels, which InitWorldAndLevel builds
    /// from the game's data (DataManager): either the one course a teacher opened
    /// (DataManager.currworlddata/curralllevel, the world numbered curr_worldnum) or the worlds of
    /// DataManager.GetWorldsCount, each with GetLevelsCount(n) levels numbered n*100+1...; the
    /// players come from DataManager's player data once loaded (one plain player before that).
    /// It plays effect sounds and the background sound on its own AudioSources.
    /// </summary>
    public class GameManager : Singleton<GameManager>
    {
        public enum GameItemSetupMode
        {
            None,
            Automatic
        }

        static Messenger messenger;

        public string GameName = string.Empty;
        public string IdentifierBase = string.Empty;
        public string PlayMarketUrl = string.Empty;
        public string PlayWebUrl = string.Empty;
        public string iOSWebUrl = string.Empty;
        /// <summary>
        /// PreferencesPassPhrase, SecurePreferences and AutoConvertUnsecurePrefs are never read in
        /// this stub, unlike Game Framework, whose game manager hands them to PreferencesFactory so
        /// that stored preferences are kept encrypted.
        /// </summary>
        public string PreferencesPassPhrase = string.Empty;
        public bool SecurePreferences;
        public bool AutoConvertUnsecurePrefs;
        public MyDebug.DebugLevelType DebugLevel = MyDebug.DebugLevelType.Warning;
        public float DisplayChangeCheckDelay = 0.5f;
        public float ReferencePhysicalScreenHeightInInches = 4f;
        public int DefaultLives = 3;

        /// <summary>
        /// The setup-mode and auto-created-count fields are never read in this stub, unlike Game
        /// Framework, where they decide how players, worlds, levels and characters are created at
        /// setup. Here worlds and levels exist only after InitWorldAndLevel is called.
        /// </summary>
        public GameItemSetupMode PlayerSetupMode = GameItemSetupMode.Automatic;
        public int PlayerCount = 1;
        public GameItemSetupMode WorldSetupMode = GameItemSetupMode.Automatic;
        public int NumberOfAutoCreatedWorlds;
        public GameItem.UnlockModeType WorldUnlockMode = GameItem.UnlockModeType.Completion;
        public int CoinsToUnlockWorlds;
        public MinMax[] WorldLevelNumbers = new MinMax[0];
        public GameItemSetupMode LevelSetupMode = GameItemSetupMode.Automatic;
        public int NumberOfAutoCreatedLevels;
        // As the game's GameScope has it: every level is open (nothing in the game unlocks a level, and its
        // lesson pages offer them all).
        public GameItem.UnlockModeType LevelUnlockMode = GameItem.UnlockModeType.None;
        public int CoinsToUnlockLevels;
        public Level LevelMaster;
        public List<NumberedLevelReference> NumberedLevelReferences = new List<NumberedLevelReference>();
        public GameItemSetupMode CharacterSetupMode = GameItemSetupMode.None;
        public int NumberOfAutoCreatedCharacters;
        public GameItem.UnlockModeType CharacterUnlockMode = GameItem.UnlockModeType.Completion;
        public int CoinsToUnlockCharacters;
        public VariablesModel Variables = new VariablesModel();

        public event Action<DeviceOrientation> OnOrientationChange;
        public event Action<Vector2> OnResolutionChange;

        bool playersFromData;
        float displayCheckTime;
        int lastWidth;
        int lastHeight;
        DeviceOrientation lastOrientation;

        /// <summary>The framework's messenger.</summary>
        public static Messenger Messenger
        {
            get { return messenger ?? (messenger = new Messenger()); }
        }

        public bool IsInitialised { get; set; }
        public bool IsSplashScreenShown { get; set; }

        /// <summary>Whether the full game is unlocked (stored).</summary>
        public bool IsUnlocked
        {
            get { return PreferencesFactory.GetBool("IsUnlocked", false); }
            set { PreferencesFactory.SetBool("IsUnlocked", value); }
        }

        /// <summary>Times the game was started (stored, counted at each start).</summary>
        public int TimesGamePlayed
        {
            get { return PreferencesFactory.GetInt("TimesGamePlayed", 0); }
            set { PreferencesFactory.SetInt("TimesGamePlayed", value); }
        }

        /// <summary>Levels finished with a win (stored).</summary>
        public int TimesLevelsPlayed
        {
            get { return PreferencesFactory.GetInt("TimesLevelsPlayed", 0); }
            set { PreferencesFactory.SetInt("TimesLevelsPlayed", value); }
        }

        public int TimesPlayedForRatingPrompt
        {
            get { return PreferencesFactory.GetInt("TimesPlayedForRatingPrompt", 0); }
            set { PreferencesFactory.SetInt("TimesPlayedForRatingPrompt", value); }
        }

        /// <summary>Free data of the level being played, for the hot-fix scripts.</summary>
        public string LevelData { get; set; }

        public AudioSource BackGroundAudioSource { get; set; }
        public AudioSource[] EffectAudioSources { get; set; }

        float backGroundAudioVolume = 1f;
        float effectAudioVolume = 1f;

        public float BackGroundAudioVolume
        {
            get { return backGroundAudioVolume; }
            set
            {
                backGroundAudioVolume = value;
                if (BackGroundAudioSource != null)
                {
                    BackGroundAudioSource.volume = value;
                }
            }
        }

        public float EffectAudioVolume
        {
            get { return effectAudioVolume; }
            set { effectAudioVolume = value; }
        }

        public PlayerGameItemManager Players { get; set; } = new PlayerGameItemManager();
        public Player Player { get; set; }
        public WorldGameItemManager Worlds { get; set; } = new WorldGameItemManager();
        public LevelGameItemManager Levels { get; set; } = new LevelGameItemManager();
        public CharacterGameItemManager Characters { get; set; } = new CharacterGameItemManager();

        /// <summary>Stars won over every level of every world.</summary>
        public int StarsSum
        {
            get
            {
                int sum = 0;
                foreach (var world in Worlds.Items)
                {
                    foreach (var level in world.Levels.Items)
                    {
                        sum += level.StarsWon;
                    }
                }
                return sum;
            }
        }

        /// <summary>Energy (level high scores) won over every world.</summary>
        public int WorldsAllEnergy
        {
            get
            {
                int sum = 0;
                foreach (var world in Worlds.Items)
                {
                    sum += world.LevelScoreCountTotal + world.LevelMonsterScoreCountTotal;
                }
                return sum;
            }
        }

        /// <summary>Screen width / height against 16:9.</summary>
        public float AspectRatioMultiplier
        {
            get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height / (16f / 9f); }
        }

        /// <summary>The screen's height in inches against ReferencePhysicalScreenHeightInInches.</summary>
        public float PhysicalScreenHeightMultiplier
        {
            get { return Screen.dpi <= 0 ? 1f : Screen.height / Screen.dpi / ReferencePhysicalScreenHeightInInches; }
        }

        public Vector3 WorldBottomLeftPosition
        {
            get { return ScreenToWorld(0, 0); }
        }

        public Vector3 WorldTopRightPosition
        {
            get { return ScreenToWorld(Screen.width, Screen.height); }
        }

        public Vector3 WorldBottomLeftPositionXYPlane
        {
            get { var p = WorldBottomLeftPosition; return new Vector3(p.x, p.y, 0); }
        }

        public Vector3 WorldTopRightPositionXYPlane
        {
            get { var p = WorldTopRightPosition; return new Vector3(p.x, p.y, 0); }
        }

        public Vector3 WorldSize
        {
            get { return WorldTopRightPosition - WorldBottomLeftPosition; }
        }

        static Vector3 ScreenToWorld(float x, float y)
        {
            var camera = Camera.main;
            return camera != null ? camera.ScreenToWorldPoint(new Vector3(x, y, -camera.transform.position.z)) : Vector3.zero;
        }

        protected override void GameSetup()
        {
            BackGroundAudioSource = gameObject.AddComponent<AudioSource>();
            BackGroundAudioSource.loop = true;
            BackGroundAudioSource.volume = backGroundAudioVolume;
            EffectAudioSources = new[] { gameObject.AddComponent<AudioSource>(), gameObject.AddComponent<AudioSource>() };
            SetupPlayers();
            TimesGamePlayed++;
            lastWidth = Screen.width;
            lastHeight = Screen.height;
            lastOrientation = Input.deviceOrientation;
            IsInitialised = true;
        }

        void Update()
        {
            displayCheckTime += Time.unscaledDeltaTime;
            if (displayCheckTime < DisplayChangeCheckDelay)
            {
                return;
            }
            displayCheckTime = 0;
            if (Screen.width != lastWidth || Screen.height != lastHeight)
            {
                lastWidth = Screen.width;
                lastHeight = Screen.height;
                if (OnResolutionChange != null)
                {
                    OnResolutionChange(new Vector2(lastWidth, lastHeight));
                }
            }
            if (Input.deviceOrientation != lastOrientation)
            {
                lastOrientation = Input.deviceOrientation;
                if (OnOrientationChange != null)
                {
                    OnOrientationChange(lastOrientation);
                }
            }
        }

        /// <summary>
        /// One CustomPlayer per entry of DataManager's player data when it is loaded, otherwise one
        /// plain CustomPlayer; the first is selected.
        /// </summary>
        void SetupPlayers()
        {
            var dataManager = SingleFramework<DataManager>.Instance1;
            var players = new List<Player>();
            playersFromData = dataManager != null && dataManager.PlayersData.Count > 0;
            int count = playersFromData ? dataManager.GetPlayersCount() : 1;
            for (int i = 0; i < count; i++)
            {
                Player player = ScriptableObject.CreateInstance<CustomPlayer>();
                player.InitialiseGameItem(i, null, i == 0);
                if (playersFromData)
                {
                    dataManager.InitialiseTeledataObjectValues(ref player, i);
                }
                players.Add(player);
            }
            Players = new PlayerGameItemManager();
            Players.Load(players);
            Player = Players.Selected;
        }

        /// <summary>
        /// Builds the worlds and their levels from the game's data and selects the first world;
        /// GameManager.Levels becomes its levels. Each world's and level's fields are filled by
        /// DataManager.InitialiseOneObjectValues (a teacher's course) or
        /// InitialiseTeledataObjectValues (the configured worlds).
        /// </summary>
        public void InitWorldAndLevel()
        {
            var dataManager = SingleFramework<DataManager>.Instance;
            if (!playersFromData && dataManager.PlayersData.Count > 0)
            {
                SetupPlayers();
            }
            var worlds = new List<World>();
            var levelNumbers = new List<MinMax>();
            if (dataManager.currworlddata != null && dataManager.curralllevel != null)
            {
                int worldNumber = dataManager.curr_worldnum;
                World world = NewWorld(worldNumber, true);
                dataManager.InitialiseOneObjectValues(ref world, worldNumber);
                var levels = new List<Level>();
                int levelCount = dataManager.curralllevel.Count;
                for (int i = 1; i <= levelCount; i++)
                {
                    Level level = NewLevel(worldNumber * 100 + i, i == 1);
                    dataManager.InitialiseOneObjectValues(ref level, level.number);
                    levels.Add(level);
                }
                world.Levels.Load(levels);
                worlds.Add(world);
                levelNumbers.Add(new MinMax(worldNumber * 100 + 1, worldNumber * 100 + levelCount));
            }
            else
            {
                int worldCount = dataManager.GetWorldsCount();
                for (int n = 1; n <= worldCount; n++)
                {
                    World world = NewWorld(n, n == 1);
                    dataManager.InitialiseTeledataObjectValues(ref world, n);
                    var levels = new List<Level>();
                    int levelCount = dataManager.GetLevelsCount(n);
                    for (int i = 1; i <= levelCount; i++)
                    {
                        Level level = NewLevel(n * 100 + i, i == 1);
                        dataManager.InitialiseTeledataObjectValues(ref level, level.number);
                        levels.Add(level);
                    }
                    world.Levels.Load(levels);
                    worlds.Add(world);
                    levelNumbers.Add(new MinMax(n * 100 + 1, n * 100 + levelCount));
                }
            }
            WorldLevelNumbers = levelNumbers.ToArray();
            NumberOfAutoCreatedWorlds = worlds.Count;
            Worlds = new WorldGameItemManager();
            Worlds.Load(worlds);
            Levels = Worlds.Selected != null ? Worlds.Selected.Levels : new LevelGameItemManager();
        }

        World NewWorld(int number, bool first)
        {
            World world = ScriptableObject.CreateInstance<CustomWorld>();
            world.InitialiseGameItem(number, Player, first);
            return world;
        }

        Level NewLevel(int number, bool first)
        {
            Level level = ScriptableObject.CreateInstance<CustomLevel>();
            level.InitialiseGameItem(number, Player, first || LevelUnlockMode == GameItem.UnlockModeType.None);
            return level;
        }

        /// <summary>The selected world is completed (the course is done) and kept.</summary>
        public void CompleteGourse()
        {
            var world = Worlds.Selected;
            if (world == null)
            {
                return;
            }
            world.Completed = true;
            world.UpdatePlayerPrefs();
            PreferencesFactory.Save();
        }

        /// <summary>Writes every player's, world's and level's state and saves the preferences.</summary>
        public void SaveState()
        {
            foreach (var player in Players.Items)
            {
                player.UpdatePlayerPrefs();
            }
            foreach (var world in Worlds.Items)
            {
                world.UpdatePlayerPrefs();
                foreach (var level in world.Levels.Items)
                {
                    level.UpdatePlayerPrefs();
                }
            }
            PreferencesFactory.Save();
        }

        public IBaseGameItemManager GetIBaseGameItemManager(GameConfiguration.GameItemType gameItemType)
        {
            switch (gameItemType)
            {
                case GameConfiguration.GameItemType.Character:
                    return Characters;
                case GameConfiguration.GameItemType.Level:
                    return Levels;
                case GameConfiguration.GameItemType.Player:
                    return Players;
                default:
                    return Worlds;
            }
        }

        /// <summary>Plays a sound effect on a free effect source at EffectAudioVolume * volume.</summary>
        public void PlayEffect(AudioClip audioClip, float volume = 1f, float pitch = 1f)
        {
            if (audioClip == null || EffectAudioSources == null || EffectAudioSources.Length == 0)
            {
                return;
            }
            AudioSource source = EffectAudioSources[0];
            foreach (var candidate in EffectAudioSources)
            {
                if (!candidate.isPlaying)
                {
                    source = candidate;
                    break;
                }
            }
            source.pitch = pitch;
            source.PlayOneShot(audioClip, EffectAudioVolume * volume);
        }

        /// <summary>Stops the effect sounds (when a scene is left).</summary>
        public void PauseEffect()
        {
            if (EffectAudioSources == null)
            {
                return;
            }
            foreach (var source in EffectAudioSources)
            {
                source.Stop();
            }
        }

        /// <summary>
        /// Goes to the scene through the game's loading scene (ToolKit.loadName), which loads a lesson
        /// scene's bundle before the scene.
        /// </summary>
        public static void LoadSceneWithTransitions(string sceneName)
        {
            ToolKit.loadName = sceneName;
            SceneManager.LoadScene("loading");
        }

        public static string GetIdentifierBase()
        {
            return IsActive ? Instance.IdentifierBase : string.Empty;
        }

        public static string GetIdentifierScene(string gameplaySceneName)
        {
            return GetIdentifierBase() + "-" + gameplaySceneName;
        }

        public static bool SafeAddListener(Type msgType, Messenger.MessageListenerDelegate listener)
        {
            return IsActive && Messenger.AddListener(msgType, listener);
        }

        public static bool SafeRemoveListener(Type msgType, Messenger.MessageListenerDelegate listener)
        {
            return IsActive && Messenger.RemoveListener(msgType, listener);
        }

        public static bool SafeQueueMessage(BaseMessage msg)
        {
            return IsActive && Messenger.QueueMessage(msg);
        }

        public static bool SafeTriggerMessage(BaseMessage msg)
        {
            return IsActive && Messenger.TriggerMessage(msg);
        }
    }
}
