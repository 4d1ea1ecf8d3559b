using UnityEngine;

/// <summary>
/// In-game interface; its life counters are read when a level ends.
/// </summary>
public class interface_controller : MonoBehaviour
{
    public static int startLife;
    public static int life;
    public static int earnLifeByBonus;
}
