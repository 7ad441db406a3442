/*
 * Reads menu input in three modes chosen by the creditsOpen and exitOpen flags. On the main menu,
 * buttons start the game, open credits or open the exit confirmation. On the exit panel, Submit
 * quits and Cancel closes it. On the credits panel, Cancel closes it.
 */
using UnityEngine;

public class MenuCanvas : MonoBehaviour
{
    public MenuManager menuManager;
    public GameObject creditPanel;

    public GameObject exitPanel;

    public bool creditsOpen;
    public bool exitOpen;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Main-menu buttons act only while neither panel is open, so Submit cannot start the game
        // from behind a panel.
        if (!creditsOpen && !exitOpen)
        {
            if (Input.GetButtonDown("Submit"))
            {
                menuManager.StartGame();
            }

            if (Input.GetButtonDown("XButton"))
            {
                creditPanel.SetActive(true);
                creditsOpen = true;
            }

            if (Input.GetButtonDown("Cancel"))
            {
                exitOpen = true;

                Debug.Log("abrir tela de confirmaç~´ao");
                exitPanel.SetActive(true);
            }
        }
        else if (exitOpen)
        {
            if (Input.GetButtonDown("Submit"))
            {
                // Application.Quit has no effect when running inside the Unity editor.
                menuManager.QuitGame();
            }

            if (Input.GetButtonDown("Cancel"))
            {
                exitOpen = false;
                exitPanel.SetActive(false);
            }
        }

        //fecha os créditos
        if (creditsOpen)
        {
            // Checked after the main-menu block, so the Cancel that closes credits does not also
            // open the exit panel; by the next frame GetButtonDown is false again.
            if (Input.GetButtonDown("Cancel"))
            {
                creditPanel.SetActive(false);
                creditsOpen = false;
            }
        }
    }
}
