using UnityEngine;

public class GameOverCanvas : MonoBehaviour
{
    public MenuManager menuManager;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Submit"))
        {
            menuManager.RestartGame();
        }
    }
}
