/*
 * Launches a spawned food item from its parent spawn point after a delay, grows it each frame
 * until maxSize, and awards food points to the first player it touches. Awake looks managers up by
 * tag and by name, so the scene must contain the GameController, Score Manager, RedNumbers and
 * BlueNumbers objects. After a scoring hit, canBePickUp blocks further points while the object
 * waits out its short destroy delay.
 */
using UnityEngine;

public class FoodBehaviour : MonoBehaviour
{
    public CollisionManager collisionManager;
    public Transform positionToLaunch;
    public Rigidbody rb;
    public bool launched;

    [Header("Score")]
    public ScoreManager scoreManager;
    public GameManager gameManager;

    [Header("SFX")]
    public SFXManager sfx;

    public NumberSpawn redNumbers;
    public NumberSpawn blueNumbers;

    public float timeToLaunch = 2f;
    public float minLaunchImpulse = 30f;
    public float maxLaunchImpulse = 150f;

    [Header("Size")]
    public float growingAmount = 0.1f;
    public float maxSize = 2.5f;

    [Header("Status")]
    public bool canBePickUp = true;

    void Awake()
    {
        // All three components are read from the same GameController-tagged object; if no object
        // has that tag, GetComponent is called on null and Awake throws.
        collisionManager = GameObject.FindWithTag("GameController").GetComponent<CollisionManager>();
        sfx = GameObject.FindWithTag("GameController").GetComponent<SFXManager>();
        gameManager = GameObject.FindWithTag("GameController").GetComponent<GameManager>();

        scoreManager = GameObject.Find("Score Manager").GetComponent<ScoreManager>();

        redNumbers = GameObject.Find("RedNumbers").GetComponent<NumberSpawn>();
        blueNumbers = GameObject.Find("BlueNumbers").GetComponent<NumberSpawn>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Instantiate returns before Start runs, so the parent that FoodSpawn assigns is already
        // in place when positionToLaunch is read, and LaunchFood needs it.
        Invoke("LaunchFood", timeToLaunch);

        positionToLaunch = gameObject.transform.parent;

    }

    // Update is called once per frame
    void Update()
    {
        Growing();
    }

    void LaunchFood()
    {
        transform.position = positionToLaunch.position;
        transform.rotation = positionToLaunch.rotation;

        // Applies the impulse along the object's own up axis, so the launch direction follows the
        // spawn point rotation copied just above.
        rb.AddRelativeForce(0f, ChooseLaunchImpulse(), 0f, ForceMode.Impulse);

        sfx.PlaySfx(ChooseLauchSfx(), sfx.buttonVolume);

        launched = true;
    }

    int ChooseLauchSfx()
    {
        // The int overload of Random.Range excludes the upper bound, so this returns 8 or 9.
        return Random.Range(8, 10);
    }

    float ChooseLaunchImpulse()
    {
        // The float overload includes both bounds, giving an impulse anywhere in [30, 150] with
        // the defaults.
        return Random.Range(minLaunchImpulse, maxLaunchImpulse);
    }

    void Growing()
    {
        // Growth is per frame, not per second: from scale 1 at 0.1 per frame, reaching 2.5 takes
        // about 15 frames, and the last step can pass maxSize by up to growingAmount.
        if (launched)
            if (transform.localScale.x < maxSize)
                transform.localScale += new Vector3(growingAmount, growingAmount, growingAmount);
    }

    void OnCollisionEnter(Collision other)
    {
        // Conta os pontos dependendo da zona em que acertou
        if (other.gameObject.CompareTag("Player 1"))
        {
            // Only the first Player 1 contact scores; later contacts during the 0.15 second delay
            // still reach Destroy but add nothing.
            if (canBePickUp)
            {
                sfx.PlaySfx(7, .65f);

                canBePickUp = false;

                scoreManager.redScore += gameManager.GetFoodScoreValue();
                scoreManager.UpdateUI();

                redNumbers.SpawnNumber(7);

                collisionManager.FoodCollision(gameObject);
            }

            // Destroy sits outside the canBePickUp check, so every player contact schedules
            // destruction, including repeats.
            Destroy(gameObject, 0.15f);
        }

        if (other.gameObject.CompareTag("Player 2"))
        {
            if (canBePickUp)
            {
                sfx.PlaySfx(7, .65f);

                canBePickUp = false;

                scoreManager.blueScore += gameManager.GetFoodScoreValue();
                scoreManager.UpdateUI();

                blueNumbers.SpawnNumber(7);

                collisionManager.FoodCollision(gameObject);
            }
            Destroy(gameObject, 0.15f);

        }
    }
}
