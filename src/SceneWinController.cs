/*
 * Drives a level's win screen. Start finds the MapController by tag and fills the map-name and
 * difficulty labels. ShowWin, which needs Start to have run, shows the play time, updates the
 * stored best time and reports to the social services. The menu, replay and next buttons each use
 * an Enter/Exit pair that arms a flag, plus a Button method that acts only while that flag is set.
 * Leaderboards and achievements are touched only when the difficulty is 2.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class SceneWinController : MonoBehaviour {

    private MapController mapController;
    public GUIText text_map;
    public GUIText text_difficult;
    public GUIText text_playTime;
    public GameObject best;
    private SpriteRenderer bestRenderer;
    public Sprite bestSprite;
    
    private bool enterMenu;
    private bool enterReplay;
    private bool enterNext;

    /// <summary>
    /// One leaderboard id per map, chosen in ScoreLeaderboard by mapId 1 to 5.
    /// </summary>
    private string ldb_Map01_3 = "YOUR_LEADERBOARD_ID_MAP01";
    private string ldb_Map02_3 = "YOUR_LEADERBOARD_ID_MAP02";
    private string ldb_Map03_3 = "YOUR_LEADERBOARD_ID_MAP03";
    private string ldb_Map04_3 = "YOUR_LEADERBOARD_ID_MAP04";
    private string ldb_Map05_3 = "YOUR_LEADERBOARD_ID_MAP05";

    /// <summary>
    /// One achievement id per map, chosen the same way in UnlockAchievement.
    /// </summary>
    private string acm01 = "YOUR_ACHIEVEMENT_ID_01";
    private string acm02 = "YOUR_ACHIEVEMENT_ID_02";
    private string acm03 = "YOUR_ACHIEVEMENT_ID_03";
    private string acm04 = "YOUR_ACHIEVEMENT_ID_04";
    private string acm05 = "YOUR_ACHIEVEMENT_ID_05";
    // Use this for initialization
    void Start () {
        mapController = GameObject.FindGameObjectWithTag("MapController").GetComponent<MapController>();
        bestRenderer = best.GetComponent<SpriteRenderer>();
        // Map ids outside 1 to 5 leave the label unchanged.
        switch(mapController.mapId)
        {
            case 1:
                text_map.text = "Pyramid of Giza";
                break;
            case 2:
                text_map.text = "North Pole";
                break;
            case 3:
                text_map.text = "Son Doong Cave";
                break;
            case 4:
                text_map.text = "Valley";
                break;
            case 5:
                text_map.text = "Volcano";
                break;
        }
        Debug.Log(mapController.ballPlay);
        // Difficulty comes from GameDatas here, while ShowWin keys best times on
        // mapController.ballPlay; values other than 0, 1 or 2 leave the label unchanged.
        switch (GameDatas.getBallPlay())
        {
            case 0:
                text_difficult.text = "Difficult: Easy";
                break;
            case 1:
                text_difficult.text = "Difficult: Normal";
                break;
            case 2:
                text_difficult.text = "Difficult: Hard";
                break;                
        }

    }
	
    public void ShowWin()
    {
        text_playTime.text = "Time: " + mapController.playTime.ToString("F1") + " s";

        // A stored best of zero or less means no time is recorded yet. The first clear saves the
        // time, shows the best marker and unlocks the map's achievement. Later clears overwrite
        // the best only when strictly faster and never unlock again.
        if(GameDatas.getBestTime(mapController.mapId, mapController.ballPlay) <= 0)
        {
            GameDatas.setBestTime(mapController.mapId, mapController.ballPlay, mapController.playTime);
            bestRenderer.sprite = bestSprite;
            UnlockAchievement();
        }
        else if(mapController.playTime < GameDatas.getBestTime(mapController.mapId, mapController.ballPlay))
        {
            GameDatas.setBestTime(mapController.mapId, mapController.ballPlay, mapController.playTime);
            bestRenderer.sprite = bestSprite;
        }

        // Runs on every win, not only on a new best.
        ScoreLeaderboard();
    }

    public void EnterMenu()
    {
        enterMenu = true;
        mapController.PlaySoundButton();
    }
    public void ExitMenu()
    {
        enterMenu = false;
    }

    public void ButtonMenu()
    {
        
        // Acts only if EnterMenu ran without a later ExitMenu; it loads scene index 1.
        if (enterMenu)
        {
            Application.LoadLevel(1);
        }
    }

    public void EnterReplay()
    {
        enterReplay = true;
        mapController.PlaySoundButton();
    }
    public void ExitReplay()
    {
        enterReplay = false;
    }

    public void ButtonReplay()
    {
        
        if (enterReplay)
        {
            // Reloads the current scene, restarting the level.
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    public void EnterNext()
    {
        enterNext = true;
        mapController.PlaySoundButton();
    }
    public void ExitNext()
    {
        enterNext = false;
    }

    public void ButtonNext()
    {
        
        // Prevents advancing past the last map. Relies on levels sitting at consecutive build
        // indices, so mapId 3 with maxMaps 5 loads loadedLevel + 1.
        if (enterNext && mapController.mapId < GameDatas.maxMaps)
        {
            Application.LoadLevel(Application.loadedLevel+1);
        }
    }

    private void ScoreLeaderboard()
    {

        // The time is sent in tenths of a second and truncated, so 12.37 s becomes 123.
        long s = (long)(mapController.playTime * 10);
        if (GameDatas.getBallPlay() == 2)
        {

            if (mapController.mapId == 1)
            {
                // The result callback is empty, so the outcome of the report is not used.
                Social.ReportScore(s, ldb_Map01_3, success => {
                        });
            }

            if (mapController.mapId == 2)
            {
                Social.ReportScore(s, ldb_Map02_3, success => {
                        });
            }

            if (mapController.mapId == 3)
            {
                Social.ReportScore(s, ldb_Map03_3, success => {
                        });
            }

            if (mapController.mapId == 4)
            {
                Social.ReportScore(s, ldb_Map04_3, success => {
                        });
            }

            if (mapController.mapId == 5)
            {
                Social.ReportScore(s, ldb_Map05_3, success => {
                        });
            }
           
        }
    }

    private void UnlockAchievement()
    {
        if (GameDatas.getBallPlay() == 2)
        {
            if (mapController.mapId == 1)
            {
                // A progress of 100 marks the achievement fully complete in Unity's Social API.
                Social.ReportProgress(acm01, 100, success =>
                {
                        });
            }
            if (mapController.mapId == 2)
            {
                Social.ReportProgress(acm02, 100, success =>
                {
                        });
            }
            if (mapController.mapId == 3)
            {
                Social.ReportProgress(acm03, 100, success =>
                {
                        });
            }
            if (mapController.mapId == 4)
            {
                Social.ReportProgress(acm04, 100, success =>
                {
                        });
            }
            if (mapController.mapId == 5)
            {
                Social.ReportProgress(acm05, 100, success =>
                {
                        });
            }
        }
    }


}
