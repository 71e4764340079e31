/*
 * Exercises gameplay scenes through the GameTest helpers: each test loads a scene, drives it with
 * text commands passed to Do, and asserts on quest objectives, UI text, scene indices and objects
 * found by name. Play sets the session status and level before loading Gameplay, so tests that
 * need a given level call it instead of Load. Many timed checks bracket a delay with two waits,
 * one just short of it and one just past it, so both the before and after states are asserted.
 */
using System.Linq;
using EZCameraShake;
using QuestSystem;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class PlayTests : GameTest
    {
        /// <summary>
        /// Both static values are set before Load so the scene starts with them already in place.
        /// </summary>
        static void Play(int level)
        {
            Game.SessionStatus = 1;
            Game.CurrentLevel = level;
            Load("Gameplay");
        }

        /// <summary>
        /// Reads the instruction text from the object named Explanation, which the tutorial tests
        /// compare against each expected step.
        /// </summary>
        static string Said { get { return Find<Text>("Explanation").text; } }

        [Fact]
        public void LevelTwoQuestGoesFromBarracksToHostageToKillsAndWins()
        {
            Play(2);
            Quest quest = Find<Quest>("Quest2");
            GameObject hostage = Obj("Hostage");
            // Reaching the barracks point alone does not advance the first objective; 3 s later it
            // is still 0.
            Do("move Player 0 1 32.6", "wait 3");
            Assert.Equal(0, quest.currentObjective);
            // Hiding the instruction starts the timing: the objective is still 0 at 1.9 s and is 1
            // by 2.1 s.
            Do("LevelManager HideInstruction", "wait 1.9");
            Assert.Equal(0, quest.currentObjective);
            Do("wait 0.2");
            Assert.Equal(1, quest.currentObjective);
            // The camera turns away and back toward the hostage; 0.6 s later the rescue is not yet
            // set, and after a further 0.5 s Rescued is true and the hostage is unparented.
            Do("wait 2.7", "look Camera 0 1 -100", "look Camera 0 1 34", "wait 0.6");
            Assert.NotNull(hostage.transform.parent);
            Assert.False(hostage.GetComponent<Animator>().GetBool("Rescued"));
            Do("wait 0.5");
            Assert.True(hostage.GetComponent<Animator>().GetBool("Rescued"));
            Assert.Null(hostage.transform.parent);
            Assert.Equal(2, quest.currentObjective);
            // Two kills leave Objectives at 1; the third brings it to 0 and prints QuestCompleted.
            Do("wait 2.1", "EventManager TriggerEvent EnemyKilled", "EventManager TriggerEvent EnemyKilled", "wait 0.1");
            Assert.Equal(1, Find<LevelManager>("LevelManager").Objectives);
            Do("EventManager TriggerEvent EnemyKilled");
            Assert.Equal(0, Find<LevelManager>("LevelManager").Objectives);
            Assert.True(Printed("QuestCompleted"));
            // LevelComplete appears between 1.9 and 2.1 s after the last kill.
            Do("wait 1.9");
            Assert.Null(Obj("LevelComplete"));
            Do("wait 0.2");
            Assert.NotNull(Obj("LevelComplete"));
            Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Error"));
        }

        /// <summary>
        /// Level 1 items are only deactivated on pick up while level 3 barrels are destroyed; the
        /// destroyed flag selects which of these the asserts expect.
        /// </summary>
        [Theory]
        [InlineData(1, "Apple Stone CheckPoint", false)]
        [InlineData(3, "Barrel1 Barrel2", true)]
        public void CollectingEveryItemMovesOnToKillsCountedOnlyFromThen(int level, string items, bool destroyed)
        {
            Play(level);
            Quest quest = Find<Quest>("Quest" + level);
            Do("LevelManager HideInstruction", "wait 2.1");
            GameObject[] picked = items.Split(' ').Select(Obj).ToArray();
            // These three kills come before any item is picked up, and the later asserts show they
            // are not counted toward the kill objective.
            Do(Enumerable.Repeat("EventManager TriggerEvent EnemyKilled", 3).ToArray());
            foreach (GameObject item in picked)
            {
                Assert.Equal(0, quest.currentObjective);
                Do(item.name + " PickUp");
            }
            Assert.Equal(1, quest.currentObjective);
            Assert.All(picked, item => Assert.Equal(destroyed, item == null));
            // Unity's overloaded bool on Object makes a destroyed item test as false here instead
            // of failing on activeSelf.
            Assert.All(picked, item => Assert.False(item && item.activeSelf));
            Do("wait 2.1");
            // Objectives still reads 1 after the switch, and only the next three kills bring it to
            // 0.
            Assert.Equal(1, Find<LevelManager>("LevelManager").Objectives);
            Do(Enumerable.Repeat("EventManager TriggerEvent EnemyKilled", 3).ToArray());
            Assert.Equal(0, Find<LevelManager>("LevelManager").Objectives);
        }

        [Fact]
        public void TutorialRunsMovementKeysAndPickUpInOrderThenOpensTheGunShop()
        {
            Load("Tutorial");
            GameObject loading = Find<TutorialManager>("TutorialManager").loading;
            Assert.Equal("Push the joystick to move", Said);
            // With the joystick held, the first step's text is still shown at 0.9 s and has
            // changed by 1.1 s.
            Do("axis Joystick Move X 1", "wait 0.9");
            Assert.Equal("Push the joystick to move", Said);
            Do("wait 0.2");
            Assert.Equal("Jump, then fire", Said);
            // Jump, then fire, then an AmmoPick event complete the remaining steps in order.
            Do("button Jump", "button Fire1", "EventManager TriggerEvent AmmoPick");
            Assert.Equal("You Have Completed The \n\n Training", Said);
            // Up to 4.9 s the loading object stays hidden and scene 7 stays loaded; by 5.1 s it
            // shows, CurrentLevel is reset to 0 and scene 3 is loaded.
            Do("wait 4.9");
            Assert.False(loading.activeSelf);
            Assert.Equal(7, Scene);
            Do("wait 0.2");
            Assert.True(loading.activeSelf);
            Assert.Equal(0, Game.CurrentLevel);
            Assert.Equal(3, Scene);
        }

        [Fact]
        public void TutorialIgnoresKeysBeforeTheirTurnAndStopsAtAMissingOrder()
        {
            Load("Tutorial");
            // Setting the pick-up step's order to 3 means the run never leaves the jump-and-fire
            // text, even after AmmoPick and 6 s.
            Find<PickUpTutorial>("PickUpTutorial").order = 3;
            // Jump and fire pressed before the movement step are ignored; only the Jump pressed
            // after movement finishes counts.
            Do("button Jump", "button Fire1", "axis Joystick Move X 1", "wait 1.1", "button Jump");
            Assert.Equal("Jump, then fire", Said);
            Do("button Fire1", "EventManager TriggerEvent AmmoPick", "wait 6");
            Assert.Equal("Jump, then fire", Said);
            Assert.Equal(7, Scene);
            Assert.DoesNotContain(Engine.Log, line => line.StartsWith("Error"));
        }

        [Fact]
        public void EventHubCallsTheListenersOfANameUntilTheyStop()
        {
            Load("Tutorial");
            int calls = 0;
            UnityAction listener = () => calls++;
            // Triggering and stopping a name with no listeners must not fail; the listener then
            // fires once for Ping, not for Pong, and not again after StopListening.
            EventManager.TriggerEvent("Ping");
            EventManager.StopListening("Ping", listener);
            EventManager.StartListening("Ping", listener);
            Do("EventManager TriggerEvent Ping", "EventManager TriggerEvent Pong");
            Assert.Equal(1, calls);
            EventManager.StopListening("Ping", listener);
            Do("EventManager TriggerEvent Ping");
            Assert.Equal(1, calls);
        }

        [Theory]
        [InlineData(1, 1f, 1f, true)]
        [InlineData(2, 0.8f, 0.5f, false)]
        public void HealthBarFollowsHealthFromASecondOnExceptOnLevelOne(int level, float fill, float later, bool settingText)
        {
            Play(level);
            Image bar = Find<HealthBar>("HealthBar").healthbar;
            Assert.Equal(settingText, Obj("Tittle") != null);
            // The bar stays at 1 up to 1.4 s after hiding the instruction and takes its level
            // value by 1.6 s.
            Do("LevelManager HideInstruction", "wait 1.4");
            Assert.Equal(1f, bar.fillAmount);
            Do("wait 0.2");
            Assert.Equal(fill, bar.fillAmount);
            // Setting healthGui to 250 moves the level 2 bar from 0.8 to 0.5 within 0.5 s, while
            // level 1 stays full.
            Object.FindObjectOfType<HealthText>().healthGui = 250;
            Do("wait 0.5");
            Assert.Equal(later, bar.fillAmount);
        }

        [Fact]
        public void HudButtonsSwitchControlsAndTheRewardedVideoGoesToTheNextLevel()
        {
            Play(2);
            // Level 2 is stored so the rewarded video can be seen raising it to 3.
            Prefs.Level = 2;
            Do("LevelManager HideInstruction");
            Assert.Null(Obj("ReloadButton"));
            Do("Setting_Btn OnSettingBtn", "Setting_Btn OnActiveRun");
            Assert.Null(Obj("SettingPanel"));
            Assert.Null(Obj("Joystick"));
            Assert.NotNull(Obj("Run"));
            Do("Setting_Btn OnSettingBtn");
            Assert.NotNull(Obj("SettingPanel"));
            Do("Setting_Btn OnActivejoyStick");
            Assert.Null(Obj("SettingPanel"));
            Assert.Null(Obj("Run"));
            Assert.NotNull(Obj("Joystick"));
            // Time is paused so OnCancel can be seen restoring timeScale to 1 and closing
            // VideoDialog.
            Time.timeScale = 0;
            Do("WatchVideo OnCancel");
            Assert.Equal(1, Time.timeScale);
            Assert.Null(Obj("VideoDialog"));
            Do("WatchVideo ShowRewardedVideo");
            Assert.Equal(3, Game.CurrentLevel);
            Assert.Equal(3, Prefs.Level);
            Assert.NotNull(Obj("Loading"));
            // The Level2 objects remain up to 7.9 s after the rewarded video and Level3 appears by
            // 8.1 s.
            Do("wait 7.9");
            Assert.NotNull(Obj("Level2"));
            Do("wait 0.2");
            Assert.NotNull(Obj("Level3"));
        }

        [Fact]
        public void DummyTankSeatsThePlayerTypesTheObjectiveAndTheTankButtonLeaves()
        {
            Play(2);
            GameObject dummy = Obj("DummyTank"), hud = Obj("HUD");
            // Walking the player into the dummy tank starts a fade; 1 s later the player sits at
            // TankSeat with the dummy and HUD hidden and TankUI shown.
            Do("LevelManager HideInstruction", "move Player 20 1 0");
            Assert.NotNull(Obj("FadeOut"));
            Do("wait 1");
            Assert.Equal(Obj("TankSeat").transform.position, Obj("Player").transform.position);
            Assert.False(dummy.activeSelf || hud.activeSelf);
            Assert.Null(Obj("FadeOut"));
            Assert.NotNull(Obj("TankUI"));
            Text typed = Find<PlayerScript>("Player").objectiveText;
            // The objective is typed one character at a time: Dialogue shows at 0.5 s, S by 0.62
            // s, Sh by 0.76 s and the full line within 2 s more.
            Do("wait 0.5");
            Assert.NotNull(Obj("Dialogue"));
            Do("wait 0.12");
            Assert.Equal("S", typed.text);
            Do("wait 0.14");
            Assert.Equal("Sh", typed.text);
            Do("wait 2");
            Assert.Equal("Shell the barracks", typed.text);
            // The tank button returns the player: after 1 s the dummy and HUD are active again and
            // TankUI and Dialogue are gone.
            Do("TankUI PlayerTransform", "wait 1");
            Assert.True(dummy.activeSelf && hud.activeSelf);
            Assert.Null(Obj("TankUI"));
            Assert.Null(Obj("Dialogue"));
        }

        [Fact]
        public void DiverReachingTheFinishHandsOverToTheMainPlayer()
        {
            Load("Gameplay");
            bl_MiniMapItem marker = Find<bl_MiniMapItem>("Finish");
            // Reaching the finish removes Diver, brings up the main player objects, retargets the
            // minimap to Player and hides the Finish marker.
            Do("move Diver 0 1 -60");
            Assert.Null(Obj("Diver"));
            Assert.All(new[] { "MainPlayer", "Controls", "CrossHair", "Guards" }, name => Assert.NotNull(Obj(name)));
            Assert.Same(Obj("Player"), Find<bl_MiniMap>("MiniMap").m_Target);
            Assert.Null(Obj("Finish"));
            Assert.False(marker.markerShown);
        }

        [Theory]
        [InlineData(true, "Diver")]
        [InlineData(false, "Player")]
        public void FinishIgnoresADecidedLevelOrAnotherBody(bool decided, string tag)
        {
            Load("Gameplay");
            // Either a decided level or a body not tagged Diver leaves the diver in place and the
            // finish unused.
            Game.isLevelWinOrLose = decided;
            Obj("DiverBody").tag = tag;
            Do("move Diver 0 1 -60");
            Assert.NotNull(Obj("Diver"));
            Assert.Null(Obj("MainPlayer"));
            Assert.NotNull(Obj("Finish"));
        }

        [Fact]
        public void LevelPropsAnimateShakeHoldHandsAndSwapTheEnvironment()
        {
            Play(2);
            Image caustics = Find<Image>("Caustics");
            Do("LevelManager HideInstruction");
            // The caustic sprites cycle through three frames and are back to Caustic1 0.1 s after
            // the start.
            Assert.Equal("Caustic1", caustics.sprite.name);
            Do("wait 0.02");
            Assert.Equal("Caustic2", caustics.sprite.name);
            Do("wait 0.04");
            Assert.Equal("Caustic3", caustics.sprite.name);
            Do("wait 0.04");
            Assert.Equal("Caustic1", caustics.sprite.name);
            // On level 2 the Environment object is replaced by WareHouse.
            Assert.Null(Obj("Environment"));
            Assert.NotNull(Obj("WareHouse"));
            Do("wait 1");
            Assert.Equal(Obj("Cart").transform.position, Obj("Rocket").transform.position);
            Animator gate = Find<Animator>("Gate");
            // The gate animator switches on only past z -24: -23.9 leaves it off and -24.1 turns
            // it on.
            Do("move Player 30 1 -23.9");
            Assert.False(gate.enabled);
            Do("move Player 30 1 -24.1");
            Assert.True(gate.enabled);
            Do("Shake Camera_Shake");
            Assert.Equal(new[] { 50f, 50f, 2f, 2f }, CameraShaker.Instance.Shakes.Last());
            Animator hands = Find<Animator>("Soldier");
            Assert.Equal(1, hands.GetIKPositionWeight(AvatarIKGoal.LeftHand));
            Assert.Equal(Obj("LeftHand").transform.position, hands.GetIKPosition(AvatarIKGoal.LeftHand));
            SetHandIk ik = Find<SetHandIk>("Soldier");
            // Switching IK off, or leaving it on with no left hand object, both leave the left
            // hand weight at 0 a frame later.
            ik.ikActive = false;
            Do("wait 0.02");
            Assert.Equal(0, hands.GetIKPositionWeight(AvatarIKGoal.LeftHand));
            ik.leftHandObj = null;
            ik.ikActive = true;
            Do("wait 0.02");
            Assert.Equal(0, hands.GetIKPositionWeight(AvatarIKGoal.LeftHand));
            Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Error"));
        }

        [Fact]
        public void IronCarRestartsTheLevelOnceInTheTriggerAndThePlayerWandersOff()
        {
            Play(2);
            // Player and IronCar in the trigger together do not restart the level; the player
            // leaving does, and after 8 s scene 4 has been logged twice, the first load plus one
            // restart.
            Do("LevelManager HideInstruction", "move Player -20 1 26", "move IronCar -20 1 20", "wait 1");
            Assert.Null(Obj("Loading"));
            Do("move Player 0 1 0");
            Assert.NotNull(Obj("Loading"));
            Do("wait 8");
            Assert.Equal(2, Engine.Log.Count(line => line == "Scene 4 Gameplay"));
        }

        [Fact]
        public void PersistentPlayerOutlivesAReloadAndItsCopyGoes()
        {
            Load("Gameplay");
            PlayerPresistence kept = Find<PlayerPresistence>("PersistentPlayer");
            // Reloading Gameplay makes a second PersistentPlayer, and a frame later only the first
            // instance remains.
            Load("Gameplay");
            Do("wait 0.02");
            Assert.Same(kept, Object.FindObjectsOfType<PlayerPresistence>().Single());
        }
    }
}
