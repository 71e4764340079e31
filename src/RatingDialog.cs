/*
 * On each Start, decides whether to show a rate-us dialog from two PlayerPrefs keys: a play
 * counter and the last response. The counter is reset to 0 on the first Start of a session,
 * guarded by GameManager.IsGameStart, and then increments on every Start. The dialog appears when
 * the counter reaches 10 after a rate-us answer, 3 after later (the default), or 6 after no, and
 * the counter is then reset. eventHandler records the button choice, and a no answer opens a
 * feedback mail.
 */
using UnityEngine;
using System;
using ControlFreak2;

using ControlFreak2.Internal;
public class RatingDialog : MonoBehaviour {
    public GameObject RateUsDilog;
    public const string PREF_RATING_RESPONSE = "RATING_RESPONSE";
    public const string PREF_NO_OF_TIMES_PLAYED = "NO_OF_TIMES_PLAYED";

    public const int RATING_RESPONSE_RATEUS = 1;
    public const int RATING_RESPONSE_LATER = 2;
    public const int RATING_RESPONSE_NO = 3;


    void Start() {
        HideDialog();
        if (!GameManager.Instance.IsGameStart)
        {
            GameManager.Instance.IsGameStart = true;
            PlayerPrefs.SetInt(PREF_NO_OF_TIMES_PLAYED, 0);
        }
        // Example: a fresh install has no stored response, so it reads as later, and the third
        // Start of the session shows the dialog.
        int noOfTimesPlayed = PlayerPrefs.GetInt(PREF_NO_OF_TIMES_PLAYED, 0) + 1;
        PlayerPrefs.SetInt(PREF_NO_OF_TIMES_PLAYED, noOfTimesPlayed);
        if (PlayerPrefs.GetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_LATER) == RATING_RESPONSE_RATEUS && noOfTimesPlayed == 10)
        {
            ShowDialog();
            PlayerPrefs.SetInt(PREF_NO_OF_TIMES_PLAYED, 0);
        }
        else if (PlayerPrefs.GetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_LATER) == RATING_RESPONSE_LATER && noOfTimesPlayed == 3)
        {
            ShowDialog();
            PlayerPrefs.SetInt(PREF_NO_OF_TIMES_PLAYED, 0);
        }
        else if (PlayerPrefs.GetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_LATER) == RATING_RESPONSE_NO && noOfTimesPlayed == 6)
        {
            ShowDialog();
            PlayerPrefs.SetInt(PREF_NO_OF_TIMES_PLAYED, 0);
        }
    }

    void ShowDialog()
    {
        RateUsDilog.SetActive(true);
    }
    void HideDialog()
    {
        RateUsDilog.SetActive(false);
    }
    /// <summary>
    /// Unknown tags fall through every branch, leaving the dialog visible and the stored response
    /// unchanged.
    /// </summary>
    public void eventHandler(String btnTag)
    {
        if (btnTag == "no")
        {
            PlayerPrefs.SetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_NO);
            HideDialog();
            SendMail();

        }
        else if (btnTag == "yes")
        {
            PlayerPrefs.SetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_RATEUS);
            Application.OpenURL(ConsoliAds.Instance.RateUsURL());
            HideDialog();
        }
        else if (btnTag == "later")
        {
            PlayerPrefs.SetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_LATER);
            HideDialog();
        }
    }

    public void SendMail()
    {
        string email = ConsoliAds.Instance.supportEmail;
        string subject = MyEscapeURL("Feedback :" + ConsoliAds.Instance.productName + "|" + ConsoliAds.Instance.bundleVersion + "|" + ConsoliAds.Instance.platform);
        string body = MyEscapeURL("");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }
    string MyEscapeURL(string url)
    {
        // EscapeURL turns spaces into plus signs, which a mailto URI does not read as spaces, so
        // they become %20; literal plus signs are already encoded as %2B and stay intact.
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
}
