using UnityEngine;

public class BeforeMatchCanvas : MonoBehaviour
{
    public GameManager gameManager;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Submit starts the match on every press while this canvas is active, so it must be hidden
        // before a second press.
        if (Input.GetButtonDown("Submit"))
        {
            gameManager.StartMatch();
        }
    }
}
