using UnityEngine;

/// <summary>
/// The panel that hands out an earned time reward.
/// </summary>
public class RewardPanelController : MonoBehaviour
{
    public bool isActive;

    public void Set()
    {
        gameObject.SetActive(true);
        isActive = true;
    }
}
