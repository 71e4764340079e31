using UnityEngine;

public class Reload_btn : MonoBehaviour
{
    public GameObject reload_btn;
    // Use this for initialization
    void Awake()
    {

    }
    void Start()
    {
        // The reload button always starts hidden.
        reload_btn.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
