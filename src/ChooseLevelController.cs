/*
 * Each frame, works out which level card sits at the centre of a vertically scrolled grid and
 * reacts when that card changes. On a change it animates the new card in and the others out, tells
 * the scroller which cards to render, and checks the unreal difficulty lock for that level. If the
 * level is unlocked it stores the id in PreLoadSceneController.idLevel for the next scene. It also
 * toggles the play and load button animators, where a "show" value of true marks a button that
 * ChooseSceneController will refuse to act on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChooseLevelController : MonoBehaviour
{
    public static int MAXLEVELID = 11;
    public Animator loadAnimator;
    public Animator playAnimator;
    /// <summary>
    /// Height of one grid cell, read once in Start; Update divides the scroll offset by it to get a
    /// card index.
    /// </summary>
    float size;
    public List<RectTransform> levels;
    public DifficultMenu difficultMenu;
    public GameObject specialTitle;
    /// <summary>
    /// Index of the card handled last; -1 until the first Update so that the first centred card
    /// always runs the selection block.
    /// </summary>
    int selectId;
    public ScrollSnap scrollerLevels;
    int currentIDTemp;
    // Start is called before the first frame update
    void Start()
    {
        // Set to -1 so no real index matches it, forcing the first Update to select a card.
        selectId = -1;
        size = GetComponent<GridLayoutGroup>().cellSize.y;
    }

    // Update is called once per frame
    void Update()
    {
        // Rounds the offset to the nearest card: with size 400 and y 620, 1.55 + 0.5 = 2.05
        // truncates to card 2, while y 580 gives 1.95 and stays on card 1.
        currentIDTemp = (int)(GetComponent<RectTransform>().anchoredPosition.y / size + 0.5f);
        if (currentIDTemp < levels.Count && selectId != currentIDTemp)
        {
            scrollerLevels.SetVisibleLevels(currentIDTemp);
            selectId = currentIDTemp;
            levels[currentIDTemp].GetComponent<Animator>().SetBool("Show", true);
            // A level is playable once the level before it has a saved score; level 0 is always
            // playable.
            if (PrefManager.HasPref(PrefManager.LevelScore, currentIDTemp - 1) || currentIDTemp == 0)
            {
                PreLoadSceneController.idLevel = selectId;
                if (playAnimator.GetBool("show"))
                {
                    playAnimator.SetBool("show", false);
                    fps_Controller.Activate(0.6f);
                }
            }
            else
            {
                if (!playAnimator.GetBool("show"))
                {
                    playAnimator.SetBool("show", true);
                    fps_Controller.Activate(0.6f);
                }
            }
            // Lets the difficulty menu show or lock the unreal option for the newly centred level.
            difficultMenu.IsUnrealUnlock(currentIDTemp);
            for (int i = 0; i < levels.Count; i++)
            {
                if (i != currentIDTemp)
                {
                    levels[i].GetComponent<Animator>().SetBool("Show", false);
                }
            }
        }

        // The load button is enabled only when an autosave exists for the centred level and was
        // made at the difficulty now selected; otherwise "show" is set true.
        if (PrefManager.HasPref(PrefManager.AutoSaveIdLevel))
        {
            if (PrefManager.GetIntPref(PrefManager.AutoSaveIdLevel) == currentIDTemp && PrefManager.GetIntPref(PrefManager.AutoSaveStageDifficult) == GameParametrs.DIFFICULT)
            {
                if (loadAnimator.GetBool("show"))
                {
                    loadAnimator.SetBool("show", false);
                    fps_Controller.Activate(0.6f);
                }
            }
            else
            {
                if (!loadAnimator.GetBool("show"))
                {
                    loadAnimator.SetBool("show", true);
                    fps_Controller.Activate(0.6f);
                }
            }
        }
        else
        {
            if (!loadAnimator.GetBool("show"))
            {
                loadAnimator.SetBool("show", true);
                fps_Controller.Activate(0.6f);
            }
        }
    }
}
