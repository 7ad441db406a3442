/*
 * While enabled, adds frame time to a timer. Each time the timer passes timeToSpawn, it creates a
 * random metal prefab at a random spawn point. GameManager turns spawning on and off around each
 * round.
 */
using UnityEngine;

public class MetalSpawn : MonoBehaviour
{
    public Transform[] spawnPoints;
    public GameObject[] metalObjects;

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
            SpawnMetal();
        }
    }

    public void EnableSpawn()
    {
        canSpawn = true;
    }

    public void DesableSpawn()
    {
        canSpawn = false;
    }

    void SpawnMetal()
    {
        time += Time.deltaTime;

        if (time > timeToSpawn)
        {
            // Unlike FoodSpawn, the new object gets no parent, so nothing later reads its spawn
            // point from the hierarchy.
            Instantiate(metalObjects[ChooseObjectToSpawn()], spawnPoints[ChooseSpawnPoint()].position, Quaternion.identity);

            time = 0f;
        }

    }

    int ChooseObjectToSpawn()
    {
        return Random.Range(0, metalObjects.Length);
    }

    int ChooseSpawnPoint()
    {
        // The int Random.Range excludes the length, so the index is valid for any non-empty array.
        return Random.Range(0, spawnPoints.Length);
    }
}
