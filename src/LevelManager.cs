/*
 * Drives one gameplay scene. It takes the current level from the shared GameManager, places the
 * player, activates that level's object, shows the instruction panel with time frozen, and can run
 * a once-per-second countdown. Kills and objective changes arrive through SetKillCount and
 * OnLevelCheck; after two seconds these show the won or failed panel, record progress in
 * Preferences, send analytics and ads, and freeze time again. Panel buttons reload a scene after
 * an eight-second loading bar. Start indexes Levels with the Current value that Awake sets, so
 * Awake must run first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using GameAnalyticsSDK;

public class LevelManager : MonoBehaviour
{
    [Header("Main Player", order = 1)]
    public GameObject PlayerMain;

    [Header("Game Dialogues")]
    public Game_Dialogues Game_Elements;

    [Header("SFX Objects")]
    public SFX_Objects SFX_Elements;

    [Header("Game Levels")]
    public Level_Data[] Levels;

    public GameObject[] EnemiesPrefab;

    /// <summary>
    /// Static, so it stays false after the first Start in the process; the SceneName switch in
    /// Start runs once per launch, not once per level load.
    /// </summary>
    public static bool isfromStart=true;

    [Header("Debug Values")]
    [Range(1, 10)]
    public int StartLevel = 1;

    [Range(1, 5)]
    public int VehicalNo = 1;

    public Transform[] CutSceneCamPos;

    public GameObject CutsceneCamera;

    public Camera FPSCamera;


    public int Killedcount = 0;

    public CanvasGroup[] canvases;

    /// <summary>
    /// 1-based level number copied in Awake; every Levels lookup subtracts 1, so level 3 reads
    /// Levels[2].
    /// </summary>
    private int Current;
    private bool isTimerEnabled;
    private GameObject player;

   

    /// <summary>
    /// Seconds left, loaded from the level data in ActivateLevel and counted down by GameTimer.
    /// </summary>
    public float LevelTime;

    /// <summary>
    /// Remaining objectives; OnLevelCheck treats zero or less as a win, and LevelsScript sets it to
    /// 0 once its last enemy group is cleared.
    /// </summary>
    public int Objectives;

    public bool isMode2 = false;

    public GameObject MainPlayer;
    public GameObject DiverPlayer;
    public GameObject playerCompanion;
    public GameObject FpsCotrols;
    public GameObject crossHire;

    public bl_MiniMap minimap;

    public Text killcountText;

    public int currentLevelMaxEnemies;
    private static LevelManager instance;
    /// <summary>
    /// ins is the text to type, ins1 the part typed so far, and count the index of the next
    /// character, all used by waitforText.
    /// </summary>
    private string ins;
    private string ins1;
    private int count;
    public AudioSource typing;
    /// <summary>
    /// Set by HideInstruction so that waitforText stops adding characters.
    /// </summary>
    private  bool hideins=false;
    private bool ispause = false;
    public Image FillBar;
    private AudioSource[] allAudioSource;
    public bool usingBusSelection = false;



    #region Singleton

    public static LevelManager Instance
    {
        get
        {
          

            // Finds the scene's LevelManager on first use and caches it. A destroyed Unity object
            // compares equal to null, so after a scene reload the search runs again instead of
            // returning the old instance.
            if (instance == null)
            {
                instance = FindObjectOfType<LevelManager>();
            }
            return instance;
        }
    }
    #endregion
    void Awake()
    {
        AdmobBigBannerAd.Instance.hideBigBanner();
        // NextLevel sets SessionStatus to 1. Any other value makes the inspector debug level and
        // vehicle override the shared values.
        if (GameManager.Instance.SessionStatus != 1)
        {
            GameManager.Instance.CurrentLevel = StartLevel;
            BusSelection.vehicleNumber = VehicalNo - 1;
            
        }

        Current = GameManager.Instance.CurrentLevel;


        // Mode 2, and every level after the first, starts on foot. The diver is hidden and the
        // main player, FpsCotrols and crosshair are enabled, with the minimap following the
        // FPSPlayer, the same switch FinishCollider makes.
        if (GameManager.Instance.isMode2)
        {
            DiverPlayer.SetActive(false);
            MainPlayer.SetActive(true);
            FpsCotrols.SetActive(true);
            minimap.m_Target = MainPlayer.GetComponentInChildren<FPSPlayer>().gameObject;
            crossHire.SetActive(true);
        }
        if (GameManager.Instance.CurrentLevel > 1)
        {
            DiverPlayer.SetActive(false);
            MainPlayer.SetActive(true);
            FpsCotrols.SetActive(true);
            minimap.m_Target = MainPlayer.GetComponentInChildren<FPSPlayer>().gameObject;
            crossHire.SetActive(true);
        }

      
    }

    void Start()
    {
        if (GameManager.Instance.isMode2)
        {
            // ActivateLevel later overwrites both Objectives and this target from the level data.
            currentLevelMaxEnemies = Objectives;
        }

        // GameManager outlives the previous scene, so its result flags are cleared here to keep a
        // past win, loss or game over out of this level.
        GameManager.Instance.GameStatus =null;
        GameManager.Instance.gameover = false;
        GameManager.Instance.isLevelWinOrLose = false;

        if (Levels[Current-1].isTimeBased)
        {
            isTimerEnabled = true;
        }
        else
        {
            isTimerEnabled = false;
        }

        if (isfromStart)
        {
            isfromStart = false;
            // Advances SceneName one step: None and GunSelection go to LevelSelection,
            // LevelSelection goes to CharactorSelection, and CharactorSelection goes to
            // GunSelection. Other values stay unchanged.
            switch(GameManager.Instance.SceneName)
            {
                case DailougeON.None://Main Menu to level selection
                    GameManager.Instance.SceneName = DailougeON.LevelSelection;
                   

                    break;

                case DailougeON.LevelSelection://from level selection
                    GameManager.Instance.SceneName = DailougeON.CharactorSelection;
                    
                    break;

                case DailougeON.GunSelection://gun shop
                    GameManager.Instance.SceneName = DailougeON.LevelSelection;
                   
                    break;

                case DailougeON.CharactorSelection://charactor shop
                    GameManager.Instance.SceneName = DailougeON.GunSelection;
                    break;
            }

            
        }
        // Placement and level activation fill Objectives and LevelTime before ShowInstruction sets
        // timeScale to 0.
        SpawnPlayer();
        ActivateLevel();
            ShowInstruction();
        if (isTimerEnabled)
        {
            // Calls GameTimer every second; OnLevelStatus stops it with CancelInvoke.
            InvokeRepeating("GameTimer", 0, 1);
        }
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "Level_" + Current);
	}

    void OnEnable()
    {
        // Subscribed on enable and removed in OnDisable, so the static event holds no handler of a
        // disabled or destroyed manager.
        ConsoliAds.onRewardedVideoAdCompletedEvent += RewardedVideoComplete;
    }

    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= RewardedVideoComplete;
    }

  
    /// <summary>
    /// Types the instruction one character each 0.1 s by appending ins[count], playing the typing
    /// sound and showing the partial text. It restarts itself while characters remain and
    /// HideInstruction has not been called. ins, ins1 and count must be set before it starts.
    /// </summary>
    IEnumerator waitforText()
    {
        yield return new WaitForSeconds(0.1f);
        if (!hideins)
        {
            ins1 = ins1 + ins[count];
            typing.Play();
            Game_Elements.InstructionText.text = ins1;
            count++;


            if (count < ins.Length && !hideins)
            {
                 StartCoroutine("waitforText");
            }
        }


    }
    /// <summary>
    /// Adds increment to the total and redraws the counter as kills/target, so 3 kills of 8 show
    /// 3/8. An increment of 0 only refreshes the text.
    /// </summary>
    public void SetKillCount(int increment)
    {
        print("called");
        Killedcount += increment;
        killcountText.text = Killedcount+"/"+currentLevelMaxEnemies;
    }



    void SpawnPlayer()
    {
        // Both branches put the player on the level's spawn point, and the companion 10 units
        // further along world Z with the same rotation.
        if (usingBusSelection)
        {
            Debug.Log(BusSelection.vehicleNumber);
            PlayerMain.transform.position = Levels[Current - 1].SpawnPoint.position;
            PlayerMain.transform.rotation = Levels[Current - 1].SpawnPoint.rotation;

            if (playerCompanion)
            {
                playerCompanion.transform.position = new Vector3(Levels[Current - 1].SpawnPoint.position.x,
                                                                 Levels[Current - 1].SpawnPoint.position.y,
                                                                 Levels[Current - 1].SpawnPoint.position.z + 10
                                                                 );
                playerCompanion.transform.rotation = Levels[Current - 1].SpawnPoint.rotation;
                playerCompanion.SetActive(true);
                
            }
            
          
        }
        else
        {

            PlayerMain.transform.position = Levels[Current - 1].SpawnPoint.position;
            PlayerMain.transform.rotation = Levels[Current - 1].SpawnPoint.rotation;

            if (playerCompanion)
            {
                playerCompanion.transform.position = new Vector3(Levels[Current - 1].SpawnPoint.position.x,
                                                                 Levels[Current - 1].SpawnPoint.position.y,
                                                                 Levels[Current - 1].SpawnPoint.position.z + 10
                                                                 );
                playerCompanion.transform.rotation = Levels[Current - 1].SpawnPoint.rotation;
                playerCompanion.SetActive(true);
            }
           
        }

        // In level 3 of mode 2 the companion placed above is hidden again; LevelsScript can show a
        // Rescue object in that level.
        if (GameManager.Instance.CurrentLevel == 3 && GameManager.Instance.isMode2)
        {
            playerCompanion.SetActive(false);
        }
       
      
    }

    void ActivateLevel()
    {
        // Turns off every level object, then turns on only the current one, so exactly one level
        // is live.
        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].LevelObject.SetActive(false);
        }

         Levels[Current - 1].LevelObject.SetActive(true);

        Objectives = Levels[Current - 1].Objective;
        LevelTime = Levels[Current - 1].LevelTime;
        if (GameManager.Instance.isMode2)
        {
            currentLevelMaxEnemies = Levels[Current - 1].Objective;
            // Resets the displayed target to the level's Objective, for example 0/6.
            SetKillCount(0);
        }
            

            
    }

    public void ShowInstruction()
    {

        // Sets fixed text on UI children reached by path under the Canvas and Cutscene objects,
        // which are looked up by name; every call passes 0 as the last argument.
        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Canvas"), "FinalComplete/Title/Text (1)", 
           "干得好的士兵。",0); //Well Done Soldier.

        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Canvas"), "HUD/Setting_Btn/Tittle/Text",
            "移动设置",0); //Move Settings

        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Canvas"), "Instructions/BG/Instruction",
            "成功登陆敌区，进入敌方营地。",0); //Move into enemy base

        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Canvas"), "Instructions/Close/Text",
           "点击继续",0); //Click to continue

        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Canvas"), "LevelComplete/Title/Text",
           "干得好的士兵。",0); //Well done soldier.

        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Canvas"), "LevelFailed/Resume/Text",
          "观看视频广告以继续",0);

        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Canvas"), "LevelFailed/Title/Text",
         "士兵！继续努力",0);//Soldier! Keep Trying

        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Canvas"), "Loading/FillBArbg/Text",
          "加载。。。",0);//Loading....

        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Canvas"), "Pause/Title/Text",
          "确定退出？",0); //Are you sure to quit ?

        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Canvas"), "Tutorial/1/Text",
         "冲刺",0); //Sprint

        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Canvas"), "Tutorial/2/Text",
          "蜷缩",0);//Crouch

        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Canvas"), "Tutorial/3/Text",
         "变焦",0); //Zoom

        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Canvas"), "Tutorial/5/Text",
         "更改模式",0);//Change Mode

        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Cutscene"), "Canvas/Panel/Text (1)",
          "清除该地区的敌人",0); //Clear enemies in the area

        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Cutscene"), "Canvas/Panel/Text",
          "你的同伴是来帮你的！！",0); //Your partner is here to help you!!

        // The level data's instruction is the default, but levels 1 to 10 each replace it with a
        // fixed string below.
        Game_Elements.InstructionText.text = Levels[Current - 1].Instruction;

        //1
        if (Current==1)
        {
            Game_Elements.InstructionText.text = (   "成功登陆敌区，进入敌方营地");//Move into enemy base
               
        }
        //2
        if (Current==2)
        {
            Game_Elements.InstructionText.text = (   "到达敌人的营地营房并消灭所有警卫");//Reach enemy barrack and eliminate all the guards
               
        }

        //3
        if (Current==3)
        {
            Game_Elements.InstructionText.text =( "到达军火库并清除所有警卫。");//Reach enemy armored and clear all guards
               
        }

        //4
        if (Current==4)
        {
            Game_Elements.InstructionText.text =( "到达营地的瞭望塔附近并消灭所有敌人");//Reach enemy camp lohout and eliminate all enemies
               
        }

        //6
        if (Current==6)
        {
            Game_Elements.InstructionText.text = (   "敌人现在处于戒备状态，阻止他们");//Enemies are on alert status, Stop them
               
        }

        //7
        if (Current==7)
        {
            Game_Elements.InstructionText.text =( "敌人正在召唤狙击手和其他警卫进行报复。阻止他们。");//Enemy are call sniper and other guards for a revenge. Stop them.
               
        }

        //5
        if (Current==5)
        {
            Game_Elements.InstructionText.text =( "到达医疗营地并清除所有警卫。");//Reach enemy hospital and clear all guards
               
        }

        //8
        if (Current==8)
        {
            Game_Elements.InstructionText.text =( "找到通往总部的通道，清除所有警卫。");//Find a way to reach hq and clear all guards
               
        }

        //9
        if (Current==9)
        {
            Game_Elements.InstructionText.text =( "进入敌方总部，清除所有警卫，获取秘密信息。");//Move into enemy hq, clear all gaurds, retrieve secret info
               
        }

        //10
        if (Current==10)
        {
            Game_Elements.InstructionText.text = (   "消灭敌人营地的所有士兵。");//Eliminate all the enemies soldier in enemy camp
               
        }



        // Showing the panel freezes game time until HideInstruction restores timeScale to 1.
        Game_Elements.Instruction_Panel.SetActive(true);
        Time.timeScale = 0;

    }

    public void HideInstruction()
    {
        hideins = true;
        // Also releases audio that PauseGame may have paused.
        AudioListener.pause = false;
        Time.timeScale = 1;

        Game_Elements.Instruction_Panel.SetActive(false);
    }

    void GameTimer()
    {

        // Counting stops once the level is lost or the objectives are done, so the shown time
        // freezes at that point.
        if (LevelTime >= 0f && GameManager.Instance.GameStatus != "Loose" && Objectives>0)
        {
            LevelTime -= 1;
        }

        // With LevelTime 75, minutes is 1 and seconds is 15, formatted as 01:15.
        int minutes = (int)LevelTime / 60;
        int seconds = (int)LevelTime % 60;

        Game_Elements.Timer_txt.text = string.Format("{0:00}:{1:00}", minutes, seconds);

        // The last 15 seconds turn the text red and start the countdown sound. Reaching exactly 0
        // with objectives left records the loss once, because GameStatus is then Loose and the
        // branch is skipped afterwards.
        if (LevelTime <= 15 && LevelTime >0)
        {
            Game_Elements.Timer_txt.color = Color.red;
            SFX_Elements.CoundDownSFX.SetActive(true);
        }
        else if (LevelTime == 0 && GameManager.Instance.GameStatus != "Loose" && Objectives > 0)
        {
            GameManager.Instance.GameStatus = "Loose";
            SFX_Elements.CoundDownSFX.SetActive(false); 
            OnLevelCheck();
        }
    }
    
    public void OnLevelCheck()
    {
      
        // Both outcomes silence the scene, play a result sound and defer the panel to
        // OnLevelStatus. With objectives left and no loss recorded, nothing happens.
        if (Objectives <= 0)
        {
            SFX_Elements.Background_SFX.SetActive(false);
            // StopAllSounds disables every AudioSource, then enables FXAudioSource again, so the
            // PlayOneShot after it is still heard.
            StopAllSounds();
            SFX_Elements.FXAudioSource.PlayOneShot(SFX_Elements.LevelCompleteSFX);
            StartCoroutine(OnLevelStatus());
         }
        else if (GameManager.Instance.GameStatus == "Loose")
        {
            SFX_Elements.Background_SFX.SetActive(false);
            StopAllSounds();
            SFX_Elements.FXAudioSource.PlayOneShot(SFX_Elements.LevelFailedSFX);
            StartCoroutine(OnLevelStatus());
        }

    }
    void ShowAds(int sequence)
    {
        // Shows an interstitial only when RemoveAds is 0, passing the sequence number through
        // unchanged.
        if (Preferences.Instance.RemoveAds == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(sequence);
        }
    }
    
    IEnumerator OnLevelStatus()
    {
        // Gives the result sound two seconds of scaled time before any panel appears.
        yield return new WaitForSeconds(2f);
        CancelInvoke();
        SFX_Elements.CoundDownSFX.SetActive(false);
        // Branches on GameStatus alone; any value other than Loose is treated as a win.
        if (GameManager.Instance.GameStatus == "Loose")
        {
            Game_Elements.LevelFailed.SetActive(true);
            GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "Level_" + Current);
            ShowAds(3);
        }
        else
        {
            
            
            
            // Progress is saved before the panel shows. The last level shows FinalComplete instead
            // of LevelComplete.
            UpdateLevel();
            if(Current == Levels.Length)
            {
                Game_Elements.FinalComplete.SetActive(true);
            }
            else
            {
                Game_Elements.LevelComplete.SetActive(true);
            }
            
            ShowAds(4);
            GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "Level_" + Current);
        }

        if (Preferences.Instance.RemoveAds != 1)
        {
            AdmobBigBannerAd.Instance.showBigBanner(BigBannerPosition.Left);
        }



        // Freezes the game behind the result panel; LevelStart and RewardedVideoComplete set time
        // back to 1.
        Time.timeScale = 0;
    }

    #region Status Panel Buttons Actions

    /// <summary>
    /// Unlocks the next level only when the finished level is the highest one unlocked, so replays
    /// give no coins. For example, with 10 levels, finishing level 4 while Level is 4 sets Level to
    /// 5 and adds 100 coins. Finishing level 10 unlocks mode 2 instead. Mode 2 uses its own Level2
    /// counter and stops at the last level.
    /// </summary>
    private void UpdateLevel()
    {
        if (!GameManager.Instance.isMode2)
        {
            if (Current == Preferences.Instance.Level)
            {
                if (Current < Levels.Length)
                {
                    print("here level: " + Preferences.Instance.Level);
                    Preferences.Instance.Level += 1;
                    Preferences.Instance.Coins += 100;
                }
                if (Current == Levels.Length && !GameManager.Instance.isMode2)
                {
                    Preferences.Instance.Mode2 = 1;
                }
            }
        }
        else if (GameManager.Instance.isMode2 && Current == Preferences.Instance.Level2 && Current < Levels.Length)
        {
            print("here level2: " + Preferences.Instance.Level2);
                Preferences.Instance.Level2 += 1;
                Preferences.Instance.Coins += 100;
        }
    }
    
    public void PauseGame()
    {
        ispause = true;
        gmTerminator.gm.gmst_sendMsgToAndroid("u3dToJava_msg", "101");




        ShowAds(2);
        // Pauses game time and all audio; ResumeGame undoes both and hides the big banner.
        Time.timeScale = 0;
        AudioListener.pause = true;
    }

    public void ResumeGame()
    {
        
            ispause = false;
            Time.timeScale = 1;
            AudioListener.pause = false;
        AdmobBigBannerAd.Instance.hideBigBanner();

    }

    public void RetryLevel()
    {
        Game_Elements.LoadingScreen.SetActive(true);
        // Reloads the current scene by index. Awake keeps GameManager's CurrentLevel if
        // SessionStatus is 1, and otherwise falls back to StartLevel.
        StartCoroutine(LevelStart(Application.loadedLevel));
    }

    public void NextLevel()
    {
        // Does nothing on the last level. Setting SessionStatus to 1 makes the next Awake keep the
        // incremented CurrentLevel.
        if(Current != Levels.Length)
        {
            GameManager.Instance.CurrentLevel++;
            GameManager.Instance.SessionStatus = 1;
            Game_Elements.LoadingScreen.SetActive(true);
            StartCoroutine(LevelStart(Application.loadedLevel));
        }
    }


    public void MainMenu()
    {
        Game_Elements.LoadingScreen.SetActive(true);
        // Loads build index 1 rather than the current scene.
        StartCoroutine(LevelStart(1));
    }

    /// <summary>
    /// Adds 0.005 every 0.05 s, so from empty it reaches about 0.8 during the 8 s LevelStart wait.
    /// </summary>
    IEnumerator FillBarProcess()
    {
        yield return new WaitForSeconds(0.05f);
        FillBar.fillAmount = FillBar.fillAmount + 0.005f;
        if (FillBar.fillAmount <= 1f)
        {
            StartCoroutine(FillBarProcess());
        }
    }

    IEnumerator LevelStart(int no)
    {
        // Time is set back to 1 first, because the result and pause screens set it to 0 and the
        // WaitForSeconds below counts scaled time.
        Time.timeScale = 1;
        StartCoroutine(FillBarProcess());
        ShowAds(6);
        yield return new WaitForSeconds(8f);
        Application.LoadLevel(no);
    }

    #endregion

    void StopAllSounds()
    {
        // Collects every active AudioSource in the scene at call time, so sources created
        // afterwards are not affected.
        allAudioSource = FindObjectsOfType<AudioSource>();
        for(int i=0; i < allAudioSource.Length; ++i)
        {
            allAudioSource[i].enabled = false;
        }
        
        SFX_Elements.FXAudioSource.enabled = true;
    }
    public void ShowRewardedVideo()
    {
        ConsoliGSSUtills.showRewardedVideo();
      
    }

    /// <summary>
    /// A finished rewarded video unfreezes time, records progress as if the level were won, and
    /// then moves to the next level.
    /// </summary>
    public void RewardedVideoComplete()
    {
        Time.timeScale = 1;
        UpdateLevel();
        NextLevel();
    }
}
