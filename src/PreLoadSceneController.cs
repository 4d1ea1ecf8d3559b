using UnityEngine;

/// <summary>
/// Loading scene of a level; the level menu sets which level it loads.
/// </summary>
public class PreLoadSceneController : MonoBehaviour
{
    public static int idLevel;
}
