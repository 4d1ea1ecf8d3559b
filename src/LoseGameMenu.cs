using UnityEngine;

/// <summary>
/// The menu shown when a level is lost; IsShow is true while it is shown.
/// </summary>
public class LoseGameMenu : MonoBehaviour
{
    public static bool IsShow;

    void OnEnable()
    {
        IsShow = true;
    }

    void OnDisable()
    {
        IsShow = false;
    }
}
