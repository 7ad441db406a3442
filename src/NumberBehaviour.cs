using UnityEngine;

public class NumberBehaviour : MonoBehaviour
{
    public Rigidbody rb;
    public float jumpForce;

    public Transform target;
    public float rotateSpeed;

    // Start is called before the first frame update
    void Start()
    {
        target = Camera.main.transform;

        // Impulse is applied once at spawn, so jumpForce sets the initial launch height; gravity
        // then pulls the number back down.
        rb.AddForce(Vector3.up * jumpForce, ForceMode.Impulse);
    }

    // Update is called once per frame
    void Update()
    {
        // Spins about the up axis at rotateSpeed degrees per second.
        transform.Rotate(Vector3.up, rotateSpeed * Time.deltaTime);
    }
}
