/*
 * Toggles a door on OpenDoor_P2 while a round runs, with no player-number check. Each press
 * rotates it +90 about Z to open or -90 to close, and doorOpen records the current state.
 */
using UnityEngine;

public class OpenDoor_2 : MonoBehaviour
{
    public GameManager gameManager;
    public GameObject door;

    public bool doorOpen;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (gameManager.roundStarted)
        {
            OpenDoor();
        }
    }

    void OpenDoor()
    {
        if (Input.GetButtonDown("OpenDoor_P2"))
        {
            Debug.Log(Input.GetJoystickNames());

            // Opening and closing are equal and opposite, so two presses return the door to its
            // starting angle, as long as doorOpen starts out matching that angle.
            if (doorOpen)
            {
                door.transform.Rotate(0, 0, -90);
                doorOpen = false;
            }
            else
            {
                door.transform.Rotate(0, 0, 90);
                doorOpen = true;
                print("abrindo PORTA 2");
            }

        }
    }
}
