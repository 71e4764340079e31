/*
 * Drives the level-selection screen. On Start it hides the big banner and the unlock-all UI,
 * enables the second mode button from saved preferences, and paints each level button as locked or
 * unlocked through LevelStatus. LevelStatus reads GameManager.Instance.isMode2 to choose which
 * saved progress value, Level or Level2, gates the buttons, so ModeSelected must run before
 * ShowLevels for the right mode to appear. ButtonPressed stores the chosen level in GameManager,
 * and PlayLevel then loads build scene 5 asynchronously. Purchases go through Purchaser: the inapp
 * field remembers which product was requested, so InappPurchased, subscribed in OnEnable, knows
 * which preference to unlock.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using ControlFreak2;

using ControlFreak2.Internal;
public class LevelSelect : MonoBehaviour
{
    public GameObject Load_Screen;
    /// <summary>
    /// When false, LevelStatus shows every button with its level image regardless of saved
    /// progress.
    /// </summary>
    public bool Locked;
    private AsyncOperation async;
    public Image FillBar;
    public Sprite LockImage;
    public Animator ButtonsAnimator;
    public GameObject Unlockallbutton,UnlockAllDilog,unlockallmode;
    /// <summary>
    /// Indexed from 0, and button i is locked when i &gt;= the saved progress value, so Level = 3
    /// leaves buttons 0-2 open; index 9 gets extra handling in LevelStatus.
    /// </summary>
    [Header("Level Buttons")]
    public List<Image> LevelButtons = new List<Image>();
    public Button mode2;
    private bool isstartAnim;
    /// <summary>
    /// 1-based position of the centred item in the carousel, kept within 1..10 by LeftBtnUp and
    /// RightBtnUp.
    /// </summary>
    [HideInInspector]
    public int currentLevel;
    /// <summary>
    /// Accumulated x target for Panel; each carousel step changes it by 650 units.
    /// </summary>
    [HideInInspector]
    public float translateValue;
    public GameObject Panel;
    void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so a disabled screen does not react to
        // purchase callbacks.
        Purchaser.onPurchasedComplete += InappPurchased;
    }
    void OnDisable()
    {
        Purchaser.onPurchasedComplete -= InappPurchased;
    }
    void Start()
    {
        print("level2: "+Preferences.Instance.Level2);

        AdmobBigBannerAd.Instance.hideBigBanner();
        // Mode2 is stored as an int flag; only the value 1 makes the button clickable.
        mode2.interactable = Preferences.Instance.Mode2 == 1;
        unlockallmode.SetActive(false);
        currentLevel = 1;
        FillBar.fillAmount = 0f;
        // Hides the unlock dialogs and sets isstartAnim, so Update enables the animator on the
        // next frame.
        CheckUnlockAllButtonShow();        
        LevelStatus();
        // Needs an active object named Canvas, because GameObject.Find returns null otherwise and
        // the transform access would throw.
        GameObject.Find("Canvas").transform.Find("ModeSelection/Footer/UnlockAllModes").gameObject.SetActive(false);
        gmTerminator.gm.gmst_findChangeText2(GameObject.Find("Canvas"), "Loading/FillBArbg/Text", "加载。。。", 0);
    }
  private void CheckUnlockAllButtonShow()
    {
        UnlockAllDilog.SetActive(false);
        Unlockallbutton.SetActive(false);
        // Read by Update, which switches ButtonsAnimator on whenever it finds it disabled.
        isstartAnim = true;
    }
    void Update()
    {
        // Escape is checked only on Android, where it reports the back key, and it returns to
        // build scene 1.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (CF2Input.GetKey(KeyCode.Escape))
            {
                Application.LoadLevel(1);
            }
        }
        
        if (!ButtonsAnimator.enabled && isstartAnim)
        {
            ButtonsAnimator.enabled = true;
        }
    }

    /// <summary>
    /// Repaints every button: locked ones get LockImage and unlocked ones get the LevelImage from
    /// their LevelImageSet component. For example, in mode 2 with Level2 = 4 and Locked set,
    /// indexes 4 through Count-1 are locked.
    /// </summary>
    void LevelStatus()
    {
        for (int i = 0; i < LevelButtons.Count; i++)
        {
            if (GameManager.Instance.isMode2)
            {
                if (i >= Preferences.Instance.Level2 && Locked)
                {
                    print("here");
                    LevelButtons[i].sprite = LockImage;
                    // Index 9 toggles its Image and its first two children in opposite directions:
                    // when locked the Image shows and both children hide, and when unlocked it is
                    // the reverse.
                    if (i == 9)
                    {
                        LevelButtons[i].enabled = true;
                        LevelButtons[i].transform.GetChild(1).gameObject.SetActive(false);
                        LevelButtons[i].transform.GetChild(0).gameObject.SetActive(false);
                    }
                    LevelButtons[i].SetNativeSize();
                }
                else
                {
                    print("in else");
                    LevelButtons[i].sprite = LevelButtons[i].GetComponent<LevelImageSet>().LevelImage;
                    if (i == 9)
                    {
                        LevelButtons[i].enabled = false;
                        LevelButtons[i].transform.GetChild(1).gameObject.SetActive(true);
                        LevelButtons[i].transform.GetChild(0).gameObject.SetActive(true);
                    }
                }
                // Runs for both branches, so unlocked sprites also take their native size.
                LevelButtons[i].SetNativeSize();
            }
            else
            {
                // Same rule as mode 2, but gated by Level instead of Level2.
                if (i >= Preferences.Instance.Level && Locked)
                {
                    LevelButtons[i].sprite = LockImage;
                    if (i == 9)
                    {
                        LevelButtons[i].enabled = true;
                        LevelButtons[i].transform.GetChild(1).gameObject.SetActive(false);
                        LevelButtons[i].transform.GetChild(0).gameObject.SetActive(false);
                    }
                    LevelButtons[i].SetNativeSize();
                }
                else
                {
                    LevelButtons[i].sprite = LevelButtons[i].GetComponent<LevelImageSet>().LevelImage;
                    if (i == 9)
                    {
                        LevelButtons[i].enabled = false;
                        LevelButtons[i].transform.GetChild(1).gameObject.SetActive(true);
                        LevelButtons[i].transform.GetChild(0).gameObject.SetActive(true);
                    }
                }
                LevelButtons[i].SetNativeSize();
            }
        }
    }

    /// <summary>
    /// Accepts i only if it does not exceed the saved progress for the active mode; otherwise
    /// CurrentLevel keeps its previous value. With Level = 3, pressing 3 is accepted and pressing 4
    /// is ignored.
    /// </summary>
    public void ButtonPressed(int i)
    {
        if (!GameManager.Instance.isMode2 && i <= Preferences.Instance.Level)
        {
            GameManager.Instance.CurrentLevel = i;
        }
        else if (GameManager.Instance.isMode2 && i <= Preferences.Instance.Level2)
        {
            GameManager.Instance.CurrentLevel = i;
        }
        print("level pressed: " + GameManager.Instance.CurrentLevel);
    }

    public void PlayLevel()
    {
        CustomAnalytics.logDesignEvent("LevelSelection_Complete");   
        print("level select: " + GameManager.Instance.CurrentLevel);
        GameManager.Instance.SessionStatus = 1;
        StartCoroutine(LevelStart());
    }

    IEnumerator LevelStart()
    {
        // Yielding on the operation resumes the coroutine only after build scene 5 has finished
        // loading.
        async = SceneManager.LoadSceneAsync(5);
        yield return async;
    }

    public void BackBtn()
    {
        CustomAnalytics.logDesignEvent("LevelSelection_Complete");
        // Returns to the scene one build index below the current one, so the build order must keep
        // the previous menu directly before this scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1); 
    }

    public void GameQuit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Does nothing at position 1. Otherwise Panel slides 650 units right, child currentLevel-1
    /// scales to full size and the previously centred child shrinks to 0.75. Example: from 3 the
    /// position becomes 2, child 1 scales to 1 and child 2 to 0.75.
    /// </summary>
    public void LeftBtnUp()
    { 
        if (currentLevel == 1)
            return;
        currentLevel -= 1;
        translateValue += 650;
        iTween.MoveTo(Panel, iTween.Hash("x", translateValue, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Panel.transform.GetChild(currentLevel-1).gameObject, iTween.Hash("x",1f,"y",1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Panel.transform.GetChild(currentLevel).gameObject, iTween.Hash("x", 0.75, "y", 0.75f, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Mirror of LeftBtnUp, capped at 10: from 3 the position becomes 4, Panel shifts 650 left,
    /// child 3 scales up and child 2 shrinks.
    /// </summary>
    public void RightBtnUp()
    {
        if (currentLevel == 10)
            return;
        currentLevel += 1;
        translateValue -= 650;
        iTween.MoveTo(Panel, iTween.Hash("x", translateValue, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Panel.transform.GetChild(currentLevel-1).gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Panel.transform.GetChild(currentLevel-2).gameObject, iTween.Hash("x", 0.75, "y", 0.75f, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Product index of the last purchase started here; InappPurchased branches on it, so it is set
    /// before BuyInapp is called.
    /// </summary>
    int inapp;
    public void UnlockAllLevels()
    {
        // Product 10 unlocks mode-2 levels and product 5 unlocks mode-1 levels, matching the
        // branches in InappPurchased.
        if(GameManager.Instance.isMode2)
        {
            inapp = 10;
            Purchaser.Instance.BuyInapp(10);
        }
        else
        {
            inapp = 5;
            Purchaser.Instance.BuyInapp(5);
        }

    }

    public void UnlockAllModes()
    {
        inapp = 9;
        Purchaser.Instance.BuyInapp(9);
    }

    public void ModeSelected(bool mode)
    {
        // Only stores the flag; ShowLevels must run afterwards for the buttons to reflect the
        // chosen mode.
        GameManager.Instance.isMode2 = mode;
    }

    public void ShowLevels()
    {
        LevelStatus();
    }

    /// <summary>
    /// For products 5 and 10 it sets the matching progress to 10, which unlocks indexes 0-9, then
    /// repaints. For product 9 it enables the mode-2 button. Any other inapp value changes nothing.
    /// </summary>
    public void InappPurchased()
    {
        if (inapp == 5)
        {
            Preferences.Instance.Level = 10;
            LevelStatus();
        }
        if (inapp == 9)
        {
            Preferences.Instance.Mode2 = 1;
            mode2.interactable = true;
        }

        if (inapp == 10)
        {
            Preferences.Instance.Level2 = 10;
            LevelStatus();
        }
    }
}
