/*
 * Serializable groups of inspector references. Game_Dialogues holds the UI texts, panels and timer
 * slider; SFX_Objects holds the audio objects and clips. Level_Data holds one level's root, spawn
 * point, objective, time limit and instruction text. The gameplay scene builds each of these for
 * LevelManager.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Game_Dialogues
{
    public Text objectivesText;
    public Text InstructionText;
    public Text Timer_txt;
    public GameObject Instruction_Panel;
    public GameObject LevelFailed;
    public GameObject LevelComplete;
    public GameObject FinalComplete;
    public GameObject LoadingScreen;
    public Slider timeObjectiveBar;
}

[System.Serializable]
public class SFX_Objects
{
    public GameObject CoundDownSFX;
    public GameObject Background_SFX;
    public AudioSource FXAudioSource;
    public AudioClip LevelCompleteSFX;
    public AudioClip LevelFailedSFX;
}

[System.Serializable]
public class Level_Data
{
    public GameObject LevelObject;
    public Transform SpawnPoint;
    public int Objective;
    public float LevelTime;
    public bool isTimeBased;
    public string Instruction;
}
