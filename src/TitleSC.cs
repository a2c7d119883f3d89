/*
 * Toggles the title's start button and loading ring; loadMainScene hides the button and shows the
 * ring before loading the scene named MainScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleSC : Singleton<TitleSC>
{
    public GameObject startbutton;
    public GameObject loadingRing;

    void Start ()
    {
        
    }

    void Update()
    {

    }

    public void showStartbutton()
    {
        hideLoadingRing();
        startbutton.SetActive(true);
    }

    public void hideStartbutton()
    {
        startbutton.SetActive(false);
    }

    public void showLoadingRing()
    {
        loadingRing.SetActive(true);
    }

    public void hideLoadingRing()
    {
        loadingRing.SetActive(false);
    }

    public void loadMainScene()
    {
        hideStartbutton();
        showLoadingRing();
        // The name must match a scene in the build settings.
        SceneManager.LoadScene("MainScene");
    }
}
