using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level list; only the centred card and its two neighbours are shown and loaded.
/// </summary>
public class ScrollSnap : MonoBehaviour
{
    public List<ChooseSceneLevelController> levels;

    public void SetVisibleLevels(int id)
    {
        for (int i = 0; i < levels.Count; i++)
        {
            bool visible = i >= id - 1 && i <= id + 1;
            levels[i].SetVisible(visible);
            if (visible)
            {
                levels[i].Load();
            }
        }
    }
}
