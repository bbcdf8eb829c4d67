using UnityEngine;

public class GameSettings
{
    /// <summary>
    /// Starts at the value stored under "Vibration", or 1 (on) where none is stored.
    /// </summary>
    public static int vibration = PlayerPrefs.GetInt("Vibration", 1);


    public static void ChangeVibrationSettings(int value)
    {
        PlayerPrefs.SetInt("Vibration",value);
        // Reads back the value just written.
        vibration = PlayerPrefs.GetInt("Vibration");
    }
}
