// The example host's level scenes: Gameplay (scenes 4 and 6) and Tutorial (scene 7).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EZCameraShake;
using QuestSystem;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the gameplay scene, which Register uses for both Gameplay and GameplayMode2. It
        /// builds the Canvas texts and panels, a player rig and a diver rig, and a LevelManager
        /// wired to those objects. It then builds ten levels, each with its quest, followed by the
        /// tank, props and helpers that stand outside the levels.
        /// </summary>
        public static void Gameplay()
        {
            GameObject canvas = Obj("Canvas");
            // Path makes each segment that is missing. Label reuses an existing Text, so later
            // calls on the same path, such as InstructionText below, get the object made here and
            // not a second one.
            foreach (string path in new[] { "FinalComplete/Title/Text (1)", "HUD/Setting_Btn/Tittle/Text", "Instructions/BG/Instruction", "Instructions/Close/Text", "LevelComplete/Title/Text", "LevelFailed/Resume/Text", "LevelFailed/Title/Text", "Loading/FillBArbg/Text", "Pause/Title/Text", "Tutorial/1/Text", "Tutorial/2/Text", "Tutorial/3/Text", "Tutorial/5/Text" })
            {
                Label(canvas, path);
            }
            // These run after the labels, so Path finds the existing panels and hides them.
            // Game_Elements and the settings button later reference these same hidden objects.
            foreach (string path in new[] { "FinalComplete", "Instructions", "LevelComplete", "LevelFailed", "Loading", "Pause", "HUD/Setting_Btn/Tittle" })
            {
                Path(canvas, path).SetActive(false);
            }
            GameObject cutscene = Obj("Cutscene");
            Label(cutscene, "Canvas/Panel/Text (1)");
            Label(cutscene, "Canvas/Panel/Text");

            // HUD already exists from the label paths above, so this returns it rather than making
            // a new one.
            GameObject hud = Path(canvas, "HUD");
            GameObject controls = Obj("Controls", hud, false);
            GameObject crossHair = Obj("CrossHair", hud, false);
            HealthBar health = Add<HealthBar>("HealthBar", hud);
            // The Image is added to the HealthBar's own object, not to a child.
            health.healthbar = health.gameObject.AddComponent<Image>();
            SettingBtnScript settings = Path(hud, "Setting_Btn").AddComponent<SettingBtnScript>();
            settings.settingPanel = Obj("SettingPanel", canvas, false);
            settings.joystickBtn = Obj("Joystick", hud);
            settings.runBtn = Obj("Run", hud, false);
            settings.Text = Path(hud, "Setting_Btn/Tittle");
            Add<Reload_btn>("Reload", hud).reload_btn = Obj("ReloadButton", hud);
            Add<WatchVideoScript>("WatchVideo", canvas).VideoDilog = Obj("VideoDialog", canvas);
            ProjctorCaustics caustics = Add<ProjctorCaustics>("Caustics", canvas);
            caustics.gameObject.AddComponent<Image>();
            caustics.frames = new[] { Art("Caustic1"), Art("Caustic2"), Art("Caustic3") };

            // MainPlayer starts inactive; the player body, its camera and its weapons all sit
            // under it.
            GameObject mainPlayer = Obj("MainPlayer", null, false);
            GameObject player = Box(Obj("Player", mainPlayer), Vector3.zero, 1.5f);
            player.tag = "Player";
            player.AddComponent<FPSPlayer>();
            player.AddComponent<Rigidbody>();
            player.AddComponent<HealthText>().healthGui = 400;
            GameObject camera = Obj("Camera", player);
            camera.tag = "MainCamera";
            camera.AddComponent<CameraShaker>();
            GameObject weapons = Obj("Weapons", player);
            weapons.AddComponent<PlayerWeapons>();
            SetWeapon setWeapon = weapons.AddComponent<SetWeapon>();
            setWeapon.maxWeapon = 4;
            // The lambda ignores i; Range only counts out four WeaponBehavior components on one
            // object, matching maxWeapon 4.
            setWeapon.wB = Enumerable.Range(0, 4).Select(i => weapons.AddComponent<WeaponBehavior>()).ToArray();

            // The diver is a separate, active rig with its own MainCamera-tagged camera, placed at
            // z -100, away from the player at the origin.
            GameObject diver = Obj("Diver");
            GameObject diverBody = Box(Obj("DiverBody", diver), Vector3.zero, 1.5f);
            diverBody.tag = "Diver";
            diverBody.AddComponent<HealthText>();
            GameObject diverCam = Obj("DiverCam", diver);
            diverCam.tag = "MainCamera";
            diverCam.AddComponent<Camera>();
            diverCam.AddComponent<CameraShaker>();
            diver.transform.position = new Vector3(0, 1, -100);

            GameObject managerObject = Obj("LevelManager");
            LevelManager manager = managerObject.AddComponent<LevelManager>();
            SetPlayer setPlayer = managerObject.AddComponent<SetPlayer>();
            LevelObjectives tanks = managerObject.AddComponent<LevelObjectives>();
            // Character1 to Character4 go under the player; the two companions are inactive root
            // objects, and the manager is given the first one.
            setPlayer.Players = Enumerable.Range(1, 4).Select(i => Obj("Character" + i, player)).ToArray();
            setPlayer.Companion = new[] { Obj("Companion1", null, false), Obj("Companion2", null, false) };
            manager.PlayerMain = player;
            manager.MainPlayer = mainPlayer;
            manager.DiverPlayer = diver;
            manager.playerCompanion = setPlayer.Companion[0];
            manager.FpsCotrols = controls;
            manager.crossHire = crossHair;
            // The player's camera object receives its Camera component only here, after
            // CameraShaker was added above.
            manager.FPSCamera = camera.AddComponent<Camera>();
            manager.minimap = Add<bl_MiniMap>("MiniMap", canvas);
            manager.killcountText = Label(hud, "KillCount");
            manager.typing = Add<AudioSource>("Typing", canvas);
            // Path finds FillBArbg, which was made by the label path "Loading/FillBArbg/Text". The
            // fill starts at 0.
            manager.FillBar = Path(canvas, "Loading/FillBArbg").AddComponent<Image>();
            manager.FillBar.fillAmount = 0;
            manager.Game_Elements = new Game_Dialogues
            {
                objectivesText = Label(hud, "Objective"),
                InstructionText = Label(canvas, "Instructions/BG/Instruction"),
                Timer_txt = Label(hud, "Timer"),
                Instruction_Panel = Path(canvas, "Instructions"),
                LevelFailed = Path(canvas, "LevelFailed"),
                LevelComplete = Path(canvas, "LevelComplete"),
                FinalComplete = Path(canvas, "FinalComplete"),
                LoadingScreen = Path(canvas, "Loading"),
                timeObjectiveBar = Add<Slider>("TimeBar", hud, false)
            };
            // CountDown is an inactive root object. The two clips are bare AudioClips that carry
            // only a name.
            manager.SFX_Elements = new SFX_Objects
            {
                CoundDownSFX = Add<AudioSource>("CountDown", null, false).gameObject,
                Background_SFX = Add<AudioSource>("BackgroundMusic").gameObject,
                FXAudioSource = Add<AudioSource>("FX"),
                LevelCompleteSFX = new AudioClip { name = "LevelComplete" },
                LevelFailedSFX = new AudioClip { name = "LevelFailed" }
            };
            // Enemy1 to Enemy5 are inactive root objects.
            manager.EnemiesPrefab = Enumerable.Range(1, 5).Select(i => Obj("Enemy" + i, null, false)).ToArray();
            // The loop below fills all ten slots, with index i holding level i + 1.
            manager.Levels = new Level_Data[10];

            Obj("EventManager").AddComponent<EventManager>();
            QuestManager quests = Add<QuestManager>("QuestManager");
            quests.quest = new Quest[10];
            tanks.conan = new GameObject[4];
            tanks.ObjectivesText = new[] { "Drive to the base", "Shell the barracks", "Shell the armory", "Shell the tower" };
            // Each level is an inactive root. Its ground is 200 by 200, with its top at y 0: the
            // center is at -0.5 and the height is 1.
            for (int i = 0; i < 10; i++)
            {
                GameObject level = Obj("Level" + (i + 1), null, false);
                Collider ground = Obj("Ground", level).AddComponent<Collider>();
                ground.center = new Vector3(0, -0.5f, 0);
                ground.size = new Vector3(200, 1, 200);
                // Enemy group sizes: i = 2 gives 4 and 3; any other i below 5 gives 2 and 3; i
                // from 5 to 9 gives 3 and 5.
                int[] groups = i == 2 ? new[] { 4, 3 } : i < 5 ? new[] { 2, 3 } : new[] { 3, 5 };
                LevelsScript script = level.AddComponent<LevelsScript>();
                // Each group object is named after its size and starts inactive. It sits at x 40
                // and z 40 - 30g, so group 0 is at z 40 and group 1 is at z 10.
                script.enemiesGroups = groups.Select((n, g) => new EnemyGroups { enemyGroup = At(Add<SetEnemyGroup>(n.ToString(), level, false).gameObject, 40, 0, 40 - 30 * g), enemiesInGroup = n }).ToArray();
                // isTimeBased holds for i = 1, 4 and 7, which are levels 2, 5 and 8. Levels 1 to 4
                // get 60 for LevelTime and the rest get 90.
                manager.Levels[i] = new Level_Data { LevelObject = level, SpawnPoint = At(Obj("Spawn", level), 0, 1, 0).transform, Objective = 1, isTimeBased = i % 3 == 1, LevelTime = i < 4 ? 60 : 90, Instruction = "Level " + (i + 1) };
                // Only the first four levels get a dummy tank, which fills the four conan slots
                // that pair with the four ObjectivesText entries. Each tank is a size-3 trigger at
                // (20, 2, 0).
                if (i < 4)
                {
                    tanks.conan[i] = Box(Obj("DummyTank", level), new Vector3(20, 2, 0), 3, true);
                    tanks.conan[i].tag = "DummyTank";
                }

                // Each quest is inactive under QuestManager, and quests.quest[i] lines up with
                // manager.Levels[i].
                Quest quest = Add<Quest>("Quest" + (i + 1), quests.gameObject, false);
                quest.startQuest = true;
                quest.questInfo = new QuestInformation();
                quest.objectives = new List<QuestObjective>();
                quests.quest[i] = quest;
                // In level 1, the collection goal of 3 has three children: Apple, Stone and
                // CheckPoint. The finish trigger at z -60 is given the player, controls, guards,
                // diver camera and tutorial panel.
                if (i == 0)
                {
                    GameObject collect = Goal<CollectionObjectives>(quest, "Collect the supplies", "collectAmount", 3);
                    Add<Apple>("Apple", collect);
                    Add<Stone>("Stone", collect);
                    Add<CheckPoint>("CheckPoint", collect);
                    FinishCollider finish = Box(Obj("Finish", level), new Vector3(0, 2, -60), 3, true).AddComponent<FinishCollider>();
                    finish.gameObject.AddComponent<bl_MiniMapItem>();
                    finish.MainPlayer = mainPlayer;
                    finish.FpsControlls = controls;
                    finish.Enemy = Obj("Guards", level, false);
                    finish.divercam = diverCam;
                    finish.tutorial = Path(canvas, "Tutorial");
                }
                // In level 2, the location goal comes before the timed goal in quest.objectives,
                // because Goal appends in call order. The hostage sits on layer 8, next to the
                // timed goal at (0, 1, 34).
                if (i == 1)
                {
                    Goal<LocationObjectives>(quest, "Reach the barracks", "targetLocation", At(Obj("Barracks", level), 0, 0, 30).transform).AddComponent<bl_MiniMapItem>();
                    At(Goal<TimedObjective>(quest, "Free the hostage", "totalPragress", 1f), 0, 1, 34);
                    GameObject hostage = Box(Obj("Hostage", level), new Vector3(0, 1, 34), 1);
                    hostage.layer = 8;
                    hostage.AddComponent<Animator>();
                    Add<gunchanger>("GunChanger", level).playerweapon = weapons;
                }
                // In level 3, collectAmount 2 matches the two Killable barrels placed under the
                // goal object.
                if (i == 2)
                {
                    GameObject destroy = Goal<CollectionObjectives>(quest, "Destroy the ammo barrels", "collectAmount", 2);
                    Add<Killable>("Barrel1", destroy);
                    Add<Killable>("Barrel2", destroy);
                    Add<GiveSniper>("Sniper", level).playerWeapon = weapons;
                    script.Rescue = Obj("Rescue", level, false);
                }
                // Every level gets this kill goal last. Level 1 needs 2 kills and the others need
                // 3; the same condition sets both the text and killAmount.
                Goal<KillEnemyObjective>(quest, "Kill " + (i == 0 ? 2 : 3) + " enemies", "killAmount", i == 0 ? 2 : 3);
            }

            // The chained assignments give PlayerScript and tankButtonsScript the same references.
            // Only tankEntry gets objectiveText, a Text on the shared Dialogue object.
            PlayerScript tankEntry = player.AddComponent<PlayerScript>();
            tankButtonsScript tankExit = Add<tankButtonsScript>("TankUI", canvas, false);
            tankEntry.palyerCanvas = tankExit.palyerCanvas = hud;
            tankEntry.TankUI = tankExit.TankUI = tankExit.gameObject;
            tankEntry.Playertank = tankExit.Playertank = Obj("Tank", null, false);
            tankEntry.FadeOut = tankExit.fadeout = Obj("FadeOut", canvas, false);
            tankEntry.crossHair = tankExit.crossHair = crossHair;
            tankEntry.levelObjectives = tankExit.levelObjectives = tanks;
            tankEntry.Dialogue = tankExit.Dialogue = Obj("Dialogue", canvas, false);
            tankEntry.objectiveText = tankEntry.Dialogue.AddComponent<Text>();
            tankEntry.PlayerPosition = At(Obj("TankSeat"), -50, 1, 0);

            // The trigger is at (-20, 2, 20), and the iron car sits 20 units further along z.
            IronCarTrigger ironTrigger = Box(Obj("IronCarTrigger"), new Vector3(-20, 2, 20), 3, true).AddComponent<IronCarTrigger>();
            ironTrigger.player = player.transform;
            ironTrigger.ironcar = Box(Obj("IronCar"), new Vector3(-20, 1, 40), 2).transform;
            ironTrigger.ironcar.tag = "IronCar";
            PlayerCollision gateZone = At(Obj("GateZone"), 30, 1, -30).AddComponent<PlayerCollision>();
            gateZone.player = player.transform;
            gateZone.gate = Obj("Gate");
            // The gate's Animator starts disabled.
            gateZone.gate.AddComponent<Animator>().enabled = false;
            RocketTransform rocket = At(Obj("Rocket"), 100, 0, 300).AddComponent<RocketTransform>();
            rocket.cart = At(Obj("Cart"), 100, 0, 100).transform;
            Add<StartShake>("Shake");
            SetHandIk hands = Add<SetHandIk>("Soldier");
            hands.gameObject.AddComponent<Animator>();
            hands.ikActive = true;
            hands.leftHandObj = At(Obj("LeftHand", hands.gameObject), -0.5f, 1.5f, 0).transform;
            hands.rightHandObj = At(Obj("RightHand", hands.gameObject), 0.5f, 1.5f, 0).transform;
            ForOptimization optimization = Add<ForOptimization>("Optimization");
            optimization.environment = Obj("Environment");
            optimization.WareHouse = Obj("WareHouse", null, false);
            Add<PlayerPresistence>("PersistentPlayer");
        }

        /// <summary>
        /// The three tutorial steps get explanations. KeyTutorial has order 1 and PickUpTutorial
        /// has order 2, while MovementTutorial keeps its default order.
        /// </summary>
        public static void TutorialScene()
        {
            GameObject canvas = Obj("Canvas");
            TutorialManager manager = Add<TutorialManager>("TutorialManager");
            manager.expText = Label(canvas, "Explanation");
            manager.loading = Obj("Loading", canvas, false);
            MovementTutorial movement = Add<MovementTutorial>("MovementTutorial");
            movement.movementTime = 1;
            movement.explanation = "Push the joystick to move";
            KeyTutorial keys = Add<KeyTutorial>("KeyTutorial");
            keys.order = 1;
            keys.keys = new List<string> { "Jump", "Fire1" };
            keys.explanation = "Jump, then fire";
            PickUpTutorial pickUp = Add<PickUpTutorial>("PickUpTutorial");
            pickUp.order = 2;
            pickUp.explanation = "Pick up the ammo";
            Obj("EventManager").AddComponent<EventManager>();
        }

        /// <summary>
        /// Sets the world position and returns the same object, so calls can be chained.
        /// </summary>
        static GameObject At(GameObject go, float x, float y, float z)
        {
            go.transform.position = new Vector3(x, y, z);
            return go;
        }

        /// <summary>
        /// Places the object and adds a cube collider whose edge is size; for example, size 3 gives
        /// 3 by 3 by 3. It returns the object for chaining.
        /// </summary>
        static GameObject Box(GameObject go, Vector3 position, float size, bool trigger = false)
        {
            go.transform.position = position;
            Collider box = go.AddComponent<Collider>();
            box.size = Vector3.one * size;
            box.isTrigger = trigger;
            return go;
        }

        /// <summary>An inactive objective under the quest, with its description and one private inspector value.</summary>
        static GameObject Goal<T>(Quest quest, string description, string field, object value) where T : QuestObjective
        {
            // The objective is named after its type and starts inactive under the quest's object.
            // Appending it to quest.objectives makes the order of Goal calls the objective order.
            T goal = Add<T>(typeof(T).Name, quest.gameObject, false);
            Set(goal, "description", description);
            Set(goal, field, value);
            quest.objectives.Add(goal);
            return goal.gameObject;
        }

        /// <summary>
        /// Walks from the runtime type up through its base types. With DeclaredOnly, each level is
        /// checked on its own, so a private field declared on a base class is still found, and the
        /// most derived match wins. If no type declares the field, nothing is written. For example,
        /// "collectAmount" with a boxed 3 is written to CollectionObjectives' private int.
        /// </summary>
        static void Set(object target, string field, object value)
        {
            for (System.Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    info.SetValue(target, value);
                    return;
                }
            }
        }
    }
}
