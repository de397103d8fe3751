/*
 * Drives one button of a level-select grid. SetupData shows it locked or numbered against the
 * player's current level, and Click ignores a locked button, shows a popup above level 40, or
 * stores the level in GameManager.level and loads the Play scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelItem : MonoBehaviour
{
    private const int maxLevel = 40;
	public Text txtLevel;
	public Image imgLock;
	public int level;
	private bool isLock;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	public void Click()
	{
        Singleton<SoundManager>.Instance.Click();
		if (isLock)
			return;
        if (level > maxLevel)
        {
            Singleton<MessengerController>.Instance.ShowPopupOK("Coming Soon!");
            return;
        }
		GameManager.level = level;
		SceneManager.LoadScene("Play");
	}
	
	public void SetupData(int level, int currentLv)
	{
		this.level = level;
		// For example, with currentLv 3, level 5 is locked and level 3 is open.
		isLock = level > currentLv;
		if (isLock)
		{
			txtLevel.enabled = false;
			imgLock.enabled = true;
		}
		else{
			txtLevel.enabled = true;
			imgLock.enabled = false;
			txtLevel.text = level + string.Empty;
		}
		
		// Only the current level flashes. Rainbow loops until the object is disabled or destroyed,
		// picking a random colour roughly 24 times a second.
		if (level == currentLv)
			StartCoroutine(Rainbow());
	}
	
	IEnumerator Rainbow()
	{
		while (true)
		{
			Color cl = txtLevel.color;
			cl.r = Random.Range(0.0f, 1.0f);
			cl.g = Random.Range(0.0f, 1.0f);
			cl.b = Random.Range(0.0f, 1.0f);
			txtLevel.color = cl;
			yield return new WaitForSeconds(0.041666668f);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
