using UnityEngine;

public class SFXManager : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip[] sfx;

    public float buttonVolume = 1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// sfxIndex must lie within the sfx array. PlayOneShot lets clips overlap on the single
    /// audioSource.
    /// </summary>
    public void PlaySfx(int sfxIndex, float volume)
    {
        audioSource.PlayOneShot(sfx[sfxIndex], volume);
    }
}
