using UnityEngine;

public class EndRoundCanvas : MonoBehaviour
{
    public GameManager gameManager;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // XButton starts the next round; StartRound itself decides whether the game is over.
        if (Input.GetButtonDown("XButton"))
        {
            gameManager.StartRound();
        }
    }
}
