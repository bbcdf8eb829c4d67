using UnityEngine;

public class GameSettings
{
    /// <summary>
    /// Starts at 1 (on); nothing here loads the saved value at startup.
    /// </summary>
    public static int vibration = 1;


    public static void ChangeVibrationSettings(int value)
    {
        PlayerPrefs.SetInt("Vibration",value);
        // Reads back the value just written.
        vibration = PlayerPrefs.GetInt("Vibration");
    }
}
