/*
 * Shows the saved high score (PlayerPrefs key "Highscore", default 0) in the Text on this object.
 * The value is read once in Start, and the same number is then rewritten into the text every half
 * second.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreWidget : MonoBehaviour
{
    private int HighScore;
    /// <summary>
    /// The text.
    /// </summary>
    Text m_Text;
    
    void Awake()
    {
        m_Text = GetComponent<Text>();
    }

    void Start()
    {
        InvokeRepeating("UpdateScore", 0.0f, 0.5f);
        HighScore = PlayerPrefs.GetInt("Highscore", 0);
    }

    public void UpdateScore()
    {
            m_Text.text = HighScore.ToString();
    }
}
