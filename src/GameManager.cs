/*
 * Runs a three-round match. StartMatch triggers the countdown, and four seconds later the first
 * StartRound begins. Each round counts time down from matchTime in Update; at zero, EndRound stops
 * the spawners, scores the round through CompareScore and pauses with timeScale 0 until StartRound
 * is called again. Round wins accumulate in ScoreManager, and the third round leads to EndGame,
 * which shows the game-over panel and the leader's ribbon. The score values that food and metal
 * read are also held here.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Other components read this flag to gate the countdown, pause input, player movement and door
    /// input; it is true between StartRound and EndRound.
    /// </summary>
    public bool roundStarted = false;


    public MetalSpawn metalSpawn;
    public FoodSpawn foodSpawn;
    bool gamePaused = false;

    [Header("Player Behaviour")]
    public PlayerBehaviour redPlayer;
    public PlayerBehaviour bluePlayer;

    [Header("Score Amounts")]
    public int foodScore;
    public int metalScore;
    public ScoreManager scoreManager;

    [Header("Players Scores")]
    public PlayerStatus red;
    public PlayerStatus blue;

    enum GameStatus
    {
        CountingRound,
        Paused,

        South,
        West
    }

    [Header("Match Setup")]
    public float matchTime;
    public float time;

    public int round = 0;

    [Header("Interface")]
    public GameObject beforeMatch;
    public GameObject EndRoundPanel;
    public GameObject GameoverPanel;
    public GameObject GameInterfacePanel;
    public Animator countdownAnim;

    [Header("Audio")]
    public BackgrounMusicManager bgmManager;
    public SFXManager sfx;

    [Header("UI Game")]
    public Text timeUI;
    public Text redScoreRound;
    public Text blueScoreRound;
    public Text roundStatus;

    [Header("Ribbles")]
    public GameObject redRibble;
    public GameObject bluRibble;

    // Start is called before the first frame update
    void Start()
    {
        // Sets scene-wide gravity to -100 on Y, roughly ten times Unity's default magnitude, for
        // every rigidbody.
        Physics.gravity = new Vector3(0f, -100f, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        PassRoundTime();
        PauseGame();
    }

    public void StartMatch()
    {
        sfx.PlaySfx(0, sfx.buttonVolume);

        countdownAnim.SetTrigger("StartMatch");
        // Both invokes use the same four-second delay, so the panel closes and the first round
        // starts together after the countdown trigger.
        Invoke("CloseBeforeMatch", 4f);
        Invoke("StartSpawn", 4f);

        bgmManager.PlayGameMusicWithDelay();

        sfx.PlaySfx(1, sfx.buttonVolume);
    }

    void CloseBeforeMatch()
    {
        beforeMatch.SetActive(false);
    }

    void StartSpawn()
    {
        StartRound();
    }

    public void StartRound()
    {
        //tirando timeScale para retomar o jogo
        Time.timeScale = 1f;

        // Clears objects left from the previous round before the new one starts.
        foreach (GameObject food in GameObject.FindGameObjectsWithTag("Food")) Destroy(food);
        foreach (GameObject metal in GameObject.FindGameObjectsWithTag("Metal")) Destroy(metal);

        if (round > 0)
            sfx.PlaySfx(0, sfx.buttonVolume);

        // round counts the rounds started: the first call moves 0 to 1, so rounds 1 to 3 are
        // played and a later call ends the game instead.
        if (round < 3)
        {
            round++;

            time = matchTime;
            roundStarted = true;

            metalSpawn.EnableSpawn();
            foodSpawn.EnableSpawn();
            redPlayer.EnableMovement();
            bluePlayer.EnableMovement();

            EndRoundPanel.SetActive(false);
            GameInterfacePanel.SetActive(true);
        }
        else
        {
            Debug.Log("GameOver");

            EndGame();
        }
    }


    /// <summary>
    /// The third round stops the spawners and is counted by CompareScore, which ends the game;
    /// timeScale stays 1.
    /// </summary>
    void EndRound()
    {
        if (round == 3)
        {
            roundStarted = false;
            metalSpawn.DesableSpawn();
            foodSpawn.DesableSpawn();
            CompareScore();
        }
        else
        {
            // Copies the round's totals to the end-round panel before CompareScore zeroes them.
            redScoreRound.text = scoreManager.redScore.ToString();
            blueScoreRound.text = scoreManager.blueScore.ToString();

            roundStarted = false;

            metalSpawn.DesableSpawn();
            foodSpawn.DesableSpawn();

            redPlayer.DisableMovement();
            bluePlayer.DisableMovement();

            CompareScore();

            EndRoundPanel.SetActive(true);
            GameInterfacePanel.SetActive(false);

            //delete itens na tela
            foreach (GameObject food in GameObject.FindGameObjectsWithTag("Food")) Destroy(food);
            foreach (GameObject metal in GameObject.FindGameObjectsWithTag("Metal")) Destroy(metal);

            //tirando o timeScale pra pausar o jogo
            Time.timeScale = 0f;
        }
    }

    void PassRoundTime()
    {
        if (roundStarted)
        {
            // time can go slightly negative on the last tick, for example 0.01 minus a 0.016
            // deltaTime gives -0.006; the next frame then sees time <= 0 and ends the round.
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                // EndRound clears roundStarted, so it is called once per round.
                EndRound();
            }
        }

        // The timer text refreshes every frame whether or not a round is running, so it keeps
        // showing the last value between rounds.
        UpdateUI();
    }

    void CompareScore()
    {

        int redScore = scoreManager.redScore;
        int blueScore = scoreManager.blueScore;

        // A tie adds a round win to neither side.
        if (redScore > blueScore)
        {
            scoreManager.roundRedWin++;
        }
        else if (blueScore > redScore)
        {
            scoreManager.roundBlueWin++;
        }

        // Shown as red wins, then blue wins, for example "2 x 1".
        roundStatus.text = scoreManager.roundRedWin.ToString() + " x " + scoreManager.roundBlueWin.ToString();

        // EndGame runs before the scores below are zeroed; it reads only round wins, so this order
        // does not change its result.
        if (round == 3)
        {
            Debug.Log("GameOver");
            EndGame();
        }

        //zera o score total
        scoreManager.redScore = 0;
        // Zeroing the totals every round makes each round's score start fresh, while round wins
        // carry over.
        scoreManager.blueScore = 0;
        scoreManager.UpdateUI();

        //deleta objetos
        foreach (GameObject food in GameObject.FindGameObjectsWithTag("Food")) Destroy(food);
        foreach (GameObject metal in GameObject.FindGameObjectsWithTag("Metal")) Destroy(metal);
    }

    void EndGame()
    {
        bgmManager.PlayGameOverMusic();

        // With equal round wins neither branch runs, and both ribbons keep whatever active state
        // they already had.
        if (scoreManager.roundRedWin > scoreManager.roundBlueWin)
        {
            redRibble.SetActive(true);
            bluRibble.SetActive(false);
        }

        if (scoreManager.roundBlueWin > scoreManager.roundRedWin)
        {
            redRibble.SetActive(false);
            bluRibble.SetActive(true);
        }

        GameoverPanel.SetActive(true);
    }

    public int GetFoodScoreValue()
    {
        return foodScore;
    }

    public int GetMetalScoreValue()
    {
        return metalScore;
    }

    void PauseGame()
    {
        // Pausing works only during a running round; after EndRound sets timeScale to 0, this
        // input is ignored.
        if (roundStarted)
        {
            // Both GetKeyDown calls must be true in the same frame.
            if (Input.GetKeyDown(KeyCode.Joystick1Button7) && Input.GetKeyDown(KeyCode.Joystick2Button7))
            {
                if (gamePaused)
                {
                    // Only timeScale changes, so Update still runs and reads this input while
                    // paused; deltaTime is 0, so the countdown holds.
                    Time.timeScale = 1f;
                    gamePaused = false;
                }
                else
                {
                    Time.timeScale = 0f;
                    gamePaused = true;
                }
            }
        }
    }

    void UpdateUI()
    {
        //apresenta o tempo na tela
        int currentTimer = (int)time;
        // The int cast truncates toward zero, so 4.9 shows as 4 and -0.006 as 0.
        timeUI.text = currentTimer.ToString();
    }
}
