/*
 * Refreshes a reward progress fill from stored accrued time, and opens the reward panel when more
 * whole rewards have accrued than the stored reward count.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardIcoController : MonoBehaviour
{
    public static float timeToOneReward = 3600;

    public Image fillImage;
    public RewardPanelController rewardPanel;
    
    private int countToUpdate = 0;
    private int updateInterval = 60;

    void Start()
    {
        gameObject.SetActive(false);
    }

    void Update()
    {
        // The counter resets once it passes the interval, so the refresh below runs once every 61
        // frames.
        if(countToUpdate > updateInterval)
        {
            countToUpdate = 0;   
        }

        if(countToUpdate == updateInterval)
        {
            // For an accrued time of 5400, (5400 % 3600) / 3600 gives a fill of 0.5; the lower
            // clamp keeps a sliver visible at zero.
            fillImage.fillAmount = Mathf.Clamp(
                (PrefManager.GetFloatPref(PrefManager.TimeRewards) % timeToOneReward) / timeToOneReward,
                0.032f,
                2
            );

            // An accrued time of 5400 makes 1 whole reward, so the panel opens if NumRewards is 0
            // and the panel isn't already active.
            if(!rewardPanel.isActive && (int)(PrefManager.GetFloatPref(PrefManager.TimeRewards) / timeToOneReward) > PrefManager.GetIntPref(PrefManager.NumRewards))
            {
                rewardPanel.Set();
            }
        }
        
        countToUpdate++;

    }

}
