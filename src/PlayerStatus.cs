/*
 * Tracks one player's score and rounds won, and shows the score in a UI text. AddScore and
 * Losecore change the score, then compare the red and blue players and play sound 15 when this
 * player takes the lead.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStatus : MonoBehaviour
{
    [Header("Score")]
    public int score;
    public int roundsWon;
    [Header("Inimigo")]
    public int playerNumber;
    /// <summary>
    /// Player number that last led, as this instance records it; the sound plays only when this
    /// differs from playerNumber.
    /// </summary>
    public int lastHighScore;

    public PlayerStatus redStatus;
    public PlayerStatus blueStatus;
    [Header("SFX")]
    public SFXManager sfx;

    [Header("UI Game")]
    public Text currentScoreUI;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void AddScore(int amount)
    {
        score += amount;
        VerifyIfHasMoreScore();
        UpdateUI();
    }

    void VerifyIfHasMoreScore()
    {
        if (playerNumber == 1 && lastHighScore == 2)
        {
            // Strict comparison, so a tie such as 10 to 10 leaves the lead unchanged.
            if (redStatus.GetPlayerScore() > blueStatus.GetPlayerScore())
            {
                sfx.PlaySfx(15,sfx.buttonVolume);
                lastHighScore = 1;
            }
        }

        if (playerNumber == 2 && lastHighScore == 1)
        {
            if(blueStatus.GetPlayerScore() > redStatus.GetPlayerScore())
            {
                sfx.PlaySfx(15, sfx.buttonVolume);
                lastHighScore = 2;
            }
        }

        
    }
    public void Losecore(int amount)
    {
        score -= amount;
        // Clamps at zero: a score of 3 losing 5 ends at 0.
        if (score < 0)
        {
            score = 0;
        }
        VerifyIfHasMoreScore();
        UpdateUI();
    }

    /// <summary>
    /// Unlike AddScore and Losecore, this neither checks the lead nor refreshes currentScoreUI.
    /// </summary>
    public void CleanScore()
    {
        score = 0;
    }


    public int GetPlayerScore()
    {
        return score;
    }

    public void WinRound()
    {
        roundsWon +=1;
        
    }

    void UpdateUI()
    {
        currentScoreUI.text = score.ToString();
    }

}
