using UnityEngine;

/// <summary>
/// The menu shown when a level is won; IsShow is true while it is shown.
/// </summary>
public class WinGameMenu : MonoBehaviour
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
