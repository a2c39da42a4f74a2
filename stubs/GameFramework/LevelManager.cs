// Stand-in for Flip Web Apps' Game Framework (the game's modified copy): the running level's state, wrong answers and game over.
using System;
using System.Collections;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels.ObjectModel;
using GameFramework.Preferences;
using GameOverDialog = GameFramework.UI.Dialogs.Components.GameOver;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GameFramework.GameStructure.Levels
{
    /// <summary>
    /// The state of the level being played: the selected level of GameManager.Levels. A level is
    /// started when the manager wakes and again on every scene load (AutoStart). Each GetWrong
    /// costs a point; GameOver(true) records the try: Score = scoretarget - LostPoint (at least 1
    /// for a scored level), HighScore and StarsWon (3, 2 or 1 star for 0, 1 or more wrong answers)
    /// keep the best, and the game over dialog is shown.
    /// </summary>
    public class LevelManager : Singleton<LevelManager>
    {
        public bool AutoStart = true;
        public float ShowGameOverDialogDelay;
        public bool GameOverWhenLivesIsZero;
        public bool GameOverWhenHealthIsZero;
        public bool GameOverWhenTargetTimeReached;
        public bool GameWonWhenAllStarsGot;
        public bool GameWonWhenTargetScoreReached;
        public bool GameWonWhenTargetCoinsReached;

        float timeScaleBeforePause = 1f;

        /// <summary>The level being played, or null.</summary>
        public Level Level
        {
            get
            {
                if (!GameManager.IsActive || GameManager.Instance.Levels == null)
                {
                    return null;
                }
                return GameManager.Instance.Levels.Selected;
            }
        }

        public DateTime StartTime { get; set; }

        /// <summary>When play (re)started.</summary>
        public DateTime PlayedTime { get; set; }

        /// <summary>When the level was last paused.</summary>
        public DateTime PauseTime { get; set; }

        /// <summary>The level's StarsWon when it started.</summary>
        public int StartStarsWon { get; set; }

        /// <summary>Seconds the level has run, pauses left out.</summary>
        public float SecondsRunning { get; set; }

        /// <summary>Seconds the level has run while IsPlaying (the game clears it while it blocks input).</summary>
        public float SecondsPlay { get; set; }

        /// <summary>Whether the player may act now; the game's parts switch it off during their animations.</summary>
        public bool IsPlaying { get; set; }

        /// <summary>Points lost to wrong answers in this try.</summary>
        public int LostPoint { get; set; }

        public bool IsLevelStarted { get; set; }
        public bool IsLevelFinished { get; set; }
        public bool IsLevelPaused { get; private set; }

        public bool IsLevelRunning
        {
            get { return IsLevelStarted && !IsLevelFinished && !IsLevelPaused; }
        }

        protected override void GameSetup()
        {
            SceneManager.sceneLoaded += OnSceneLoaded;
            if (AutoStart)
            {
                StartLevel();
            }
        }

        protected override void GameDestroy()
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }

        void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            if (AutoStart && mode == LoadSceneMode.Single)
            {
                StartLevel();
            }
        }

        void Update()
        {
            if (IsLevelRunning)
            {
                SecondsRunning += Time.deltaTime;
                if (IsPlaying)
                {
                    SecondsPlay += Time.deltaTime;
                }
            }
        }

        /// <summary>Clears the level state.</summary>
        public void Reset()
        {
            IsLevelStarted = false;
            IsLevelFinished = false;
            IsLevelPaused = false;
            IsPlaying = false;
            SecondsRunning = 0;
            SecondsPlay = 0;
            LostPoint = 0;
            StartStarsWon = 0;
        }

        /// <summary>Starts a try at the selected level.</summary>
        public void StartLevel()
        {
            Reset();
            IsLevelStarted = true;
            IsPlaying = true;
            StartTime = DateTime.Now;
            PlayedTime = StartTime;
            var level = Level;
            if (level != null)
            {
                StartStarsWon = level.StarsWon;
                level.OldHighScore = level.HighScore;
                level.Score = 0;
            }
        }

        /// <summary>Pauses with the game's time frozen.</summary>
        public void PauseLevel()
        {
            PauseLevel(false, 0f);
        }

        /// <summary>Pauses, setting Time.timeScale to timeScale until ResumeLevel.</summary>
        public void PauseLevel(bool showPauseDialog, float timeScale = 0f)
        {
            if (IsLevelPaused)
            {
                return;
            }
            IsLevelPaused = true;
            PauseTime = DateTime.Now;
            timeScaleBeforePause = Time.timeScale;
            Time.timeScale = timeScale;
        }

        public void ResumeLevel()
        {
            if (!IsLevelPaused)
            {
                return;
            }
            IsLevelPaused = false;
            Time.timeScale = timeScaleBeforePause;
            PlayedTime = DateTime.Now;
        }

        /// <summary>
        /// Loses a point and writes the wrong answer (the question and what was given) to the
        /// game's answers log.
        /// </summary>
        public void GetWrong(string word, string answer = "")
        {
            LostPoint++;
            SingleFramework<DataManager>.Instance.SaveAnswersError(LogLevelName(), word, answer ?? string.Empty);
        }

        /// <summary>Writes a wrong answer to the game's answers log without losing a point.</summary>
        public void AddWrongAnswer(string answer)
        {
            SingleFramework<DataManager>.Instance.SaveAnswersError(LogLevelName(), answer ?? string.Empty);
        }

        // The level name the game's parts log under (BasePart.PartName).
        string LogLevelName()
        {
            var level = Level;
            return level != null ? level.number.ToString() : "体验课程";
        }

        /// <summary>Ends the try; a won try records the level's score, high score and stars.</summary>
        public void EndLevel(bool won = false)
        {
            if (IsLevelFinished)
            {
                return;
            }
            if (IsLevelPaused)
            {
                ResumeLevel();
            }
            IsLevelFinished = true;
            IsPlaying = false;
            var level = Level;
            if (!won || level == null)
            {
                return;
            }
            level.Score = level.scoretarget > 0 ? Math.Max(1, level.scoretarget - LostPoint) : 0;
            if (level.Score > level.HighScore)
            {
                level.HighScore = level.Score;
            }
            int stars = LostPoint == 0 ? 3 : LostPoint == 1 ? 2 : 1;
            if (stars > level.StarsWon)
            {
                level.StarsWon = stars;
            }
            if (GameManager.IsActive)
            {
                GameManager.Instance.TimesLevelsPlayed++;
            }
            PreferencesFactory.Save();
        }

        /// <summary>
        /// The no-argument form the game's parts call at their end: a won game over, the dialog
        /// after ShowGameOverDialogDelay.
        /// </summary>
        public void GameOver()
        {
            GameOver(true, ShowGameOverDialogDelay);
        }

        /// <summary>
        /// Ends the try (once) and shows the game over dialog after showDialogDelay seconds.
        /// </summary>
        public void GameOver(bool isWon, float showDialogDelay = 0f)
        {
            if (IsLevelFinished)
            {
                return;
            }
            EndLevel(isWon);
            if (showDialogDelay <= 0f)
            {
                GameOverDialog.Instance.Show(isWon);
            }
            else
            {
                StartCoroutine(ShowGameOverLater(isWon, showDialogDelay));
            }
        }

        IEnumerator ShowGameOverLater(bool isWon, float delay)
        {
            yield return new WaitForSeconds(delay);
            GameOverDialog.Instance.Show(isWon);
        }
    }
}

namespace GameFramework.GameStructure.Game
{
    using GameFramework.GameStructure.Levels.ObjectModel;

    public static class GameHelper
    {
        /// <summary>
        /// Marks the selected level done: the next level of its world is unlocked and the progress
        /// saved. With showWin a game over dialog that is already up is shown as won.
        /// </summary>
        public static void ProcessCurrentLevelComplete(bool showWin = false)
        {
            var gameManager = GameManager.Instance;
            var levels = gameManager.Levels;
            Level level = levels != null ? levels.Selected : null;
            if (level == null)
            {
                return;
            }
            var next = levels.GetNextItem();
            if (next != null && !next.IsUnlocked)
            {
                next.IsUnlocked = true;
            }
            level.UpdatePlayerPrefs();
            if (gameManager.Player != null)
            {
                gameManager.Player.UpdatePlayerPrefs();
            }
            PreferencesFactory.Save();
            if (showWin && GameOverDialog.IsActive)
            {
                GameOverDialog.Instance.Show(true);
            }
        }
    }
}
