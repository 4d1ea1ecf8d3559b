using UnityEngine;

/// <summary>
/// Saves power: the frame rate is raised while something moves and dropped again on an idle screen.
/// </summary>
public class fps_Controller : MonoBehaviour
{
    public static int activeFrameRate = 60;
    public static int idleFrameRate = 30;
    static float activeUntil;

    /// <summary>
    /// Keeps the frame rate up for the given seconds from now.
    /// </summary>
    public static void Activate(float time)
    {
        activeUntil = Mathf.Max(activeUntil, Time.time + time);
        Application.targetFrameRate = activeFrameRate;
    }

    void Update()
    {
        if (Time.time >= activeUntil)
        {
            Application.targetFrameRate = idleFrameRate;
        }
    }
}
