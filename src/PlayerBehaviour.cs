/*
 * Moves, turns, resets and shocks one player's microwave. The player1 flag picks the movement and
 * turning inputs, while playerNumber picks the reset, score, push and shock targets; the two are
 * set separately. Movement translates the master object and turning rotates the inner microwave,
 * both only while a round runs and canMove is set. ShockIt, sent on metal hits, locks movement,
 * shows particles, plays a sound and pushes the player back, then restores movement after
 * standardLengthTime.
 */
using UnityEngine;

public class PlayerBehaviour : MonoBehaviour
{

    /// <summary>
    /// GameManager sets this at round start and clears it at round end, and a shock clears it for
    /// its duration; Update reads no input while it is false.
    /// </summary>
    public bool canMove = false;

    public bool player1;
    public int playerNumber;
    /// <summary>
    /// Seconds since the last position reset, used as a reset cooldown; it starts at 0, so the
    /// first reset also waits.
    /// </summary>
    float time;

    [Header("Manager")]
    public GameManager gameManager;


    [Header("Player 1")]
    public PlayerBehaviour red_behaviour;
    public GameObject master_microwave_p1;
    public GameObject microwave_p1;
    float direction_p1_horizontal;
    float direction_p1_vertical;
    float direction_p1_lookAround;

    public Transform initialPos_p1;

    public PlayerStatus redStatus;
    public Rigidbody rb_Red;
    public GameObject shockParticleRed;

    [Header("Player 2")]
    public PlayerBehaviour blue_behaviour;
    public GameObject master_microwave_p2;
    public GameObject microwave_p2;
    float direction_p2_horizontal;
    float direction_p2_vertical;
    float direction_p2_lookAround;

    public Transform initialPos_p2;

    public PlayerStatus blueStatus;
    public Rigidbody rb_Blue;
    public GameObject shockParticleBlue;

    [Header("Animators")]
    public Animator redAnim;
    public Animator blueAnim;

    [Header("Shock")]
    public float standardPunishForce;
    public float standardLengthTime;

    [Header("SFX")]
    public SFXManager sfx;

    public float moveSpeed = 2f;
    public float rotateSpeed = 30f;

    public float timeToReset = 1.5f;

    void Awake()
    {
        // Each instance finds both players by tag, so BeginShock and StopShock toggle movement on
        // the object with the matching tag rather than on this instance; FindWithTag returns a
        // single match even if several objects share a tag.
        red_behaviour = GameObject.FindWithTag("Player 1").GetComponent<PlayerBehaviour>();
        blue_behaviour = GameObject.FindWithTag("Player 2").GetComponent<PlayerBehaviour>();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (gameManager.roundStarted && canMove)
        {
            Movement();
            LookAround();
            ResetPosition();
        }
    }

    public void EnableMovement()
    {
        canMove = true;
    }

    public void DisableMovement()
    {
        canMove = false;
    }

    void Movement()
    {
        if (player1)
        {
            direction_p1_horizontal = Input.GetAxis("Horizontal_P1");
            // Translate uses the master object's own axes by default: positive Horizontal moves it
            // toward its left and positive Vertical toward its back. At full input and moveSpeed 2
            // that is 2 units per second.
            master_microwave_p1.transform.Translate(Vector3.left * direction_p1_horizontal * moveSpeed * Time.deltaTime);

            direction_p1_vertical = Input.GetAxis("Vertical_P1");
            master_microwave_p1.transform.Translate(Vector3.back * direction_p1_vertical * moveSpeed * Time.deltaTime);
        }
        else
        {
            direction_p2_horizontal = Input.GetAxis("Horizontal_P2");
            master_microwave_p2.transform.Translate(Vector3.left * direction_p2_horizontal * moveSpeed * Time.deltaTime);

            direction_p2_vertical = Input.GetAxis("Vertical_P2");
            master_microwave_p2.transform.Translate(Vector3.back * direction_p2_vertical * moveSpeed * Time.deltaTime);
        }
    }

    void LookAround()
    {
        if (player1)
        {
            direction_p1_lookAround = Input.GetAxis("LookAround_P1");
            // Rotates about world up, so the turn stays level even if the microwave is tilted;
            // full input with rotateSpeed 30 turns 30 degrees per second.
            microwave_p1.transform.Rotate(Vector3.up * direction_p1_lookAround * rotateSpeed * Time.deltaTime, Space.World);
        }
        else
        {
            direction_p2_lookAround = Input.GetAxis("LookAround_P2");
            microwave_p2.transform.Rotate(Vector3.up * direction_p2_lookAround * rotateSpeed * Time.deltaTime, Space.World);
        }
    }

    void ResetPosition()
    {
        // The cooldown stops growing once it reaches timeToReset, and the button needs time
        // strictly greater, so with the default of 1.5 a reset is allowed about 1.5 seconds after
        // the last one.
        if (time < timeToReset)
        {
            time += Time.deltaTime;
        }

        if (time > timeToReset) {
            if (playerNumber == 1 && Input.GetButtonDown("ResetPosition_P1"))
            {
                // Realigns the turned inner microwave with the master object's position and
                // rotation, then moves this object to its start point.
                microwave_p1.transform.position = master_microwave_p1.transform.position;
                microwave_p1.transform.rotation = master_microwave_p1.transform.rotation;

                transform.position = initialPos_p1.position;
                // Restarting the cooldown makes the next reset wait timeToReset again.
                time = 0f;
            }
            if (playerNumber == 2 && Input.GetButtonDown("ResetPosition_P2"))
            {
                microwave_p2.transform.position = master_microwave_p2.transform.position;
                microwave_p2.transform.rotation = master_microwave_p2.transform.rotation;

                transform.position = initialPos_p2.position;
                time = 0f;
            }
        }
    }

    public void ShockIt()
    {
        // The shock's sound, particles and movement lock start first; the push then acts on the
        // rigidbody, which canMove does not gate.
        Shock(standardLengthTime);

        AddForce(standardPunishForce);
    }

    /// <summary>
    /// Adds the food score to the PlayerStatus chosen by playerNumber; any value other than 1 or 2
    /// adds nothing.
    /// </summary>
    public void TakeFood()
    {
        Debug.Log("****" + gameObject.name);

        if (playerNumber == 1)
        {
            redStatus.AddScore(gameManager.GetFoodScoreValue());
        }
        if (playerNumber == 2)
        {
            Debug.Log("Dar ponto para o azul");
            blueStatus.AddScore(gameManager.GetFoodScoreValue());
        }
    }

    public void AddForce(float forceAmt)
    {
        if (playerNumber == 1)
        {
            // The impulse points along world -Z for both players; the velocity change is force
            // over mass, so 20 on a body of mass 2 gives 10 units per second.
            rb_Red.AddForce(Vector3.back * forceAmt, ForceMode.Impulse);
        }
        if (playerNumber == 2)
        {
            rb_Blue.AddForce(Vector3.back * forceAmt, ForceMode.Impulse);
        }
    }

    void Shock(float length)
    {
        sfx.PlaySfx(13, 1f);

        BeginShock();

        // A new shock replaces a pending StopShock, so it lasts its full length.
        CancelInvoke("StopShock");
        Invoke("StopShock", length);
    }

    void BeginShock()
    {
        if (playerNumber == 1)
        {
            // Goes through red_behaviour rather than this instance, so the movement lock lands on
            // the Player 1-tagged object.
            red_behaviour.DisableMovement();
            shockParticleRed.SetActive(true);

            Debug.Log("dando choque em UM");
        }
        if (playerNumber == 2)
        {
            blue_behaviour.DisableMovement();
            shockParticleBlue.SetActive(true);

            Debug.Log("dando choque em DOIS");
        }
    }

    void StopShock()
    {
        if (playerNumber == 1)
        {
            // canMove can be set back to true after a round has ended; Update still checks
            // roundStarted, so no input is read until the next round.
            red_behaviour.EnableMovement();
            shockParticleRed.SetActive(false);
        }
        if (playerNumber == 2)
        {
            blue_behaviour.EnableMovement();
            shockParticleBlue.SetActive(false);
        }
    }
}
