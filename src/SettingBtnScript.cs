/*
 * Opens a settings panel whose two choices each close it and show exactly one control, the
 * joystick or the run button. Text is shown only on level 1.
 */
using UnityEngine;

public class SettingBtnScript : MonoBehaviour
{
    public GameObject settingPanel;
    public GameObject joystickBtn;
    public GameObject runBtn;
    public GameObject Text;

    void Start()
    {
        if (GameManager.Instance.CurrentLevel == 1)
        {
            Text.SetActive(true);
        }
    }
    public void OnSettingBtn()
    {
        settingPanel.SetActive(true);
    }
    public void OnActivejoyStick()
    {
        settingPanel.SetActive(false);
        runBtn.SetActive(false);
        joystickBtn.SetActive(true);
    }
    public void OnActiveRun()
    {
        settingPanel.SetActive(false);
        joystickBtn.SetActive(false);
        runBtn.SetActive(true);
    }
}
