using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : Singleton<SoundManager>
{
    public AudioClip[] clipList;
    public AudioSource source;
    private bool isOn;
    // Use this for initialization
    void Start()
    {
        // This object persists and then loads "Home", so it has to start in an earlier scene.
        DontDestroyOnLoad(gameObject);
        SceneManager.LoadScene("Home");
    }

    #region check sound
    /// <summary>
    /// Mirrors the "Sound" pref into isOn each frame. isOn starts false, so sounds requested
    /// before the first Update are skipped.
    /// </summary>
    void Update()
    {
        if (isOn)
        {
            if (PlayerPrefs.GetInt("Sound", 1) == 0)
            {
                isOn = false;
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("Sound", 1) == 1)
            {
                isOn = true;
            }
        }

    }
    #endregion

    void PlaySound(int index)
    {

        if (isOn)
        {
            // clipList needs at least five clips, for indices 0 to 4. HighScore and AddPoint share
            // clip 3.
            source.clip = clipList[index];
            source.Play();
        }
    }

    public void Click()
    {
        PlaySound(0);
    }

    public void True()
    {
        PlaySound(1);
    }

    public void Lose()
    {
        PlaySound(2);
    }
    public void HighScore()
    {
        PlaySound(3);
    }

    public void AddPoint()
    {
        PlaySound(3);
    }
    public void OnFlore()
    {
        PlaySound(4);
    }
}
