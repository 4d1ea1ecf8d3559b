/*
 * Fills and shows one level card in the chooser. SetVisible switches every image and text on the
 * card on or off, skipping the optional shadow and rank parts when they are not assigned. Load
 * runs once per card and builds it from saved prefs. A locked level gets only its lock object. An
 * unlocked level gets its sprites, its number, its best score, a lives ratio and medal tints.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChooseSceneLevelController : MonoBehaviour
{
   public int idLevel;
    public Image bgImage;
    public Image sObjImage;
    public Image shadowImage;
    public Image lockImage;
    public Image chooseImage;
    public Image unChooseImage;
    public Image rankImage;
    public TextMeshProUGUI levelNumText;
    public TextMeshProUGUI levelTitleText;
    public TextMeshProUGUI levelScoreText;
    public TextMeshProUGUI levelScoreTitleText;
    public TextMeshProUGUI rankText;
    public TextMeshProUGUI liveText;
    public GameObject lockGameObject;
    /// <summary>
    /// Set at the end of Load so that later calls return at once and the sprites are not loaded
    /// again.
    /// </summary>
    bool isLoad;
    public Image bronzeDiffImage, silverDiffImage, goldDiffImage, brillDiffImage, liveImage;

    public void SetVisible(bool visible)
    {
        bgImage.enabled = visible;
        sObjImage.enabled = visible;
        if (shadowImage != null)
            shadowImage.enabled = visible;
        levelNumText.enabled = visible;
        levelScoreText.enabled = visible;
        liveText.enabled = visible;
        lockImage.enabled = visible;
        chooseImage.enabled = visible;
        unChooseImage.enabled = visible;
        // rankText is toggled only together with rankImage, so a card without a rank image never
        // touches rankText.
        if (rankImage != null)
        {
            rankImage.enabled = visible;
            rankText.enabled = visible;
        }
        levelTitleText.enabled = visible;
        levelScoreTitleText.enabled = visible;
        bronzeDiffImage.enabled = visible;
        silverDiffImage.enabled = visible;
        goldDiffImage.enabled = visible;
        brillDiffImage.enabled = visible;
        liveImage.enabled = visible;
    }

    public void Load()
    {
        if (!isLoad)
        {
            // Locked when the previous level has no score, with level 0 exempt; this is the same
            // rule ChooseLevelController uses for the play button.
            if (!PrefManager.HasPref(PrefManager.LevelScore, idLevel - 1) && idLevel != 0)
            {
                // Deactivates every child before activating the lock object, which leaves only the
                // lock visible.
                for (int i = 0; i < transform.childCount; i++)
                {
                    transform.GetChild(i).gameObject.SetActive(false);
                }
                lockGameObject.SetActive(true);
            }
            else
            {
                // Sprites come from Resources by level folder; for idLevel 3 the background is
                // loaded from "gfx/levels/level_3/bg".
                bgImage.sprite = Resources.Load<Sprite>("gfx/levels/level_" + idLevel + "/bg");
                sObjImage.sprite = Resources.Load<Sprite>("gfx/levels/level_" + idLevel + "/sObj");
                if (shadowImage != null)
                {
                    shadowImage.sprite = Resources.Load<Sprite>("gfx/levels/level_" + idLevel + "/shadow");
                }
                // Shown as 1-based, so idLevel 0 displays "1".
                levelNumText.text = (idLevel + 1) + "";
                if (PrefManager.HasPref(PrefManager.LevelScore, idLevel))
                {
                    levelScoreText.text = PrefManager.GetIntPref(PrefManager.LevelScore, idLevel) + "";
                }
                else
                {
                    // With no score saved, the whole score panel (the text's parent) is hidden
                    // rather than left empty.
                    levelScoreText.transform.parent.gameObject.SetActive(false);
                }

                if (PrefManager.HasPref(PrefManager.StartLiveLevel, idLevel) && PrefManager.HasPref(PrefManager.EndLiveLevel, idLevel))
                {
                    // Shows lives left over lives at start; an end of 3 and a start of 5 gives
                    // "3/5".
                    liveText.text = PrefManager.GetIntPref(PrefManager.EndLiveLevel, idLevel) + "/" + PrefManager.GetIntPref(PrefManager.StartLiveLevel, idLevel);

                    if (PrefManager.HasPref(PrefManager.IsBronzeLevel, idLevel))
                    {
                        // A medal turns white only when its pref exists, and otherwise keeps
                        // whatever colour it already has.
                        bronzeDiffImage.color = Color.white;
                    }

                    if (PrefManager.HasPref(PrefManager.IsSilverLevel, idLevel))
                    {
                        silverDiffImage.color = Color.white;
                    }

                    if (PrefManager.HasPref(PrefManager.IsGoldLevel, idLevel))
                    {
                        goldDiffImage.color = Color.white;
                    }

                    if (PrefManager.HasPref(PrefManager.IsBrillLevel, idLevel))
                    {
                        brillDiffImage.color = Color.white;
                    }
                }
                else
                {
                    liveText.transform.parent.gameObject.SetActive(false);
                    // Without lives data the lives block and the container holding the medal
                    // images are both hidden.
                    brillDiffImage.transform.parent.gameObject.SetActive(false);
                }
            }
            isLoad = true;
        }
    }
}
