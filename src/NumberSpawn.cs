using UnityEngine;

public class NumberSpawn : MonoBehaviour
{
    public GameObject seven;
    public GameObject ten;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Only 7 and 10 have prefabs; any other number spawns nothing.
    /// </summary>
    public void SpawnNumber(int number)
    {
        switch (number)
        {
            case 7:
                // Spawns at this spawner's position with no rotation, not at the collision point.
                Instantiate(seven, gameObject.transform.position, Quaternion.identity);
                break;


            case 10:
                Instantiate(ten, gameObject.transform.position, Quaternion.identity);
                break;
        }
    }
}
