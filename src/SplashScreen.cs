/*
 * Plays a timed intro before loading the level: Start builds the text actions, finds the child
 * Text and starts the inherited Splash coroutine from index 0. Music starts after 1.5 seconds, and
 * the skip prompt appears at 3 seconds and hides 5 seconds later. Pressing space or the Start
 * button at any time clears the text, shows the loading text and loads the CurrentLevel scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashScreen : ConversationManager
{
    //Objects
    public GameObject loadingtext;
    private Action[] splashScreenArray;
    public AudioSource sound;
    public GameObject skip;
    private Text texty;

    // Start is called before the first frame update
    void Start()
    {
        // Must run before the coroutine starts, because Splash receives splashScreenArray.
        initializeActions();
        texty = GetComponentInChildren<Text>();
        StartCoroutine(Splash(splashScreenArray, 0, texty));
        // Invoke finds the method by its name string, so renaming startMusic or showSkip silently
        // stops these delayed calls.
        Invoke("startMusic", 1.5f);
        Invoke("showSkip", 3f);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("space") || Input.GetButtonDown("Start"))
        {
            texty.text = "";
            loadingtext.SetActive(true);
            SceneManager.LoadScene("CurrentLevel");
        }
    }

    /// <summary>
    /// Each entry gives speaker 0, the line to show, the seconds to hold it (for example 9.3) and
    /// false for the simultaneous flag.
    /// </summary>
    private void initializeActions()
    {
        //Actions for splash screen
        splashScreenArray = new[]
{
            new Action(0, " " , 1.5f, false), //empty action for formatting
            new Action(0, "Welcome, consumer. Thank you for attending the launch party for Intrepis Interplanetary Colonization Corporation’s newly developed habitable planet, Arcadia.", 9.3f, false)
            , new Action(0, "Intrepis welcomes you to our premiere attraction, the Arcadia Gardens: a multi-sensory experience that recreates the pristine natural world of prelaunch planet Earth.", 9.3f, false)
            , new Action(0, "Remember to wear your Intrepis-provided helmet and gloves at all times inside the Gardens. Direct exposure to some plants may cause adverse reactions.", 9.2f, false)
            , new Action(0, "Many distinguished guests are joining us tonight, including yourself. All our guests tonight have the option to claim their own early-access private hab on Arcadia.", 9.3f, false)
            , new Action(0, "Go ahead and explore: every room in the Gardens is open to you. And we hope you decide to make Arcadia your home.", 9.4f, false)
            , new Action(0, "Enjoy the party!", 5f, false)
            , new Action(0, "Loading...", 0.1f, false)
            , new Action(0, "", 2f, false) //empty
        };
    }

    private void startMusic()
    {
        sound.Play();
    }

    private void showSkip()
    {
        skip.SetActive(true);
        // Chains the hide so that the prompt shows from 3 to 8 seconds after Start.
        Invoke("hideSkip", 5f);
    }

    private void hideSkip()
    {
        skip.SetActive(false);
    }
}
