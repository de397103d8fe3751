/*
 * Shows the platform leaderboard screen through Social.ShowLeaderboardUI, as a singleton
 * component.
 */
using UnityEngine;

public class GPSManager : Singleton<GPSManager>
{
    public void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }
}
