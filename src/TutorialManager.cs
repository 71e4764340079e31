/*
 * Runs tutorial steps in order. Steps add themselves to tutorials in their Awake, and Start picks
 * order 0. Update polls the current step, which calls CompleteTutorial when satisfied to move to
 * order + 1. Past the last step the manager shows a completion message. After five seconds it
 * shows the loading object, resets CurrentLevel to 0 and loads the VehicleSelection scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour
{
    private static TutorialManager _instance;

    public Text expText;

    

    private Tutorial currentTutorial;

    public List<Tutorial> tutorials = new List<Tutorial>();

    public GameObject loading;

    public static TutorialManager Instance
    {
        get{
            if (_instance == null)
            {
                _instance =FindObjectOfType<TutorialManager>();
            }
            if (_instance == null)
            {
                Debug.LogError("No Tutorial Manager Instance In The Scene");
            }
            return _instance;
        }
    }

    void Start()
    {
        // Needs a step with order 0 among those registered during Awake.
        currentTutorial = GetTutorialByOrder(0); 

        expText.text = currentTutorial.explanation;
    }

    void Update()
    {
        if (currentTutorial)
        {
            currentTutorial.CheckIfHappening();
        }   
    }

    public void CompleteTutorial()
    {
        SetNextTutorial(currentTutorial.order + 1);
    }

    public void SetNextTutorial(int currentOrder)
    {
        // Orders are expected to run from 0 to Count - 1: with three steps, order 3 ends the
        // tutorial.
        if (currentOrder > tutorials.Count -1)
        {
            CompleteAllTutorials();
            return;
        }

        //Which one is next 

        currentTutorial = GetTutorialByOrder(currentOrder);
        // A missing order leaves currentTutorial null, which stops Update from polling.
        if (currentTutorial == null) { return; }

        expText.text = currentTutorial.explanation;
    }

    public void CompleteAllTutorials()
    {
        expText.text = "You Have Completed The \n\n Training";
        StartCoroutine(CompleteT());
    }

    IEnumerator CompleteT()
    {
        yield return new WaitForSeconds(5f);

        loading.SetActive(true);
        GameManager.Instance.CurrentLevel = 0;

        Application.LoadLevel("VehicleSelection");

    }

    public Tutorial GetTutorialByOrder(int order)
    {
        for (int i = 0; i < tutorials.Count; i++)
        {
            if (tutorials[i].order == order) { return tutorials[i]; }
        }


        return null;
    }
}
