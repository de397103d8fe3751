using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public AudioClip bgMusic;
    public AudioSource source;
    private bool isPlaying;
    // Use this for initialization
    void Start()
    {
        source.clip = bgMusic;
        // A missing key defaults to 1, which means music is on.
        if (PlayerPrefs.GetInt("Music", 1) == 1)
        {
            Play();
        }
        else
        {
            Stop();
        }
        // Persists across scene loads.
        DontDestroyOnLoad(gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        // Polls the pref every frame so that toggles from UiController apply.
        if (isPlaying)
        {
            if (PlayerPrefs.GetInt("Music", 1) == 0)
            {
                Stop();
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("Music", 1) == 1)
                Play();
        }
    }


    void Play()
    {
        isPlaying = true;
        source.Play();
    }

    void Stop()
    {
        isPlaying = false;
        source.Stop();
    }
}
