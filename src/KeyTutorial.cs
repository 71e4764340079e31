/*
 * Tutorial step that finishes once every listed button has been pressed, in any order.
 */
using System.Collections.Generic;
using ControlFreak2;
using UnityEngine;

public class KeyTutorial : Tutorial
{
    public List<string> keys = new List<string>();

    public override void CheckIfHappening()
    {
        for (int i = 0; i < keys.Count; i++)
        {
            if (CF2Input.GetButtonDown(keys[i]))
            {
                // Removes at most one key per frame; the break stops the loop before shifted
                // indices are read.
                keys.RemoveAt(i);
                break;
            }
        }
        if (keys.Count == 0)
        {
            TutorialManager.Instance.CompleteTutorial();
        }
    }
}
