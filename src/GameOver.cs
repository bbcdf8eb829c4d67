/*
 * Drives the game-over screen from the shared PlayerData. Every frame, Update shows or hides the
 * ad popup based on remaining lives, raises BestScore to the current score if it is higher, and
 * rewrites the labels. The public methods are hooks that toggle menus, open the leaderboard or
 * reload the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class GameOver : MonoBehaviour
{
    public PlayerData Player;
    public GameObject OpenGameOverMenu;

    public GameObject OpenShopMenu;

    public GameObject AdPoupup;

    public TextMeshProUGUI LifeText;

    public TextMeshProUGUI ScoreText;

    public TextMeshProUGUI BestScoreText;


    public TextMeshProUGUI CashText;

    public void GameOverMenu()
    {
        if (OpenGameOverMenu != null)
        {
            bool isActive = OpenGameOverMenu.activeSelf;

            // This toggles rather than opens, so a second call hides the menu again.
            OpenGameOverMenu.SetActive(!isActive);

        }
    }


    public void OpenLeaderboard()
    {
        Leaderboard.ShowLeaderboardUI();
    }

    public void ShopMenu()
    {
        OpenShopMenu.SetActive(true);
        OpenGameOverMenu.SetActive(false);
    }



    private void BestScore()
    {
        if (Player.Score > Player.BestScore)
        {
            Player.BestScore = Player.Score;
        }
    }

    public void TextonScreen()
    {
        LifeText.text =  Player.Lifes.ToString();
        ScoreText.text = "Score " + Player.Score;
        BestScoreText.text = "Best Score " + Player.BestScore;
        CashText.text = "<sprite=0>" + Player.CashRound;
    }
    public void ShowAdPopUp()
    {
        // This runs every frame, so the popup follows Lifes: once a finished rewarded ad adds
        // lives, the popup hides on the next frame.
        if (Player.Lifes <= 0)
        {
            AdPoupup.SetActive(true);
        }
        else
        {
            AdPoupup.SetActive(false);
        }
    }

    public void Restart()
    {
        if (Player.Lifes <= 0)
        {
            AdPoupup.SetActive(true);
            return;
        }
        SceneManager.LoadScene("SampleScene");
    }


    void Update()
    {
        ShowAdPopUp();
        BestScore();
        TextonScreen();
    }
}
