using UnityEngine;

public class CollisionManager : MonoBehaviour
{
    public GameObject groundCollisionEffect;
    public GameObject foodCollisionEffect;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Spawns the ground effect at the object's position at call time.
    /// </summary>
    public void PlateCollision(GameObject originalObject) => Instantiate(groundCollisionEffect, originalObject.transform.position, Quaternion.identity);

    /// <summary>
    /// Spawns the food effect at the object's position at call time.
    /// </summary>
    public void FoodCollision(GameObject originalObject) => Instantiate(foodCollisionEffect, originalObject.transform.position, Quaternion.identity);
}
