using UnityEngine;

public class ChoseController : MonoBehaviour
{
    public LevelItem[] listLevel;

    // Use this for initialization
    void Start()
    {
        // "Level" is the highest unlocked level; GameManager.ShowVictory raises it.
        int currentLv = PlayerPrefs.GetInt("Level", 1);
        for (int i = 0; i < listLevel.Length; i++)
        {
            listLevel[i].SetupData(i + 1, currentLv);
        }
    }
}
