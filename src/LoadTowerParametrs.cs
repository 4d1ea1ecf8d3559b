using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Tower parameters from Resources/parametrs/towers, one tower a line: damage, then attack speed.
/// </summary>
public class LoadTowerParametrs : MonoBehaviour
{
    public List<TowerParametr> towerParametrs;

    void Start()
    {
        loadTowerInfo();
    }

    public void loadTowerInfo()
    {
        towerParametrs = new List<TowerParametr>();
        foreach (float[] values in ReadTable("parametrs/towers"))
        {
            towerParametrs.Add(new TowerParametr { damage = values[0], vFire = values[1] });
        }
    }

    /// <summary>
    /// Reads a table of numbers: a row a line, values split by spaces; lines starting with # are
    /// skipped.
    /// </summary>
    public static List<float[]> ReadTable(string path)
    {
        List<float[]> rows = new List<float[]>();
        foreach (string line in Resources.Load<TextAsset>(path).text.Split('\n'))
        {
            string[] values = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length > 0 && !values[0].StartsWith("#"))
            {
                rows.Add(Array.ConvertAll(values, value => float.Parse(value, CultureInfo.InvariantCulture)));
            }
        }
        return rows;
    }
}
