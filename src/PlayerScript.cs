/*
 * Handles getting into a tank. Touching a DummyTank-tagged collider moves Playertank to the
 * level's dummy tank and starts a fade. After 1 s it moves this object to PlayerPosition and swaps
 * the canvases. After another 0.5 s it types out the level's objective text one character every
 * 0.1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour
{

    public GameObject palyerCanvas;
    public GameObject TankUI;
    public GameObject Playertank;
    public GameObject PlayerPosition;
    public GameObject FadeOut;
    public LevelObjectives levelObjectives;
    public GameObject Dialogue;
    public Text objectiveText;
    GameObject DummyTank;
    string ins, ins1;
    int count;
    bool hideIns;
    public GameObject crossHair;
    void Start()
    {
        // DummyTank is only assigned for levels 1 to 4, and CurrentLevel is 1-based.
        if (GameManager.Instance.CurrentLevel <= 4) { DummyTank = levelObjectives.conan[(GameManager.Instance.CurrentLevel) - 1]; }
    }
    public void OnTriggerEnter(Collider other)
    {
        Debug.Log("Enter tank.");
        if (other.gameObject.tag == "DummyTank")
        {
            Playertank.transform.position = DummyTank.transform.position;
            Playertank.transform.rotation = DummyTank.transform.rotation;
            FadeOut.SetActive(true);
            StartCoroutine(TankActiveDelay());
        }

    }
    public void OnTriggerExit(Collider other)
    {
        Debug.Log("Exit tank.");
        // Resets the typing state, so any further waitforText step restarts the text from its
        // first character.
        ins1 = null;
        count = 0;
        hideIns = false;
    }
    IEnumerator TankActiveDelay()
    {
        yield return new WaitForSeconds(1f);
        gameObject.transform.position = PlayerPosition.transform.position;
        gameObject.transform.rotation = PlayerPosition.transform.rotation;
        Debug.Log("Exit tank.");
        ins1 = null;
        count = 0;
        hideIns = false;
        DummyTank.SetActive(false);
        palyerCanvas.SetActive(false);
        TankUI.SetActive(true);
        Playertank.SetActive(true);
        FadeOut.SetActive(false);
        StartCoroutine(ObjectiveDelay());
    }
    IEnumerator ObjectiveDelay()
    {
        yield return new WaitForSeconds(0.5f);
        objectiveText.text = levelObjectives.ObjectivesText[GameManager.Instance.CurrentLevel - 1];
        ins = objectiveText.text;
        Dialogue.SetActive(true);
        StartCoroutine(waitforText());
    }
    IEnumerator waitforText()
    {
        yield return new WaitForSeconds(0.1f);



        // Appends one character per step; a null ins1 concatenates as empty. Typing stops when
        // count reaches ins.Length or hideIns is true, so "Go" takes two steps.
        ins1 = ins1 + ins[count];
        objectiveText.text = ins1;
        count++;
        if (count < ins.Length && hideIns == false)
        {
            StartCoroutine(waitforText());

        }

    }
}
