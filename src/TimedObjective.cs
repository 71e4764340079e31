/*
 * Look-and-hold objective: each CheckProgress shows the distance to the player and casts a
 * 1.5-unit ray along the main camera's view. Time accumulates while the ray hits the "Interactive
 * Objs" layer, and the progress bar is shown. Looking away resets the time to zero, so the gaze
 * must be unbroken. At totalPragress the objective completes and hides the bar. If the hit object
 * has an Animator, its Rescued flag is set and the object is detached from its parent.
 */
using UnityEngine;

public class TimedObjective : QuestObjective
{

    [SerializeField]
   private float totalPragress;
   
    float currentTime;



    Rigidbody player;
    Transform cam;
    Transform objectiveObject;


    int interactiveLayer;

    public TimedObjective()
    {
    }

    void Awake()
    {
        // GetMask returns a bit mask, which Physics.Raycast takes as its layerMask argument.
        interactiveLayer = LayerMask.GetMask("Interactive Objs");
        cam = Camera.main.transform;
        player = FindObjectOfType<FPSPlayer>().GetComponent<Rigidbody>();
    }

    public override void UpdateProgress()
    {
       
    }

    public override void CheckProgress()
    {
        if (isComplete)
            return;

        Compare(transform.position, player.position);
       
        
        Ray ray = new Ray(cam.position, cam.forward);
        Debug.DrawRay(cam.position, cam.forward * 1.5f);

        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 1.5f,interactiveLayer))
        {
        
            // Growth stops once the value passes the total, so it overshoots by at most one frame.
            if(currentTime <= totalPragress)
                currentTime += Time.deltaTime;

            objectiveObject = hit.collider.transform;




            LevelManager.Instance.Game_Elements.timeObjectiveBar.gameObject.SetActive(true);
          
            

        }
        else
        {
            currentTime = 0;

            LevelManager.Instance.Game_Elements.timeObjectiveBar.gameObject.SetActive(false);
        }

        //Timed Object Display  
        LevelManager.Instance.Game_Elements.timeObjectiveBar.value = currentTime;

        Debug.Log(currentTime);
        // For example, with totalPragress 3, about 180 frames of steady gaze at 60 fps complete
        // it.
        if (currentTime >= totalPragress)
        {
            
            isComplete = true;
            LevelManager.Instance.Game_Elements.timeObjectiveBar.gameObject.SetActive(false);

            var anim = objectiveObject.GetComponent<Animator>();

            if(anim)
            {
                anim.SetBool("Rescued", true);
                objectiveObject.transform.parent = null;
            }
        }
        else
            isComplete = false;

        base.CheckProgress();
    }
    public void Compare(Vector3 loc, Vector3 playerPos)
    {
        var distance = Vector3.Distance(loc, playerPos);

        Debug.Log(distance);

        LevelManager.Instance.Game_Elements.objectivesText.text = "Objective :\n " + Description + "\n\nDistance :" + Mathf.FloorToInt(distance) + " M";
        
        }

    public override string ToString()
    {
        return string.Empty;
       
    }

    }
