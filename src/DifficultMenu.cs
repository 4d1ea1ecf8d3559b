/*
 * Drives the difficulty selector and keeps the static GameParametrs.DIFFICULT in step with the
 * saved Difficult pref. The values used are 2 for easy, 1 for normal, 0 for hard and -1 for
 * unreal. Each option has a plain image and a chosen image, and a press turns on the chosen one
 * and the plain images of the rest. Unreal is unlocked per level, and IsUnrealUnlock must be
 * called whenever the selected level changes (ChooseLevelController does this) to show it, lock
 * it, or move a locked unreal choice back to hard.
 */
using UnityEngine.UI;
using UnityEngine;

public class DifficultMenu : MonoBehaviour
{
    public Image easy, norm, hard, unreal;
    public Image easy_ch, norm_ch, hard_ch, unreal_ch;
    public Image unreal_lock;
    // Use this for initialization
    void Start()
    {
        // With no saved choice the default is normal, 1.
        if (PrefManager.HasPref(PrefManager.Difficult))
        {
            GameParametrs.DIFFICULT = PrefManager.GetIntPref(PrefManager.Difficult);
        }
        else
        {
            GameParametrs.DIFFICULT = 1;
        }
        // Start marks only easy, normal or hard as chosen; a saved -1 is shown later by
        // IsUnrealUnlock, because that depends on the level.
        if (GameParametrs.DIFFICULT == 0)
        {
            hard_ch.gameObject.SetActive(true);
            hard.gameObject.SetActive(false);
        }
        if (GameParametrs.DIFFICULT == 1)
        {
            norm_ch.gameObject.SetActive(true);
            norm.gameObject.SetActive(false);
        }
        if (GameParametrs.DIFFICULT == 2)
        {
            easy_ch.gameObject.SetActive(true);
            easy.gameObject.SetActive(false);
        }
    }

    public void IsUnrealUnlock(int idLevel)
    {
        // When the level has unreal unlocked, the lock is hidden and the unreal button is shown,
        // as chosen if unreal is the current difficulty.
        if (PrefManager.HasPref(PrefManager.UnlockLevelUnreal, idLevel))
        {
            unreal_lock.gameObject.SetActive(false);
            unreal_ch.gameObject.SetActive(false);
            unreal.gameObject.SetActive(true);
            if (GameParametrs.DIFFICULT == -1)
            {
                unreal_ch.gameObject.SetActive(true);
                unreal.gameObject.SetActive(false);
            }
        }
        else
        {
            unreal_lock.gameObject.SetActive(true);
            unreal_ch.gameObject.SetActive(false);
            unreal.gameObject.SetActive(false);
            // If unreal was selected but this level has it locked, the choice falls back to hard,
            // and onHardPress also saves 0 to prefs.
            if (GameParametrs.DIFFICULT == -1)
            {
                onHardPress();
            }
        }
    }

    public void onEasyPress()
    {
        GameParametrs.DIFFICULT = 2;
        easy_ch.gameObject.SetActive(true);
        easy.gameObject.SetActive(false);
        norm_ch.gameObject.SetActive(false);
        norm.gameObject.SetActive(true);
        hard_ch.gameObject.SetActive(false);
        hard.gameObject.SetActive(true);
        // The unreal pair is reset only when its lock is hidden, so a locked unreal stays fully
        // hidden; onNormPress and onHardPress do the same.
        if (!unreal_lock.gameObject.activeSelf)
        {
            unreal_ch.gameObject.SetActive(false);
            unreal.gameObject.SetActive(true);
        }
        PrefManager.SetPref(PrefManager.Difficult, 2);
    }

    public void onNormPress()
    {
        GameParametrs.DIFFICULT = 1;
        easy_ch.gameObject.SetActive(false);
        easy.gameObject.SetActive(true);
        norm_ch.gameObject.SetActive(true);
        norm.gameObject.SetActive(false);
        hard_ch.gameObject.SetActive(false);
        hard.gameObject.SetActive(true);
        if (!unreal_lock.gameObject.activeSelf)
        {
            unreal_ch.gameObject.SetActive(false);
            unreal.gameObject.SetActive(true);
        }
        PrefManager.SetPref(PrefManager.Difficult, 1);
    }

    public void onHardPress()
    {
        GameParametrs.DIFFICULT = 0;
        easy_ch.gameObject.SetActive(false);
        easy.gameObject.SetActive(true);
        norm_ch.gameObject.SetActive(false);
        norm.gameObject.SetActive(true);
        hard_ch.gameObject.SetActive(true);
        hard.gameObject.SetActive(false);
        if (!unreal_lock.gameObject.activeSelf)
        {
            unreal_ch.gameObject.SetActive(false);
            unreal.gameObject.SetActive(true);
        }
        PrefManager.SetPref(PrefManager.Difficult, 0);
    }

    public void onUnrealPress()
    {
        // Unlike the other handlers, this one does not look at the lock image before showing
        // unreal as chosen.
        GameParametrs.DIFFICULT = -1;
        easy_ch.gameObject.SetActive(false);
        easy.gameObject.SetActive(true);
        norm_ch.gameObject.SetActive(false);
        norm.gameObject.SetActive(true);
        hard_ch.gameObject.SetActive(false);
        hard.gameObject.SetActive(true);
        unreal_ch.gameObject.SetActive(true);
        unreal.gameObject.SetActive(false);
        PrefManager.SetPref(PrefManager.Difficult, -1);
    }
}
