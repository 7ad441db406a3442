/*
 * Drives the move from the title menu to the pre-match screen: StartGame hides the menu, fires the
 * camera and microwave Start triggers, and shows the before-match panel 1.75 seconds later. Also
 * reloads the first scene to restart and quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    public Animator camAnim;
    public Animator microwaveAnim;

    public GameObject menuCanvas;

    [Header("Interface")]
    public GameObject beforeMatch;

    [Header("SFX")]
    public SFXManager sfx;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartGame()
    {
        menuCanvas.SetActive(false);
        camAnim.SetTrigger("Start");

        microwaveAnim.SetTrigger("Start");
        Invoke("OpenBeforeMatch", 1.75f);

        sfx.PlaySfx(0, sfx.buttonVolume);
    }

    void OpenBeforeMatch()
    {
        beforeMatch.SetActive(true);
    }

    public void RestartGame()
    {
        sfx.PlaySfx(0, sfx.buttonVolume);
        // Loads build index 0 in single mode, replacing the current scene's objects, including the
        // scores and round counters they hold.
        SceneManager.LoadScene(0);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
