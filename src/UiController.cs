/*
 * Handles menu button clicks. Each plays the click sound, then loads a scene, opens the store
 * page, shows a leaderboard, or flips the Sound or Music preference. The preferences live in
 * PlayerPrefs as 1 for on and 0 for off, default 1, and SoundManager and MusicManager poll them
 * every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UiController : MonoBehaviour
{
    public Sprite[] sounds, musics;
    public Image btnSound, btnMusic;

    /// <summary>
    /// The getter rereads PlayerPrefs on each call, so the backing field only caches the last value
    /// and outside writes are still seen.
    /// </summary>
    public int statusSound
    {
        get
        {
            mStatusSound = PlayerPrefs.GetInt("Sound", 1);
            return mStatusSound;
        }
        set
        {
            mStatusSound = value;
            PlayerPrefs.SetInt("Sound", mStatusSound);
        }
    }
    private int mStatusSound = 0;

    public int statusMusic
    {
        get
        {
            mStatusMusic = PlayerPrefs.GetInt("Music", 1);
            return mStatusMusic;
        }
        set
        {
            mStatusMusic = value;
            PlayerPrefs.SetInt("Music", mStatusMusic);
        }
    }
    private int mStatusMusic = 0;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowLeaderBoard()
    {
        Singleton<SoundManager>.Instance.Click();
        GPSManager.Instance.ShowLeaderBoard();
    }

    public void RateGame()
    {
        Singleton<SoundManager>.Instance.Click();
        Application.OpenURL("market://details?id=com.example.app");
    }

    public void SoundClick()
    {
        Singleton<SoundManager>.Instance.Click();
        // Flips 1 to 0 or 0 to 1, and the sprite index is the reverse. Turning sound off (status
        // 0) shows sounds[1], and on (status 1) shows sounds[0].
        statusSound = 1 - statusSound;
        btnSound.sprite = sounds[1 - statusSound];
    }

    public void MusicClick()
    {
        Singleton<SoundManager>.Instance.Click();
        statusMusic = 1 - statusMusic;
        btnMusic.sprite = musics[1 - statusMusic];
    }

    public void Play()
    {
        Singleton<SoundManager>.Instance.Click();
        SceneManager.LoadScene("Chose");
    }

    public void Back()
    {
        Singleton<SoundManager>.Instance.Click();
        SceneManager.LoadScene("Home");
    }

    public void RePlay()
    {
        Singleton<SoundManager>.Instance.Click();
        SceneManager.LoadScene("Play");
    }
}
