/*
 * Snapshot of the saved player and shop state. SaveSystem writes and reads it with a
 * BinaryFormatter, which requires the Serializable attribute.
 */
using UnityEngine;

[System.Serializable] //To Be Converted
public class SaveData //Serializable does not extend monobehaviour
{
    public double Cash;
    public int Lifes;
    public double BestScore;
    public int CurrentSkin;
    public bool RedSkin, GreenSkin, BlueSkin, PurpleSkin, YellowSkin;
    public int CurrentTrail;
    public bool WindTrail, ToxicTrail, IceTrail, FireTrail, ShadowTrail, RainbowTrail;

    /// <summary>
    /// Copies only the values that are saved; Score and CashRound are left out. LoadingSavingData
    /// copies these same fields back, so a new field needs changes in both places.
    /// </summary>
    public SaveData(Shop S, PlayerData P) //Data Variables
    {
        Cash = P.Cash;

        Lifes = P.Lifes;

        BestScore = P.BestScore;

        CurrentSkin = S.CurrentSkin;

        RedSkin = S.RedSkin;

        GreenSkin = S.GreenSkin;

        BlueSkin = S.BlueSkin;

        PurpleSkin = S.PurpleSkin;

        YellowSkin = S.YellowSkin;

        CurrentTrail = S.CurrentTrail;

        WindTrail = S.WindTrail;

        ToxicTrail = S.ToxicTrail;

        IceTrail = S.IceTrail;

        FireTrail = S.FireTrail;

        ShadowTrail = S.ShadowTrail;

        RainbowTrail = S.RainbowTrail;
    }
}
