using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One sub-shop and its elements.
/// </summary>
public class SubMagazineController : MonoBehaviour
{
    public List<TreeElement> magazineElement;

    /// <summary>
    /// Index 0 is the attack-speed percent and index 1 the damage percent that buying the element
    /// sets.
    /// </summary>
    public List<int> GetAdditionalBonus(TreeElement element)
    {
        return new List<int> { element.attackSpeedBonus, element.damageBonus };
    }
}
