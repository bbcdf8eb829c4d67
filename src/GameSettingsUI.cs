/*
 * Keeps a UI vibration toggle in step with GameSettings: Start shows the saved value, and
 * ToggleVibration writes 1 or 0 back.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSettingsUI : MonoBehaviour
{
    public Toggle vibrationToggle;
  
    void Start()
    {
        // Any saved value other than 1 shows the toggle as off.
        if(GameSettings.vibration==1)
        {
            vibrationToggle.isOn = true;
        }
        else
        {
            vibrationToggle.isOn = false;
        }

    }

    public void ToggleVibration(bool isOn)
    {
        if (isOn)
        {
            GameSettings.ChangeVibrationSettings(1);
        }
        else
        {
            GameSettings.ChangeVibrationSettings(0);
        }
    }
}
