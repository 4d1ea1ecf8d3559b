/*
 * Handles the level-choice scene's buttons: play, load, back (also bound to Escape), and the
 * Google Play achievement and leaderboard screens. Every scene change goes through FadeController
 * and is ignored while FadeController.isClose is false.
 */
using UnityEngine;

public class ChooseSceneController : MonoBehaviour
{
    public FadeController fade;
    public Animator playAnimator;
    public Animator loadAnimator;

    public void Play()
    {
        // The play button counts as disabled when its animator's "show" is true, which
        // ChooseLevelController sets for locked levels.
        if (FadeController.isClose && !playAnimator.GetBool("show"))
        {
            fps_Controller.Activate(0.5f);
            PrefManager.SetPref(PrefManager.AdviceChoosePlay, 1);
            StartCoroutine(fade.StartSwitch(SceneSwitcher.magazineSceneName));
        }
    }

    public void Load()
    {
        // Load works only while ChooseLevelController has left "show" false, meaning an autosave
        // matches the centred level and the current difficulty.
        if (FadeController.isClose && !loadAnimator.GetBool("show"))
        {
            fps_Controller.Activate(0.5f);
            StartCoroutine(fade.StartSwitch(SceneSwitcher.preloadSceneName));
        }
    }

    public void Back()
    {
        if (FadeController.isClose)
        {
            fps_Controller.Activate(0.5f);
            StartCoroutine(fade.StartSwitch(SceneSwitcher.mainMenuSceneName));
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The Android back key maps to Escape, so it returns to the main menu through the same
        // checks as the button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Back();
        }
    }

    public void ShowAchievement()
    {
        // Both social screens open only after GPSManager has signed in successfully.
        if (GPSManager.ISAUTHENTICATE)
        {
            Social.ShowAchievementsUI();
        }
    }

    public void ShowLeaderboards()
    {
        if (GPSManager.ISAUTHENTICATE)
        {
            Social.ShowLeaderboardUI();
        }
    }
}
