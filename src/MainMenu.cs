/*
 * Main menu controller. Start resets the time scale and audio pause, sets
 * LevelManager.isfromStart, hides the unlock-all UI and several menu buttons by Canvas path, and
 * logs a start event. Update opens the exit dialog on the Android back key and, while
 * IsMainMenuShow is true, switches on the button and title animators. The button handlers load
 * build scene 2, quit, open links or request purchase product 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ControlFreak2;

using ControlFreak2.Internal;
public class MainMenu : MonoBehaviour
{
    [Header("UI Panels")]
    public GameObject ExitDialog;
    /// <summary>
    /// Public static flag read by Update to gate the menu animators.
    /// </summary>
    public static bool IsMainMenuShow;
    public Animator ButtonsAnimator;
    public Animator TitleAnimator;
    public GameObject Unlockallbutton, UnlockAllDilog;
    private bool isstartAnim;
    void Start()
    {
        // Both settings are global, so this clears any paused state left over from an earlier
        // scene.
        Time.timeScale = 1;
        AudioListener.pause = false;
		LevelManager.isfromStart = true;

        CheckUnlockAllButtonShow();


        CustomAnalytics.logDesignEvent("MainMenu_Start");
        GameObject.Find("Canvas").transform.Find("MainMenu/Buttons/Privacy").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("MainMenu/Buttons/RateUs").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("MainMenu/Buttons/MoreFun").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("MainMenu/Buttons/Store").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("MainMenu/Buttons/RemoveAds").gameObject.SetActive(false);
    }
    private void CheckUnlockAllButtonShow()
    {
        Unlockallbutton.SetActive(false);
        UnlockAllDilog.SetActive(false);
        // Lets Update enable the animators once IsMainMenuShow becomes true.
        isstartAnim = true;
    }
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (CF2Input.GetKey(KeyCode.Escape))
            {
                this.ExitDialog.SetActive(true);
            }
        }
        if (IsMainMenuShow)
        {
            if (!ButtonsAnimator.enabled && isstartAnim)
            {
                ButtonsAnimator.enabled = true;
                TitleAnimator.enabled = true; 
            }
        }
    }

    public void PlayBtn()
    {
        gmTerminator.gm.gmst_sendMsgToAndroid("u3dToJava_msg", "100");
        CustomAnalytics.logDesignEvent("MainMenu_Complete"); 
        SceneManager.LoadScene(2);
    }

    public void Exit()
    {
        CustomAnalytics.logDesignEvent("MainMenu_Complete");
        Application.Quit();
    }

    public void MoreFunBtn()
    {
        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
    }

    public void RemoveAdsUp()
    {
        // Requests product index 0 from Purchaser; nothing in this class reacts to completion.
        Purchaser.Instance.BuyInapp(0);
    }

    public void RestorePurchases()
    {
    }
    public void PrivacyBtnUp()
    {
        Application.OpenURL("https://www.privacy-site.example/privacy-policy.html");
    }
}
