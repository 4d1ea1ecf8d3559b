/*
 * Signs the player in to Google Play Games and wraps achievement unlocks and leaderboard score
 * reports in static helpers that other scenes call. Every helper does nothing unless the sign-in
 * callback has set ISAUTHENTICATE to true. Which achievement or leaderboard is used comes from
 * static game state that is read at the time of the call: PreLoadSceneController.idLevel,
 * GameParametrs.DIFFICULT, the life counters on interface_controller, and saved prefs. All unlock
 * and report callbacks are empty, so a failed call is silently dropped.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GPSManager : MonoBehaviour
{
    /// <summary>
    /// Stays false until the sign-in callback runs, so any call made before sign-in finishes does
    /// nothing.
    /// </summary>
    public static bool ISAUTHENTICATE = false;

    void Start()
    {
        // Signs in when the menu starts; the result opens every call below.
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
            ISAUTHENTICATE = success;
        });
    }

    public static void OpenAtom()
    {
        if (ISAUTHENTICATE)
        {
            // The callback result is ignored; an unlock is sent on every call, even for an
            // achievement that is already unlocked.
            PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_ATOM", (bool success) =>
            {
            });
        }
    }

    public static void TowerMagazine(int id)
    {
        if (ISAUTHENTICATE)
        {
            // Ids 1 to 4 map to one achievement each, and any other id unlocks nothing.
            if (id == 1)
            {
                PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_NIBIRU", (bool success) =>
                {
                });
            }
            else if (id == 2)
            {
                PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_GRAVITATION", (bool success) =>
                {
                });
            }
            else if (id == 3)
            {
                PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_HIGH_ENERGY", (bool success) =>
                {
                });
            }
            else if (id == 4)
            {
                PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_EINSTEIN", (bool success) =>
                {
                });
            }
        }
    }

    public static void UnlockAchivements()
    {
        if (ISAUTHENTICATE)
        {
            //last level
            if (PreLoadSceneController.idLevel == ChooseLevelController.MAXLEVELID)
            {
                PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_THE_HARDEST", (bool success) =>
                {
                });
            }

            //0 level
            if (PreLoadSceneController.idLevel == 0)
            {
                PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_CENTRIFUGE", (bool success) =>
                {
                });
            }
            // These checks are independent ifs, so a single call can unlock several achievements,
            // for example a level-0 win on hard unlocks both the level-0 and the hard-difficulty
            // achievements.
            if (GameParametrs.DIFFICULT == 0)
            {
                PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_OWN", (bool success) =>
                {
                });
            }
            if (GameParametrs.DIFFICULT == -1)
            {
                PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_TIME_MACHINE", (bool success) =>
                {
                });
            }
            // Only levels 6, 10, 15, 20 and 25 qualify, and only on hard.
            if (PreLoadSceneController.idLevel == 6 || PreLoadSceneController.idLevel == 10 || PreLoadSceneController.idLevel == 15 || PreLoadSceneController.idLevel == 20 || PreLoadSceneController.idLevel == 25)
            {
                if (GameParametrs.DIFFICULT == 0)
                {
                    // Passes when lives at the end, minus lives gained from bonuses, equal the
                    // lives at the start; with a start of 5, an end of 7 and a bonus of 2, 7 - 2 =
                    // 5 unlocks it.
                    if (interface_controller.startLife == interface_controller.life - interface_controller.earnLifeByBonus)
                    {
                        PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_MOLECULE", (bool success) =>
                        {
                        });
                    }
                }
            }

            // The else-if chain unlocks only the highest tier reached in one call; a total of 2500
            // enemies unlocks just the 2000 tier and not the 500 or 100 tiers.
            if (PrefManager.GetIntPref(PrefManager.TotalEnemies) >= 10000)
            {
                PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_CYBORG", (bool success) =>
                {
                });
            }
            else if (PrefManager.GetIntPref(PrefManager.TotalEnemies) >= 5000)
            {
                PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_TERMINATOR", (bool success) =>
                {
                });
            }
            else if (PrefManager.GetIntPref(PrefManager.TotalEnemies) >= 2000)
            {
                PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_MAN_MACHINE", (bool success) =>
                {
                });
            }
            else if (PrefManager.GetIntPref(PrefManager.TotalEnemies) >= 500)
            {
                PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_HECATOMB", (bool success) =>
                {
                });
            }
            else if (PrefManager.GetIntPref(PrefManager.TotalEnemies) >= 100)
            {
                PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_FIRST_HUNDRED", (bool success) =>
                {
                });
            }
        }
    }

    public static void ReportScores()
    {
        if (ISAUTHENTICATE)
        {
            // Sends the saved best score of the played level to that level's leaderboard; ids 0 to
            // 11 each have a case, 11 equals ChooseLevelController.MAXLEVELID, and any other id
            // reports nothing.
            switch (PreLoadSceneController.idLevel)
            {
                case 0:
                    Social.ReportScore(PrefManager.GetIntPref(PrefManager.LevelScore, PreLoadSceneController.idLevel), "LEADERBOARD_ID_ANALYTICAL_CHEMISTRY", (bool success) =>
                    {
                    });
                        break;
                case 1:
                    Social.ReportScore(PrefManager.GetIntPref(PrefManager.LevelScore, PreLoadSceneController.idLevel), "LEADERBOARD_ID_ORGANIC_CHEMISTRY", (bool success) =>
                    {
                    });
                    break;
                case 2:
                    Social.ReportScore(PrefManager.GetIntPref(PrefManager.LevelScore, PreLoadSceneController.idLevel), "LEADERBOARD_ID_CHEMICAL_KINETICS", (bool success) =>
                    {
                    });
                    break;
                case 3:
                    Social.ReportScore(PrefManager.GetIntPref(PrefManager.LevelScore, PreLoadSceneController.idLevel), "LEADERBOARD_ID_ELECTROCHEMISTRY", (bool success) =>
                    {
                    });
                    break;
                case 4:
                    Social.ReportScore(PrefManager.GetIntPref(PrefManager.LevelScore, PreLoadSceneController.idLevel), "LEADERBOARD_ID_CHEMICAL_SAFETY", (bool success) =>
                    {
                    });
                    break;
                case 5:
                    Social.ReportScore(PrefManager.GetIntPref(PrefManager.LevelScore, PreLoadSceneController.idLevel), "LEADERBOARD_ID_SULFURIC_ACID_RING", (bool success) =>
                    {
                    });
                    break;
                case 6:
                    Social.ReportScore(PrefManager.GetIntPref(PrefManager.LevelScore, PreLoadSceneController.idLevel), "LEADERBOARD_ID_P_ELEMENTS", (bool success) =>
                    {
                    });
                    break;
                case 7:
                    Social.ReportScore(PrefManager.GetIntPref(PrefManager.LevelScore, PreLoadSceneController.idLevel), "LEADERBOARD_ID_S_ELEMENTS", (bool success) =>
                    {
                    });
                    break;
                case 8:
                    Social.ReportScore(PrefManager.GetIntPref(PrefManager.LevelScore, PreLoadSceneController.idLevel), "LEADERBOARD_ID_D_ELEMENTS", (bool success) =>
                    {
                    });
                    break;
                case 9:
                    Social.ReportScore(PrefManager.GetIntPref(PrefManager.LevelScore, PreLoadSceneController.idLevel), "LEADERBOARD_ID_F_ELEMENTS", (bool success) =>
                    {
                    });
                    break;
                case 10:
                    Social.ReportScore(PrefManager.GetIntPref(PrefManager.LevelScore, PreLoadSceneController.idLevel), "LEADERBOARD_ID_UNKNOWN_PHASE", (bool success) =>
                    {
                    });
                    break;
                case 11:
                    Social.ReportScore(PrefManager.GetIntPref(PrefManager.LevelScore, PreLoadSceneController.idLevel), "LEADERBOARD_ID_MECHANISM", (bool success) =>
                    {
                    });
                    break;
            }
        }
    }
}
