using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Fade between scenes; isClose is true while no fade runs, so buttons can wait for it.
/// </summary>
public class FadeController : MonoBehaviour
{
    public static bool isClose;
    public Animator fadeAnimator;

    void Start()
    {
        // The screen's fade-in ends here.
        isClose = true;
    }

    public IEnumerator StartSwitch(string sceneName)
    {
        isClose = false;
        fadeAnimator.SetBool("fade", true);
        yield return null;
        SceneManager.LoadScene(sceneName);
    }
}
