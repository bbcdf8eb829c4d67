using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class LoadingSavingData : MonoBehaviour
{
    //Load Player Saved Scripts
    public PlayerData P;

    public Shop S;

    public void SavePlayer()
    {
        // SaveSystem.SavePlayer opens the file without creating it. LoadPlayer in Start creates it, and
        // Start runs before the first Update save.
        SaveSystem.SavePlayer(S, P);
    }

    public void LoadPlayer()
    {
        // This path must match the one SaveSystem writes to. An empty file holds no save yet.
        if (File.Exists(Application.persistentDataPath + "/Data") && new FileInfo(Application.persistentDataPath + "/Data").Length > 0)
        {
            SaveData data = SaveSystem.loadPlayer();

            P.Cash = data.Cash;
            P.Lifes = data.Lifes;
            P.BestScore = data.BestScore;
            S.CurrentSkin = data.CurrentSkin;
            S.RedSkin = data.RedSkin;
            S.GreenSkin = data.GreenSkin;
            S.BlueSkin = data.BlueSkin;
            S.PurpleSkin = data.PurpleSkin;
            S.YellowSkin = data.YellowSkin;
            S.CurrentTrail = data.CurrentTrail;
            S.WindTrail = data.WindTrail;
            S.ToxicTrail = data.ToxicTrail;
            S.IceTrail = data.IceTrail;
            S.FireTrail = data.FireTrail;
            S.ShadowTrail = data.ShadowTrail;
            S.RainbowTrail = data.RainbowTrail;
        }
        else
        {
            // With no file yet, or an empty one, this only creates an empty one, and the current
            // field values stay as they are.
            SaveSystem.loadPlayer();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Saves every frame.
        SavePlayer();
    }

    private void Start()
    {
        LoadPlayer();
    }
}
