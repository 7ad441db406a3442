/*
 * Switches one AudioSource between the menu and game clips. Game music starts three seconds after
 * it is queued. The game-over path stops the source and spawns johnCena, and it runs only while
 * gameOverSoundShowed is still false.
 */
using UnityEngine;

public class BackgrounMusicManager : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip menuMusic;
    public AudioClip gameMusic;
    public AudioClip gameoverMusic;
    public GameObject johnCena;

    public bool gameOverSoundShowed = false;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayMenuMusic()
    {
        StopMusic();

        audioSource.clip = menuMusic;
        audioSource.Play();
    }

    public void PlayGameMusicWithDelay()
    {
        audioSource.volume = 0.5f;

        audioSource.clip = gameMusic;
        // The clip is assigned now, but Play is deferred by Invoke, so whichever clip the source
        // holds when the three seconds pass is the one that plays.
        Invoke("PlayGameM", 3f);
    }

    void PlayGameM()
    {
        audioSource.Play();
    }

    public void PlayGameOverMusic()
    {
        if (!gameOverSoundShowed)
        {
            audioSource.volume = 1f;

            StopMusic();
            // Instead of assigning gameoverMusic, this path stops the source and spawns a copy of
            // johnCena.
            Instantiate(johnCena);

            gameOverSoundShowed = true;
        }
    }

    void StopMusic() => audioSource.Stop();
}
