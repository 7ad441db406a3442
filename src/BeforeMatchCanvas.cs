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
        // Submit starts the match once; the canvas then stops reading input.
        if (Input.GetButtonDown("Submit"))
        {
            gameManager.StartMatch();
            enabled = false;
        }
    }
}
