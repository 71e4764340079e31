/*
 * After a collider tagged IronCar enters this trigger, each frame compares the player and iron car
 * positions. When they are more than 10 units apart, it restarts the level through LevelManager.
 */
using UnityEngine;

public class IronCarTrigger : MonoBehaviour {

   public Transform player;
   public Transform ironcar;
   public bool chk_dist;
   public float dist;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (chk_dist)
        {
            dist = Vector3.Distance(player.position, ironcar.position);
            if (dist > 10)
            {
                LevelManager.Instance.RetryLevel();

            }
        }
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("IronCar"))
        {
            chk_dist = true;
        }
    }
}
