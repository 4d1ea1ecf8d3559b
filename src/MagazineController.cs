using UnityEngine;

/// <summary>
/// The shop scene; holds the player's experience, read from the prefs when the shop starts.
/// </summary>
public class MagazineController : MonoBehaviour
{
    public static int expirience;

    void Start()
    {
        expirience = PrefManager.GetIntPref(PrefManager.Expirience);
    }
}
