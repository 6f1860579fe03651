/*
 * Runs the play-scene score: score grows 0.9 per second, is shown rounded and saved as an integer
 * PlayerPrefs high score, and speed, read by MeteorMovement, rises 0.2 on frames where the rounded
 * score equals SpawnerObje's counter times 20.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameManager : MonoBehaviour
{
    SpawnerObje objeSpawner;
    public float speed;
    public float score;
    public float HIscore;

    public Text ScoreText;
    public Text HighScoreText;

    void Start()
    {
       
        // Clears the audio pause the ship sets on death.
        AudioListener.pause = false;
        if (PlayerPrefs.HasKey("HighScore"))
        {
            HIscore = PlayerPrefs.GetInt("HighScore");
        }

        score = 0;
        ScoreText.text = Mathf.RoundToInt(score).ToString();
    }

    void Update()
    {
        if (score > HIscore)
        {
            HIscore = Mathf.RoundToInt(score);
            PlayerPrefs.SetInt("HighScore", Mathf.RoundToInt(HIscore));
        }

        // The rounded score first reads 20 at 19.5, about 21.7 seconds in.
        score += 0.9f * Time.deltaTime;
        ScoreText.text = Mathf.RoundToInt(score).ToString();
        HighScoreText.text = HIscore.ToString();
        objeSpawner = GameObject.Find("SpawnerObje").GetComponent<SpawnerObje>();

        if (Mathf.RoundToInt(score) == objeSpawner.i * 20 )
        {
            speed += 0.2f;
        }
        
    }

    public void RestartGame()
    {
        SceneManager.LoadScene("SampleScene");
        
    }

    public void HomeScene()
    {
        SceneManager.LoadScene(0); 
    }
}
