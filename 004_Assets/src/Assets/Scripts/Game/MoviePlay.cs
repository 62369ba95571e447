/*
 * Plays the opening movie full-screen and then loads the gameLaunch scene. The button loads the
 * same scene directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MoviePlay : MonoBehaviour
{
    public Button PassBtn;

	void Start () 
	{
        
        PassBtn.onClick.AddListener(delegate ()
        {
            PassBtnOnClick();
        });
		
        // With CancelOnInput, a touch ends playback early; the scene load is called right after.
        Handheld.PlayFullScreenMovie("opening.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        SceneManager.LoadScene("gameLaunch");
	}

    private void PassBtnOnClick()
    {
        SceneManager.LoadScene("gameLaunch");
    }
	
	void Update () 
	{
	
	}
}
