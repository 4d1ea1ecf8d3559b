/*
 * While enabled, it runs the XP animator and colors the text activeColor; when disabled, it stops
 * the animator and restores normalColor. Each frame it calls fps_Controller.Activate(0.1f).
 */
using UnityEngine;
using UnityEngine.UI;

public class NeedXPcontroller : MonoBehaviour {

    public Animator xpAnimator;

    public Color normalColor;
    public Color activeColor;
    public Text xpSpriteText;

    private void OnEnable()
    {
        xpAnimator.enabled = true;
        xpSpriteText.color = activeColor;
    }

    private void OnDisable()
    {
        xpAnimator.enabled = false;
        xpSpriteText.color = normalColor;
    }

    private void Update()
    {
        fps_Controller.Activate(0.1f);
    }
}
