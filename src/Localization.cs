using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets its Text from its key through the table in Resources/localization, a key=text line each.
/// </summary>
public class Localization : MonoBehaviour
{
    public string key;
    static Dictionary<string, string> table;

    public void Init()
    {
        if (table == null)
        {
            table = new Dictionary<string, string>();
            foreach (string line in Resources.Load<TextAsset>("localization").text.Split('\n'))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    table[line.Substring(0, split)] = line.Substring(split + 1).Trim();
                }
            }
        }
        GetComponent<Text>().text = table[key];
    }
}
