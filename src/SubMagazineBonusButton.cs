using UnityEngine;

/// <summary>
/// Buy button of a bonus ability in the bonus shop.
/// </summary>
public class SubMagazineBonusButton : MonoBehaviour
{
    public BuyButton buyButton;
}
