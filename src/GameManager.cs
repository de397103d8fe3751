using UnityEngine;
using UnityEngine.UI;

public class GameManager : Singleton<GameManager>
{
    // LevelItem.Click sets this before "Play" loads.
    public static int level;
    public Text numHit;
    // One per level; only the chosen one is made active, so Singleton<LevelController> finds it.
    public LevelController[] listLevel;
    public GameObject victory, lose;

    // Use this for initialization
    void Start()
    {
        listLevel[level - 1].gameObject.SetActive(true);
    }

    public void ShowVictory()
    {
        Singleton<SoundManager>.Instance.True();
        // The next level unlocks; replaying an older level never lowers it.
        if (level + 1 > PlayerPrefs.GetInt("Level", 1))
        {
            PlayerPrefs.SetInt("Level", level + 1);
        }
        victory.SetActive(true);
    }

    public void ShowLose()
    {
        Singleton<SoundManager>.Instance.Lose();
        lose.SetActive(true);
    }
}
