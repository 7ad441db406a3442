/*
 * Toggles a door between two orientations when OpenDoor_P1 is pressed during a round. Each press
 * turns it 90 degrees about local Z, and doorOpen tracks which way the next press turns.
 */
using UnityEngine;

public class OpenDoor : MonoBehaviour
{
    public GameManager gameManager;
    public GameObject door;

    public bool doorOpen;

    public int playerNumber;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (gameManager.roundStarted)
        {
            OpenDoors();
        }
    }

    void OpenDoors()
    {
        // Only a component whose playerNumber is 1 responds; any other value leaves the door
        // unchanged.
        if (playerNumber == 1 && Input.GetButtonDown("OpenDoor_P1"))
        {
            if (doorOpen)
            {
                door.transform.Rotate(0, 0, -90);
                doorOpen = false;
            }
            else
            {
                door.transform.Rotate(0, 0, 90);
                doorOpen = true;
                print("abrindo PORTA 1");
            }
        }
    }
}
