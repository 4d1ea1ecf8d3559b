using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plane and rocket parameters from Resources/parametrs/planes and rockets, one skill level a line:
/// number, damage, radius, attack time.
/// </summary>
public class LoadSkillsParametrs : MonoBehaviour
{
    public List<SkillParametr> planeParametrs;
    public List<SkillParametr> rocketParametrs;

    void Start()
    {
        loadSkillsInfo();
    }

    public void loadSkillsInfo()
    {
        planeParametrs = LoadSkill("parametrs/planes");
        rocketParametrs = LoadSkill("parametrs/rockets");
    }

    List<SkillParametr> LoadSkill(string path)
    {
        List<SkillParametr> skill = new List<SkillParametr>();
        foreach (float[] values in LoadTowerParametrs.ReadTable(path))
        {
            skill.Add(new SkillParametr { num = (int)values[0], damage = values[1], radius = values[2], attackTime = values[3] });
        }
        return skill;
    }
}
