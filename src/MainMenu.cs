/*
 * Sets up the main menu: on start it shows and unlocks the cursor and fills the build label from a
 * text resource. Button handlers fade the screen to black and then load the "game" scene, swap
 * this menu for the settings menu, quit, or open a web page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public SettingsMenu settings;
    public UnityEngine.EventSystems.EventSystem eventSystem;
    
    public Text buildText;

    
    public string version = "";
    public bool includeDate = false;

    void Start()
    {
        // Restores a visible, unlocked cursor so the menu buttons can be clicked.
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

        SetBuildText();
    }

    public void OnStart()
    {
        // Disabling the event system stops further button clicks while the fade runs, so repeated
        // presses cannot start more fades.
        eventSystem.enabled = false;
        // The scene load happens only in the callback, after the fade finishes.
        CameraFade.StartAlphaFade(Color.black, false, 1, 0, OnFadeToGame);
    }

    void OnFadeToGame()
    {
        SceneManager.LoadScene("game");
    }
    

    public void OnSettings()
    {
        SetActive(false);
        settings.SetActive(true);
    }

    public void OnQuit()
    {
        Debug.Log("Quit");
        Application.Quit();
    }

    public void OnTwitter()
    {
        Debug.Log("open url");
        Application.OpenURL("https://twitter.com/exampledev");
    }

    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    private void SetBuildText()
    {
        buildText.gameObject.SetActive(true);

        TextAsset text = Resources.Load<TextAsset>("buildDate2");
        
        if (text)
        {
            // The resource text holds a DateTime binary value; a non-numeric file throws here.
            long binaryDate = long.Parse(text.text);
            System.DateTime date = System.DateTime.FromBinary(binaryDate);
            
            // Compares calendar dates only. For example, a build at 23:00 yesterday checked at
            // 01:00 today gives d = 1, though only two hours have passed.
            System.TimeSpan daysDifference = (System.DateTime.Now.Date - date.Date);
            int d = daysDifference.Days;
            // Subtracts times of day only, so this can be negative; it is consulted only when d is
            // not positive.
            System.TimeSpan timeInDay = (System.DateTime.Now.TimeOfDay - date.TimeOfDay);
            double min = timeInDay.TotalMinutes;


            string time = "TODAY!";
            if (d == 1)
            {
                time = "Yesterday";
            }
            else if (d > 0)
            {
                time = d + " days ago";
            }
            else
            {
                if (min < 3)
                {
                    time = "JUST NOW!";
                }
            }

            // Without includeDate, the label ends with the version and a trailing space.
            buildText.text = "ALPHA VERSION " + version + " ";
            if (includeDate)
                buildText.text += date.ToString("MMMM dd, yyyy H:mm:ss");
        }
        else
        {
            buildText.text = "No build data available";
        }
    }
}
