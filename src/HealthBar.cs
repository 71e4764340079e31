/*
 * Drives a UI Image fill from the HealthText value, refreshing it every half second on every level
 * except level 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour {

    public Image healthbar;
    private HealthText healthText;
    // Use this for initialization
    void Start () {

        // Delays the HealthText lookup by one second, before the polling coroutine starts.
        Invoke("InvokeHealth", 1f);
        
       

    }

    void InvokeHealth()
    {
        healthText = FindObjectOfType<HealthText>();
        StartCoroutine(UpdateHealth());
    }

    IEnumerator UpdateHealth()
    {
        while (true)
        {
            yield return new WaitForSeconds(.5f);

            // On level 1 the bar keeps its current fill.
            if (GameManager.Instance.CurrentLevel != 1)
            {
                healthbar.fillAmount = healthText.healthGui / 500;
            }
        }
    }

}
