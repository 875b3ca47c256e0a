/*
 * Keeps score and lives and shows them as UI text. When lives run out, it flags game over and
 * tweens a hidden panel into view. Ball, bricks and paddle find it by type and call into it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class GameManager : MonoBehaviour
{
    public int lives;
    public int score = 0;

    public Text ScoreText;
    public Text LivesText;
    public bool isGameOver;
    [SerializeField] GameObject gamePanel;

    public void Start()
    {
        ScoreText.text = "Score: " + score.ToString();
        LivesText.text = "Lives: " + lives.ToString();
        isGameOver = false;

        // Zero scale and zero alpha hide the panel until GameOver animates both to full over half
        // a second.
        gamePanel.GetComponent<RectTransform>().localScale = Vector3.zero;
        gamePanel.GetComponent<CanvasGroup>().alpha = 0f;
    }

    public void updateLives(int countLives)
    {
       
        lives += countLives;
        // Lives are clamped before display, so losing two lives from one shows 0 rather than -1.
        if(lives <= 0)
        {
            lives = 0;
            GameOver();
        }

        LivesText.text = "Lives: " + lives.ToString();
    }

    public void updateScore(int countScore)
    {
        score += countScore;
        ScoreText.text = "Score: " + score.ToString();
    }

    public void GameOver()
    {
        if(lives <= 0)
        {
            isGameOver = true;
        }

        
        gamePanel.GetComponent<CanvasGroup>().DOFade(1f, 0.5f);
        gamePanel.GetComponent<RectTransform>().DOScale(Vector3.one, 0.5f);
    }

   public void RestartGame()
    {
        // Reloading the scene rebuilds every object, which resets score, lives and isGameOver to
        // their scene values.
        SceneManager.LoadScene("gamePlay");
    }

    public void QuitGame()
    {

        Application.Quit();
    }



    
}
