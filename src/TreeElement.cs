using UnityEngine;

/// <summary>
/// One element of a shop tree: its price, what it acts on, and whether it is bought.
/// </summary>
public class TreeElement : MonoBehaviour
{
    public int expirience;
    public int idTower;
    /// <summary>
    /// For planes and rockets, the skill level this element acts on.
    /// </summary>
    public int idBonus;
    public int attackSpeedBonus;
    public int damageBonus;
    public SubMagazineController magazine;
    public BuyButton buyButton;
    public MagazineItemDescription description;

    public int GetExpirience()
    {
        return expirience;
    }

    public int GetIdBonus()
    {
        return idBonus;
    }

    public bool GetInfoBuy()
    {
        return PrefManager.HasPref(PrefManager.BuyTreeElement, idTower, idBonus);
    }

    /// <summary>
    /// Tap handler: shows this element's info panel.
    /// </summary>
    public void OnClick()
    {
        description.updater = this;
        description.gameObject.SetActive(true);
        description.SetPanelInfoText();
    }
}
