/*
 * Drives the gameplay scenes through the host and checks level setup, the countdown timer, enemy
 * groups, rewards, unlocks, pausing, ad calls and scene changes behind the loading screen. Play
 * sets session, level and mode on the game singleton before loading, then dismisses the
 * instruction panel. Win zeroes the objectives and runs the level check. Most tests then advance
 * game time with wait lines and read the resulting objects, saved prefs and log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LevelTests : GameTest
    {
        /// <summary>
        /// The game fields are set before Load so the scene starts on the wanted level. Hiding the
        /// instruction afterwards matters because, as the first test shows, time scale stays 0
        /// while that panel is up.
        /// </summary>
        static LevelManager Play(int level, bool mode2 = false)
        {
            // Compare FreshEntryPlaysTheDebugStartLevel, which loads without setting this and ends
            // on level 1 rather than the level 5 it asked for.
            Game.SessionStatus = 1;
            Game.CurrentLevel = level;
            Game.isMode2 = mode2;
            Load(mode2 ? "GameplayMode2" : "Gameplay");
            Do("LevelManager HideInstruction");
            return LevelManager.Instance;
        }

        /// <summary>
        /// The tests that read the complete or failed panel all wait 2.1 seconds after the level
        /// check before looking.
        /// </summary>
        static void Win(LevelManager manager)
        {
            manager.Objectives = 0;
            Do("LevelManager OnLevelCheck", "wait 2.1");
        }

        [Fact]
        public void LevelStartsWithItsPlayerSpawnTextsAndFrozenInstruction()
        {
            Game.SessionStatus = 1;
            Game.CurrentLevel = 2;
            Game.selectedCharacter = 2;
            PlayerPrefs.SetInt("Gun2", 1);
            Load("Gameplay");
            LevelManager manager = LevelManager.Instance;
            Assert.False(manager.DiverPlayer.activeSelf);
            Assert.True(manager.MainPlayer.activeSelf);
            Assert.Null(Obj("Character1"));
            Assert.NotNull(Obj("Character2"));
            // Levels is zero-based, so level 2 is read from Levels[1], and Levels[0] stays hidden.
            Vector3 spawn = manager.Levels[1].SpawnPoint.position;
            Assert.Equal(spawn, manager.PlayerMain.transform.position);
            Assert.Equal(spawn.z + 10, manager.playerCompanion.transform.position.z);
            Assert.True(manager.playerCompanion.activeSelf);
            Assert.False(manager.Levels[0].LevelObject.activeSelf);
            Assert.True(manager.Levels[1].LevelObject.activeSelf);
            Assert.Equal(1, manager.Objectives);
            Assert.Equal(60, manager.LevelTime);
            Assert.Equal("到达敌人的营地营房并消灭所有警卫", manager.Game_Elements.InstructionText.text);
            Assert.Equal("确定退出？", Obj("Canvas").transform.Find("Pause/Title/Text").GetComponent<Text>().text);
            Assert.True(Obj("Weapons").GetComponents<WeaponBehavior>()[1].haveWeapon);
            Assert.False(Obj("Weapons").GetComponents<WeaponBehavior>()[0].haveWeapon);
            Assert.Equal(2, Find<PlayerWeapons>("Weapons").firstWeapon);
            // One second later the level time has dropped from 60 to 59, even though time scale is
            // 0 while the instruction shows. Only HideInstruction sets it back to 1.
            Do("wait 1");
            Assert.Equal(0, Time.timeScale);
            Assert.Equal(59, manager.LevelTime);
            Do("LevelManager HideInstruction");
            Assert.Equal(1, Time.timeScale);
            Assert.False(manager.Game_Elements.Instruction_Panel.activeSelf);
        }

        /// <summary>
        /// Of the three rows, only level 1 in mode one starts on the diver. Mode two at level 1 and
        /// mode one at level 4 start on the main player.
        /// </summary>
        [Theory]
        [InlineData(1, false, true)]
        [InlineData(1, true, false)]
        [InlineData(4, false, false)]
        public void OnlyModeOneLevelOneStartsAsTheDiver(int level, bool mode2, bool diver)
        {
            LevelManager manager = Play(level, mode2);
            Assert.Equal(diver, manager.DiverPlayer.activeSelf);
            Assert.Equal(!diver, manager.MainPlayer.activeSelf);
        }

        [Fact]
        public void FreshEntryPlaysTheDebugStartLevel()
        {
            Game.CurrentLevel = 5;
            Load("Gameplay");
            Assert.Equal(1, Game.CurrentLevel);
        }

        [Theory]
        [InlineData(2, 1, "Companion2")]
        [InlineData(4, 1, "Companion1")]
        [InlineData(2, 3, null)]
        public void ModeTwoCompanionFollowsTheCharacterAndStaysOutOfLevelThree(int character, int level, string companion)
        {
            Game.selectedCharacter = character;
            Play(level, true);
            // SingleOrDefault gives null when neither companion exists and throws when both do, so
            // every row also fails if both appear.
            Assert.Equal(companion, new[] { "Companion1", "Companion2" }.SingleOrDefault(name => Obj(name) != null));
        }

        [Fact]
        public void ModeTwoLevelThreeShowsTheRescueAtTheFourthKillOfTheFirstGroup()
        {
            Play(3, true);
            Do("Level3 OnEnemyDie", "Level3 OnEnemyDie", "Level3 OnEnemyDie");
            Assert.Null(Obj("Rescue"));
            Do("Level3 OnEnemyDie");
            Assert.NotNull(Obj("Rescue"));
        }

        [Fact]
        public void SniperIsGivenOnLevelThree()
        {
            Play(3);
            Assert.Equal(7, Find<PlayerWeapons>("Weapons").firstWeapon);
        }

        [Fact]
        public void TimerCountsDownTurnsRedAtFifteenAndLosesAtZero()
        {
            // Level 5 starts at 89 seconds, shown as 01:29. After 73 seconds, 16 remain (00:16,
            // still white). At 15 the text turns red and the countdown sound starts, and 15 more
            // seconds reach 00:00 and a loss.
            LevelManager manager = Play(5);
            Text timer = manager.Game_Elements.Timer_txt;
            Assert.Equal("01:29", timer.text);
            Do("wait 73");
            Assert.Equal("00:16", timer.text);
            Assert.Equal(Color.white, timer.color);
            Do("wait 1");
            Assert.Equal("00:15", timer.text);
            Assert.Equal(Color.red, timer.color);
            Assert.True(manager.SFX_Elements.CoundDownSFX.activeSelf);
            Do("wait 15");
            Assert.Equal("00:00", timer.text);
            Assert.Equal("Loose", Game.GameStatus);
            Do("wait 2.1");
            Assert.True(manager.Game_Elements.LevelFailed.activeSelf);
            Assert.False(manager.SFX_Elements.CoundDownSFX.activeSelf);
            Assert.Equal(1, Prefs.Level);
        }

        [Fact]
        public void TimerStopsOnceTheObjectivesAreDone()
        {
            LevelManager manager = Play(5);
            manager.Objectives = 0;
            Do("wait 5");
            // 89 means the timer has not moved at all in five seconds once the objectives reach 0.
            Assert.Equal(89, manager.LevelTime);
        }

        [Fact]
        public void EnemyGroupsOpenInTurnAndTheLastOneWins()
        {
            LevelManager manager = Play(2);
            Do("wait 0.02");
            Transform level = manager.Levels[1].LevelObject.transform;
            Transform first = level.Find("2");
            Assert.Equal(2, first.childCount);
            Assert.Equal(new Vector3(45, 0, 45), first.GetChild(0).position);
            Assert.False(level.Find("3").gameObject.activeSelf);
            // The count shows kills out of five: two enemies in group 2, then three in group 3,
            // which opens after the second kill.
            Assert.Equal("0/5", manager.killcountText.text);
            Do("Level2 OnEnemyDie", "Level2 OnEnemyDie");
            Assert.Equal(3, level.Find("3").childCount);
            Assert.Equal("2/5", manager.killcountText.text);
            Assert.Equal(300, Prefs.Coins);
            Do("Level2 OnEnemyDie", "Level2 OnEnemyDie", "Level2 OnEnemyDie", "wait 2.1");
            Assert.Equal(0, manager.Objectives);
            Assert.True(manager.Game_Elements.LevelComplete.activeSelf);
        }

        [Fact]
        public void WinRewardsTheHighestLevelShowsTheBannerAndGoesOn()
        {
            LevelManager manager = Play(1);
            Win(manager);
            Assert.True(manager.Game_Elements.LevelComplete.activeSelf);
            // Winning level 1 moves the saved level to 2 and pays 100 coins. An interstitial
            // numbered 4 is logged, and time stops under the complete panel.
            Assert.Equal(2, Prefs.Level);
            Assert.Equal(100, Prefs.Coins);
            Assert.True(AdmobBigBannerAd.Instance.isShowing);
            Assert.True(Printed("ConsoliAds interstitial 4"));
            Assert.Equal(0, Time.timeScale);
            Do("LevelManager NextLevel");
            // NextLevel shows the loading screen and logs interstitial 6. After 8 seconds the new
            // scene has level 2 active, read through the new LevelManager.Instance.
            Assert.True(manager.Game_Elements.LoadingScreen.activeSelf);
            Assert.True(Printed("ConsoliAds interstitial 6"));
            Do("wait 8");
            Assert.Equal(2, Game.CurrentLevel);
            Assert.True(LevelManager.Instance.Levels[1].LevelObject.activeSelf);
        }

        /// <summary>
        /// Traced rows: level 2 in mode one with 3 saved leaves 3, since only a win at the highest
        /// level unlocks. Level 10 with 10 saved keeps 10 but sets Mode2 to 1 and shows the final
        /// panel. Level 4 in mode two with 4 saved raises Level2 to 5.
        /// </summary>
        [Theory]
        [InlineData(2, false, 3, 3, 1, 0)]
        [InlineData(10, false, 10, 10, 1, 1)]
        [InlineData(4, true, 4, 1, 5, 0)]
        public void WinUnlocksOnlyFromTheHighestLevelAndModeTwoAfterTheLast(int level, bool mode2, int saved, int levelAfter, int level2After, int mode2After)
        {
            Prefs.Level = mode2 ? 1 : saved;
            Prefs.Level2 = mode2 ? saved : 1;
            LevelManager manager = Play(level, mode2);
            Win(manager);
            Assert.Equal(levelAfter, Prefs.Level);
            Assert.Equal(level2After, Prefs.Level2);
            Assert.Equal(mode2After, Prefs.Mode2);
            Assert.Equal(level == 10, manager.Game_Elements.FinalComplete.activeSelf);
        }

        [Fact]
        public void NoBannerOrInterstitialAfterAdsAreRemoved()
        {
            Prefs.RemoveAds = 1;
            Win(Play(1));
            // Pausing and moving on are the further places that log interstitials (2 and 6 in
            // other tests), and neither may do so once ads are removed.
            Do("LevelManager PauseGame", "LevelManager NextLevel");
            Assert.False(AdmobBigBannerAd.Instance.isShowing);
            Assert.DoesNotContain(Engine.Log, line => line.StartsWith("ConsoliAds interstitial"));
        }

        [Fact]
        public void PauseFreezesAndResumeRestores()
        {
            Play(2);
            Do("LevelManager PauseGame");
            Assert.True(Printed("Android: u3dToJava_msg 101"));
            Assert.True(Printed("ConsoliAds interstitial 2"));
            Assert.Equal(0, Time.timeScale);
            Assert.True(AudioListener.pause);
            Do("LevelManager ResumeGame");
            Assert.Equal(1, Time.timeScale);
            Assert.False(AudioListener.pause);
        }

        [Theory]
        [InlineData("RetryLevel", 4)]
        [InlineData("MainMenu", 1)]
        public void RetryAndMainMenuLoadAfterTheLoadingScreen(string button, int scene)
        {
            Play(2);
            // After 7.9 seconds the bar is part filled and the scene index is still 4. After 0.2
            // more seconds, 8.1 in all, the target loads: 4 again for a retry, 1 for the menu.
            Do("LevelManager " + button, "wait 7.9");
            Assert.InRange(LevelManager.Instance.FillBar.fillAmount, 0.5f, 0.8f);
            Assert.True(LevelManager.Instance.Game_Elements.LoadingScreen.activeSelf);
            Assert.Equal(4, Scene);
            Do("wait 0.2");
            Assert.Equal(scene, Scene);
            Assert.Equal(2, Game.CurrentLevel);
        }

        [Fact]
        public void RewardedVideoAfterALossUnlocksAndGoesOn()
        {
            Prefs.Level = 2;
            LevelManager manager = Play(2);
            Game.GameStatus = "Loose";
            Do("LevelManager OnLevelCheck", "wait 2.1");
            Assert.True(Printed("ConsoliAds interstitial 3"));
            // The rewarded video unlocks and selects level 3 after a loss on level 2. After 8.1
            // seconds the new scene shows Levels[2], the third level.
            Do("LevelManager ShowRewardedVideo");
            Assert.Equal(3, Prefs.Level);
            Assert.Equal(3, Game.CurrentLevel);
            Do("wait 8.1");
            Assert.True(LevelManager.Instance.Levels[2].LevelObject.activeSelf);
        }
    }
}
