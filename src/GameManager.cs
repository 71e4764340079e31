/*
 * Process-wide singleton of plain fields holding the session state that scenes share, such as the
 * current level, mode flags and win, lose and pause flags. It is not a MonoBehaviour, so it
 * outlives scene loads and is created on first access.
 */
using UnityEngine;

public class GameManager {

    private static GameManager instance;
    public bool isMode2 = false;
    public int CurrentLevel = 1;
    public DailougeON SceneName;
    public int selectedCharacter = 1;

    public int SessionStatus;
    public string GameStatus = null;
    public string leaderBoardID;
    public bool IsGameStart;
    public bool gameover = false;
    public bool isGamePause = false;
    public bool isnoads = false;
    public bool isFirstTime;
    public bool isLevelWinOrLose = false;
    public bool isAdmobAdshow;

    private GameManager()
    {

    }

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
               
                instance = new GameManager();
            }
            return instance;
        }
    }
}
