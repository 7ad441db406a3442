/*
 * Handles metal contacts. Touching a Plate-tagged object spawns the ground effect. Touching a
 * player's Microwave object shocks that player, subtracts the metal score and spawns a number. Any
 * Plate or player contact destroys the metal after 0.15 seconds. Awake finds its references by tag
 * and by object name, so those scene objects must exist.
 */
using UnityEngine;

public class MetalBehaviour : MonoBehaviour
{
    public CollisionManager collisionManager;

    public PlayerBehaviour red_behaviour;
    public PlayerBehaviour blue_behaviour;

    [Header("Score")]
    public ScoreManager scoreManager;
    public GameManager gameManager;

    public NumberSpawn redNumbers;
    public NumberSpawn blueNumbers;

    void Awake()
    {
        collisionManager = GameObject.FindWithTag("GameController").GetComponent<CollisionManager>();

        scoreManager = GameObject.Find("Score Manager").GetComponent<ScoreManager>();
        gameManager = GameObject.FindWithTag("GameController").GetComponent<GameManager>();
        red_behaviour = GameObject.Find("Player 1").GetComponent<PlayerBehaviour>();
        blue_behaviour = GameObject.Find("Player 2").GetComponent<PlayerBehaviour>();

        redNumbers = GameObject.Find("RedNumbers").GetComponent<NumberSpawn>();
        blueNumbers = GameObject.Find("BlueNumbers").GetComponent<NumberSpawn>();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision other)
    {
        // These are separate ifs, but a collider has one tag, so at most one branch runs per
        // contact.
        if (other.gameObject.CompareTag("Plate"))
        {
            collisionManager.PlateCollision(gameObject);
            Destroy(gameObject, 0.15f);
        }

        if (other.gameObject.CompareTag("Player 1"))
        {
            // Only the part named Microwave_p1 causes the penalty; other Player 1-tagged parts
            // just destroy the metal.
            if (other.gameObject.name == "Microwave_p1")
            {
                // SendMessage finds ShockIt by name at runtime, so renaming that method is not
                // caught by the compiler.
                red_behaviour.SendMessage("ShockIt");

                // The score may go below zero here; ScoreManager.UpdateUI clamps it, so 5 minus a
                // metal score of 10 shows 0.
                scoreManager.redScore -= gameManager.GetMetalScoreValue();
                scoreManager.UpdateUI();

                redNumbers.SpawnNumber(10);

            }

            Destroy(gameObject, 0.15f);
        }

        if (other.gameObject.CompareTag("Player 2"))
        {
            if (other.gameObject.name == "Microwave_p2")
            {
                blue_behaviour.SendMessage("ShockIt");

                scoreManager.blueScore -= gameManager.GetMetalScoreValue();
                scoreManager.UpdateUI();

                blueNumbers.SpawnNumber(10);

            }

            Destroy(gameObject, 0.15f);
        }
    }
}
