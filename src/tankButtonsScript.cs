/*
 * Handles leaving the tank, reversing PlayerScript. It hides Playertank and starts the fade, then
 * after 1 s reactivates the level's dummy tank, restores the player canvas and crosshair, and
 * hides the tank UI and dialogue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tankButtonsScript : MonoBehaviour
{
    public GameObject palyerCanvas;
    public GameObject TankUI;
    public GameObject Playertank;
    GameObject DummyTank;
    public GameObject fadeout;
    public GameObject crossHair;
    public LevelObjectives levelObjectives;
    public GameObject Dialogue;

    void OnEnable()
    {
        // CurrentLevel is 1-based, so conan needs an entry for every level that enables this
        // object.
        DummyTank = levelObjectives.conan[(GameManager.Instance.CurrentLevel) - 1];
        Debug.Log("Dummy tank get value.");
    }
    public void PlayerTransform()
    {
        Playertank.SetActive(false);
        fadeout.SetActive(true);
        StartCoroutine(PlayerActiveDelay());
    }
    IEnumerator PlayerActiveDelay()
    {
        yield return new WaitForSeconds(1f);
        levelObjectives.conan[(GameManager.Instance.CurrentLevel) - 1].SetActive(true);
        palyerCanvas.SetActive(true);
        crossHair.SetActive(true);
        TankUI.SetActive(false);
        Playertank.SetActive(false);
        Dialogue.SetActive(false);
        fadeout.SetActive(false);
    }
}
