using UnityEngine;

public class RocketTransform : MonoBehaviour
{
    public Transform cart;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // MoveTowards steps up to 5 units per frame, so speed depends on frame rate.
        transform.LookAt(cart);
        transform.position = Vector3.MoveTowards(transform.position, cart.position, 5f);
    }
}
