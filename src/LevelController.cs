/*
 * Tracks a level's remaining hits and balls, shows the hit count through GameManager, and reports
 * victory when the ball count reaches zero or a loss when CheckLose sees no hits.
 */
using UnityEngine;

public class LevelController : Singleton<LevelController>
{
    Transform[] listBall;
    public int numHit;
    private int numBall;

    void Start()
    {
        // Each child of this object counts as one ball.
        numBall = transform.childCount;
        Singleton<GameManager>.Instance.numHit.text = "Hit: " + numHit;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Move()
    {
        numHit--;
        Singleton<GameManager>.Instance.numHit.text = "Hit: " + numHit;
    }

    public void Hit()
    {
        numBall--;
        if (numBall == 0)
        {
            Singleton<GameManager>.Instance.ShowVictory();
        }
    }

    public void CheckLose()
    {
        if (numHit == 0)
        {
            Singleton<GameManager>.Instance.ShowLose();
        }
    }

}
