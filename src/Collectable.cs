/*
 * Pickup component: PickUp reports progress to the CollectionObjectives on this object or a parent
 * when isObjective is set, then deactivates its GameObject.
 */
using UnityEngine;
 using QuestSystem;
public class Collectable : MonoBehaviour,ICollectable {


    [SerializeField]
    bool isPlayer;

    public bool IsPlayer
    {
        get
        {
            return isPlayer;
        }

        set
        {
            isPlayer = value;
        }
    }
    public int id;

    private CollectionObjectives objectiveScript;

    //Cars speed shld not exceed 100
    public int speedLimit = 100;

    public bool isObjective = true;
    void Awake()
    {
        // Searches this object and its parents; PickUp relies on the result whenever isObjective
        // is set.
        objectiveScript = GetComponentInParent<CollectionObjectives>();
    }

    void Start()
    {
      
    }

    void OnTriggerEnter(Collider other)
    {
        
    }

    public void PickUp()
    {
      
        if (isObjective)
        {
            objectiveScript.UpdateProgress();
        }
        // Deactivating rather than destroying keeps the object in the scene.
        gameObject.SetActive(false);
    }
}
