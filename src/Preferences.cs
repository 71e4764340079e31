/*
 * A lazily created singleton whose properties read and write PlayerPrefs keys directly on each
 * access, with nothing cached. When a key is missing, Coins, Mode2 and RemoveAds read as 0 and
 * Level and Level2 read as 1.
 */
using UnityEngine;

public class Preferences
{
    private static Preferences instance;

    private Preferences()
    {

    }

    public static Preferences Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Preferences();
            }
            return instance;
        }
    }

    public int Coins
    {
        get { return PlayerPrefs.GetInt("Coins", 0); }
        set { PlayerPrefs.SetInt("Coins", value); }
    }

    public int Level
    {
        get { return PlayerPrefs.GetInt("Level", 1); }
        set { PlayerPrefs.SetInt("Level", value); }
    }

    public int Level2
    {
        get { return PlayerPrefs.GetInt("Level2", 1); }
        set { PlayerPrefs.SetInt("Level2", value); }
    }

    public int Mode2
    {
        get { return PlayerPrefs.GetInt("Mode2", 0); }
        set { PlayerPrefs.SetInt("Mode2", value); }
    }

    public int RemoveAds
    {
        get { return PlayerPrefs.GetInt("RemoveAds", 0); }
        set { PlayerPrefs.SetInt("RemoveAds", value); }
    }
}
