/*
 * Base tutorial step; it registers with TutorialManager on Awake and is polled while current.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public int order;

    public string explanation;

    void Awake()
    {
        TutorialManager.Instance.tutorials.Add(this);
    }

    public virtual void CheckIfHappening() {}

}
