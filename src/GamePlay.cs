/*
 * Runs a round: a shared Timer schedules ball and gold spawns, each ball spawn adds a point, gold
 * pickups add cash, and PlayerDied ends the round. Timer only advances while StopTimer is false,
 * so after a death nothing more spawns and the score stops rising.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class GamePlay : MonoBehaviour
{
    public PlayerData Player;
    public GameOver Gameover;

    public int GoldPickUpAmount = 1;

    public int MinGoldSpawnRange = 1;
    
    public int MaxGoldSpawnRange = 15;

    public float GoldSpawnDelay = 5f;

    public float BallSpawnTime = 1f;

    public float BallSpawnDelay = 2f;

    public TextMeshProUGUI ScoreText;

    public GameObject Gameplaytext;

    public GameObject PlayerM;
    //Random Z Position on Axis
    public float MinZ = -6.5f;

    public float MaxZ = -1.7f;

    public GameObject Gold;

    public GameObject Ball;

    public bool StopTimer;
    /// <summary>
    /// Both SpawnBall and SpawnGold add the frame time to this one value while StopTimer is false.
    /// BallSpawnDelay and GoldSpawnDelay hold the absolute Timer values of their next spawns.
    /// </summary>
    public float Timer;

    void GamePlayText()
    {
        ScoreText.text = "" + Player.Score;

    }

    public void GoldPickUp()
    {
        Player.Cash += GoldPickUpAmount;
        // Cash is saved through SaveData. CashRound is not saved and is only shown on the
        // game-over screen.
        Player.CashRound += GoldPickUpAmount;
    }

    public void ReportHighScore()
    {
        Leaderboard.PostToLeaderBoard((long)Player.BestScore);
    }

    public void PlayerDied()
    {
        Gameplaytext.SetActive(false);
        Player.Lifes--;
        Gameover.GameOverMenu();
        PlayerM.SetActive(false);
        StopTimer = true;
        ReportHighScore();
    }

    void SpawnBall()
    {
        if (StopTimer == false)
        {
            Timer += Time.deltaTime;

        }
        if(Timer >= BallSpawnDelay)
        {
            Player.Score += 1;

            // Example: with Timer at 2.01 and BallSpawnTime 1, the next ball spawns at 3.01.
            BallSpawnDelay = Timer + BallSpawnTime;

            //Ball Vector
            Vector3 BallSpawn = new Vector3(7.5f, 6, Random.Range(MinZ, MaxZ));

            //Spawn Ball
            Instantiate(Ball, BallSpawn, Quaternion.identity);
        }
            
    }

    void SpawnGold()
    {
        if (StopTimer == false)
        {
            Timer += Time.deltaTime;

        }
        if(Timer >= GoldSpawnDelay)
        {
            // Both bounds are ints, so the integer overload applies: with 1 and 15, the delay is a
            // whole number from 1 to 14.
            float RandomTime = Random.Range(MinGoldSpawnRange, MaxGoldSpawnRange); //Time generated between specific timestamps

            GoldSpawnDelay = Timer + RandomTime;

            //Gold Vector
            Vector3 GoldSpawner = new Vector3(7.5f, 0.4f, Random.Range(MinZ, MaxZ));

            GameObject NewGold = Instantiate(Gold, GoldSpawner, Quaternion.identity);
            Destroy(NewGold, 5f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        SpawnBall();

        SpawnGold();

        GamePlayText();
    }
}
