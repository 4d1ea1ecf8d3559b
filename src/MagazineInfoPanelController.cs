using UnityEngine;

/// <summary>
/// The shop's info panel; localises every text under it, shown or not.
/// </summary>
public class MagazineInfoPanelController : MonoBehaviour
{
    public void Init()
    {
        foreach (Localization localization in GetComponentsInChildren<Localization>(true))
        {
            localization.Init();
        }
    }
}
