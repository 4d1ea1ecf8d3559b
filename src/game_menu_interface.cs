using UnityEngine;

/// <summary>
/// The in-game pause menu; isShow is true while it is shown.
/// </summary>
public class game_menu_interface : MonoBehaviour
{
    public static bool isShow;

    void OnEnable()
    {
        isShow = true;
    }

    void OnDisable()
    {
        isShow = false;
    }
}
