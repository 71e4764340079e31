using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
    public GameObject gate;
    int gateOpened;
    public Transform player;
    float dist;
    Animator anim;

    void Start()
    {
        gateOpened = 0;
    }
    void Update()
    {
        dist = Vector3.Distance(player.position, transform.position);
        // The gate's Animator is switched on once, the first frame the player comes within 6
        // units; gateOpened stays 1 afterwards, so it never re-triggers.
        if (dist <= 6f && gateOpened == 0)
        {
            gate.GetComponent<Animator>().enabled = true;
            gateOpened = 1;
        }
    }

    void OnTriggerEnter(Collider other)
    {

    }

}
