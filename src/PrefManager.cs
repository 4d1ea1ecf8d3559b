/*
 * Wraps PlayerPrefs behind named keys. The id overloads build one key string by joining with
 * underscores, and every write is saved to storage at once. The key names are plain mutable static
 * strings, shared by every caller.
 */
using UnityEngine;

/// <summary>
/// Names of the saved prefs and access to them; a name with ids is saved under one PlayerPrefs key,
/// e.g. the score of level 3 under "LevelScore_3". A missing int or float reads 0.
/// </summary>
public class PrefManager
{
    public static string LevelScore = "LevelScore";
    public static string StartLiveLevel = "StartLiveLevel";
    public static string EndLiveLevel = "EndLiveLevel";
    public static string IsBronzeLevel = "IsBronzeLevel";
    public static string IsSilverLevel = "IsSilverLevel";
    public static string IsGoldLevel = "IsGoldLevel";
    public static string IsBrillLevel = "IsBrillLevel";
    public static string UnlockLevelUnreal = "UnlockLevelUnreal";
    public static string AutoSaveIdLevel = "AutoSaveIdLevel";
    public static string AutoSaveStageDifficult = "AutoSaveStageDifficult";
    public static string AdviceChoosePlay = "AdviceChoosePlay";
    /// <summary>
    /// Read back by MenuExample after each difficulty command.
    /// </summary>
    public static string Difficult = "Difficult";
    public static string TotalEnemies = "TotalEnemies";
    /// <summary>
    /// Loaded into MagazineController.expirience when the shop starts.
    /// </summary>
    public static string Expirience = "Expirience";
    /// <summary>
    /// Takes a tower id and a bonus id, as TreeElement.GetInfoBuy checks it.
    /// </summary>
    public static string BuyTreeElement = "BuyTreeElement";
    public static string TowerDamageBonus = "TowerDamageBonus";
    public static string TowerAttackSpeedBonus = "TowerAttackSpeedBonus";
    public static string BonusSkillDamage = "BonusSkillDamage";
    public static string BonusSkillSpeed = "BonusSkillSpeed";
    public static string PlaneDamageBonus = "PlaneDamageBonus";
    public static string RocketDamageBonus = "RocketDamageBonus";
    public static string PlayerBonus = "PlayerBonus";
    public static string PlaneBonus = "PlaneBonus";
    public static string RocketBonus = "RocketBonus";
    public static string TimeRewards = "TimeRewards";
    public static string NumRewards = "NumRewards";

    public static bool HasPref(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    /// <summary>
    /// HasPref("LevelScore", 3) checks "LevelScore_3".
    /// </summary>
    public static bool HasPref(string key, int id)
    {
        return HasPref(key + "_" + id);
    }

    public static bool HasPref(string key, int id, int index)
    {
        // Tower 4, bonus 2 gives "BuyTreeElement_4_2"; the argument order sets the key.
        return HasPref(key + "_" + id + "_" + index);
    }

    public static int GetIntPref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static int GetIntPref(string key, int id)
    {
        return GetIntPref(key + "_" + id);
    }

    /// <summary>
    /// Uses the same joining as HasPref, so presence checks and reads always agree on the key.
    /// </summary>
    public static int GetIntPref(string key, int id, int index)
    {
        return GetIntPref(key + "_" + id + "_" + index);
    }

    public static float GetFloatPref(string key)
    {
        return PlayerPrefs.GetFloat(key);
    }

    /// <summary>
    /// Floats take at most one id; no two-id form exists.
    /// </summary>
    public static float GetFloatPref(string key, int id)
    {
        return GetFloatPref(key + "_" + id);
    }

    /// <summary>
    /// Only ints can be written. Save runs on every call, so writing several prefs saves several
    /// times.
    /// </summary>
    public static void SetPref(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }
}
