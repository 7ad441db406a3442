/*
 * While enabled, adds frame time to a timer. Once the timer passes timeToSpawn, it creates a
 * random food prefab at a random spawn point and makes that point its parent. FoodBehaviour later
 * reads that parent as its launch point.
 */
using UnityEngine;

public class FoodSpawn : MonoBehaviour
{
    public Transform[] spawnPoints;
    public GameObject[] foodObjects;

    public bool canSpawn = false;
    float time;

    public float timeToSpawn = 5f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(canSpawn)
        {
            SpawnFood();
        }
    }

    public void EnableSpawn()
    {
        canSpawn = true;
    }

    public void DesableSpawn()
    {
        // The timer is not reset here, so time already counted carries into the next enable.
        canSpawn = false;
    }

    void SpawnFood()
    {
        time += Time.deltaTime;

        if (time > timeToSpawn)
        {
            int chosenSpawnPoint = ChooseSpawnPoint();
            // The int Random.Range excludes the array length, so indexes stay in range for
            // non-empty arrays; with an empty array it returns 0 and the indexing throws.
            GameObject newFood = Instantiate(foodObjects[ChooseObjectToSpawn()], spawnPoints[chosenSpawnPoint].position, Quaternion.identity);

            newFood.transform.parent = spawnPoints[chosenSpawnPoint];

            // The timer is set to zero rather than reduced by timeToSpawn, so the excess from that
            // frame is dropped.
            time = 0f;
        }

    }

    int ChooseObjectToSpawn()
    {
        return Random.Range(0, foodObjects.Length);
    }

    int ChooseSpawnPoint()
    {
        return Random.Range(0, spawnPoints.Length);
    }
}
