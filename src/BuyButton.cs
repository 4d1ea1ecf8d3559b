using UnityEngine;

/// <summary>
/// Buy button of a shop element; while it waits for confirmation its confirm face is shown.
/// </summary>
public class BuyButton : MonoBehaviour
{
    public GameObject buyObject;
    public GameObject confirmObject;

    public void ResetState()
    {
        confirmObject.SetActive(false);
        buyObject.SetActive(true);
    }
}
