/*
 * Handles the main-menu buttons. Play and resume write the mode into
 * GameManager.instance.typePlayGame, slide the exit and sound buttons away and fade-load MainPlay,
 * whose GameController.Start reads that mode. Exit sends the app to the background on Android and
 * quits on other platforms.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainMenuController : MonoBehaviour
{
    public GameObject btnExit;
    public GameObject btnSound;

    void Start()
    {
        FindObjectOfType<GoogleAnalyticsV3>().LogScreen("mainmenu");
    }

    public void _btnPlay()
    {
        MusicBackGround.instance.PlaySound(MusicBackGround.instance._alert);
        _hideControl();
        GameManager.instance.typePlayGame = TypePlay.NewGame;
        AutoFade.LoadLevel("MainPlay", 0.5f, 0, Color.clear);

    }
    /// <summary>
    /// Resume mode makes the play scene load the saved room, falling back to a new deal when the
    /// file is missing or fails to load.
    /// </summary>
    public void _btnResume()
    {
        MusicBackGround.instance.PlaySound(MusicBackGround.instance._alert);
        GameManager.instance.typePlayGame = TypePlay.Resume;
        
        _hideControl();

        AutoFade.LoadLevel("MainPlay", 0.5f, 0, Color.clear);

    }


    public void _btnGotoMenu()
    {
        MusicBackGround.instance.PlaySound(MusicBackGround.instance._alert);
        AutoFade.LoadLevel("Menu", 0.5f, 0, Color.clear);
    }
    /// <summary>
    /// _ExitGame also plays the alert clip, so the clip is requested twice.
    /// </summary>
    public void _btnExit()
    {
        MusicBackGround.instance.PlaySound(MusicBackGround.instance._alert);
        _ExitGame();
    }
    public void _ExitGame()
    {
        MusicBackGround.instance.PlaySound(MusicBackGround.instance._alert);
        // On Android the current activity's moveTaskToBack(true) is called, which moves the task
        // behind other apps instead of ending the process.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call<bool>("moveTaskToBack", true);
        }
        else
        {
            Application.Quit();
        }

    }
    /// <summary>
    /// Raises both buttons by 500 unscaled units. _showControl lowers them by the same amount, so
    /// calls must pair up for the buttons to return to their start.
    /// </summary>
    public void _hideControl()
    {
        iTween.MoveTo(btnExit.gameObject, iTween.Hash(
                   "position", new Vector3(btnExit.transform.position.x, btnExit.transform.position.y +500, btnExit.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(btnSound.gameObject, iTween.Hash(
                   "position", new Vector3(btnSound.transform.position.x, btnSound.transform.position.y +500, btnSound.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));
    }
    public void _showControl()
    {
        iTween.MoveTo(btnExit.gameObject, iTween.Hash(
                   "position", new Vector3(btnExit.transform.position.x, btnExit.transform.position.y -500, btnExit.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(btnSound.gameObject, iTween.Hash(
                   "position", new Vector3(btnSound.transform.position.x, btnSound.transform.position.y -500, btnSound.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));
    }
}
