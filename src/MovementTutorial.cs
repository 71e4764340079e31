using UnityEngine;
using ControlFreak2;
public class MovementTutorial : Tutorial
{
    public float movementTime;
    float timer;

    public override void CheckIfHappening()
    {
        // A push in any direction counts. Time accumulates across separate pushes because timer
        // is never reset.
        if (CF2Input.GetAxis("Joystick Move X") != 0 || CF2Input.GetAxis("Joystick Move Y") !=0)
        {
            timer += Time.deltaTime;

            if (timer >= movementTime)
            {
                TutorialManager.Instance.CompleteTutorial();
            }
        }
    }
}
