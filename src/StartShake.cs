using UnityEngine;

public class StartShake : MonoBehaviour
{

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Camera_Shake()
    {
        // A strong two-second shake that fades in and out over 2 seconds each.
        EZCameraShake.CameraShaker.Instance.ShakeOnce(50f, 50f, 2f, 2f);
    }
}
