/*
 * Per-player numbers read and changed by the gameplay, UI, shop and save scripts.
 */
using UnityEngine;

public class PlayerData : MonoBehaviour
{
    public double Cash;

    public double CashRound;

    public double Score;

    public double BestScore;

    public int Lifes = 1;
}
