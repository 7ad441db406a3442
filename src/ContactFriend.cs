using UnityEngine;

public class ContactFriend : MonoBehaviour
{
    //SFX manager do GameController
    public SFXManager sfx;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision other)
    {
        // Sound plays on every new contact with either player, with no cooldown.
        if (other.gameObject.CompareTag("Player 1") || other.gameObject.CompareTag("Player 2"))
        {
            // Index 11 refers to a slot in SFXManager's clip list.
            sfx.PlaySfx(11, 1f);
        }
    }
}
