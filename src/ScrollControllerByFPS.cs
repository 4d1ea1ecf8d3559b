/*
 * Exposes a public parameterless Call method that passes a fixed 0.1 to fps_Controller.Activate.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollControllerByFPS : MonoBehaviour
{
    public void Call()
    {
        fps_Controller.Activate(0.1f);
    }
}
