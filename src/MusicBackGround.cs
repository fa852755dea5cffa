/*
 * Holds the sound-on flag, stored as an int in PlayerPrefs under KeySound with 0 for on and −1 for
 * off. It plays one-shot clips at the main camera only while the flag is on, and other scripts
 * reach it through the static instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicBackGround : MonoBehaviour
{
    public static MusicBackGround instance;

    public const string KeySound = "isSound5";

    public Sprite _SoundOn, _SoundOff;
    public Image SoundImage;
    public bool _isSound= true;

    public AudioClip _alert;
    public AudioClip _chiabai;
    public AudioClip _lose;
    public AudioClip _win;
    public AudioClip _timeout;
    public AudioClip _countdown;
    public AudioClip _message;
    public AudioClip _boluot;
    public AudioClip _phaohoa;
    void Awake()
    {

    }
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        // PlayerPrefs.GetInt returns 0 for an absent key, so sound starts on when nothing has been
        // saved. Any non-zero value means off.
        if (_GetIntPlayerPrefs(KeySound) == 0)
        {
            _isSound = true;
        }
        else
        {
            _isSound = false;
        }

        if (instance._isSound)
        {
            SoundImage.sprite = _SoundOn;
        }
        else
        {
            SoundImage.sprite = _SoundOff;
        }
    }
    public void _TurnOffSound()
    {
        _SetIntPlayerPrefs(KeySound, -1);
        _isSound = false;
    }
    public void _TurnOnSound()
    {
        _SetIntPlayerPrefs(KeySound, 0);
        _isSound = true;
    }

    public int _GetIntPlayerPrefs(string key)
    {
        return PlayerPrefs.GetInt(key);
    }
    public void _SetIntPlayerPrefs(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public void PlaySound(AudioClip audioclip)
    {
        if (_isSound== true)
        {
            // PlayClipAtPoint plays the clip through a temporary audio source placed at the camera
            // position.
            AudioSource.PlayClipAtPoint(audioclip, Camera.main.transform.position);
        }
    }

    public void _btnSound()
    {
        if (instance._isSound)
        {
            SoundImage.sprite = _SoundOff;
            instance._TurnOffSound();
        }
        else
        {
            SoundImage.sprite = _SoundOn;
            instance._TurnOnSound();
            instance.PlaySound(instance._alert);
        }
    }



}
