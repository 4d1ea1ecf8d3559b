/*
 * Keeps one GameObject of the magazines list active: the given one is enabled and every other
 * entry is disabled, and if it isn't listed, all are disabled. EnableBonusGameMagazine does the
 * same unless the win, lose or game menu is showing.
 */
using System.Collections.Generic;
using UnityEngine;

public class MagazinePanelController : MonoBehaviour {

    public List<GameObject> magazines;
	
    public void Switch(GameObject magazine)
    {
        for (int i = 0; i < magazines.Count; i++)
        {
            if (magazine != magazines[i])
            {
                magazines[i].SetActive(false);
                continue;
            }
            magazines[i].SetActive(true);
        }
    }

    public void EnableBonusGameMagazine(GameObject magazine)
    {
        if (WinGameMenu.IsShow || LoseGameMenu.IsShow || game_menu_interface.isShow )
        {
            return;
        }

    
        for (int i = 0; i < magazines.Count; i++)
        {
            if (magazine != magazines[i])
            {
                magazines[i].SetActive(false);
                continue;
            }
            magazines[i].SetActive(true);
        }
    }
}
