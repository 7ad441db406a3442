using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public int redScore;
    public int blueScore;

    public int roundRedWin;
    public int roundBlueWin;

    public Text redScoreUI;
    public Text blueScoreUI;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Negative totals are clamped to zero before display, so a metal hit can never leave a score
    /// below zero.
    /// </summary>
    public void UpdateUI()
    {
        // Zerar score
        if (redScore < 0)
        {
            redScore = 0;
        }

        if (blueScore < 0)
        {
            blueScore = 0;
        }

        // The clamp above runs first, so the text always matches the stored, clamped value.
        redScoreUI.text = redScore.ToString();
        blueScoreUI.text = blueScore.ToString();
    }
}
