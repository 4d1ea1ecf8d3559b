/*
 * Fills a shop item's info panel with stats for one of several layouts, chosen by typeDescription.
 * SetPanelInfoText initializes localization and hides every panelInfoTransform child after the
 * first two. It then shows the child at typeDescription + 2, copies the localized description and
 * switches on typeDescription to compute tower, plane or rocket figures from towerParametrs,
 * skillParametrs, PrefManager values and the updater's upgrade data. Upgrade layouts print the
 * current value and, on the next line, the signed change the upgrade would bring. OnEnable
 * refreshes only some layouts, and OnDisable resets the buy buttons of updater and ability.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MagazineItemDescription : MonoBehaviour {
    public Transform panelInfoTransform;
    public Text descriptionLocalText;
    public Text descriptionText;
    public Text needXpText;
    /// <summary>
    /// Picks both the panelInfoTransform child that is shown (index typeDescription + 2) and the
    /// switch case in SetPanelInfoText. Values 0 to 13, 15 and 16 have a case; 14 shows its child
    /// but computes nothing.
    /// </summary>
    public int typeDescription;

    //damage bashnya
    public Text type_0_damageText;
    public Text type_0_asText;
    /// <summary>
    /// Index into towerParametrs.towerParametrs, and the extra key part passed with the tower,
    /// plane and rocket damage bonus prefs.
    /// </summary>
    public int towerId;

    //lvl bashni type 1
    public Text type_1_levelText;
    public Text type_1_xpText;

    //damage bashni with buff type 2
    public Text type_2_damageText;
    public Text type_2_asText;

    //damage plane type = 3
    public Text type_3_damageText;
    public Text type_3_radiusText;
    public Text type_3_timeReactionText;

    //damage plane with buff type 4
    public Text type_4_damageText;

    //damage plane with unlock type 5
    public Text type_5_damageText;
    public Text type_5_radiusText;
    public Text type_5_timeReactionText;

    //damage plane with add 1 skill type 6
    public Text type_6_damageText;
    public Text type_6_numText;

    //damage rocket = 7
    public Text type_7_damageText;
    public Text type_7_radiusText;
    public Text type_7_timeReactionText;

    //damage rocket with buff type = 8
    public Text type_8_damageText;

    //damage rocket with unlock type = 9
    public Text type_9_damageText;
    public Text type_9_radiusText;
    public Text type_9_timeReactionText;

    //damage rocket with add 1 skill type 10
    public Text type_10_damageText;
    public Text type_10_numText;

    //description plane type = 11
    public Text type_11_descText;

    //description rocket type = 12
    public Text type_12_descText;

    //description tower type = 13
    public Text type_13_descText;

    //damage bashnya with buff_skill type = 15
    public Text type_bs_damageText;
    public Text type_bs_asText;

    //damage bashnya with buff_skill all_ch type = 16
    public Text type_bs_ch_damageText;
    public Text type_bs_ch_asText;

    /// <summary>
    /// Holds the per-tower base damage and vFire rows. When not null it is reloaded in OnEnable
    /// before the panel is drawn.
    /// </summary>
    public LoadTowerParametrs towerParametrs;

    /// <summary>
    /// Holds the planeParametrs and rocketParametrs rows indexed by bonus level. When not null it
    /// is reloaded in OnEnable.
    /// </summary>
    public LoadSkillsParametrs skillParametrs;


    /// <summary>
    /// Upgrade entry whose experience cost, bonus id, buy state and magazine drive the need-XP line
    /// and the upgrade layouts. Cases 1, 2, 4, 5, 6, 8, 9, 10 and 15 dereference it without a null
    /// check, so those layouts need it set.
    /// </summary>
    public TreeElement updater;

    /// <summary>
    /// Only its buy button is used, reset in OnDisable.
    /// </summary>
    public SubMagazineBonusButton ability;

    /// <summary>
    /// Read only by layout 13, for the experience of its first magazineElement.
    /// </summary>
    public SubMagazineController magazineTower;

    /// <summary>
    /// Initializes the localization on descriptionLocalText and the info panel controller.
    /// SetPanelInfoText calls it first, before it reads the localized font and text.
    /// </summary>
    private void InitText()
    {
        descriptionLocalText.GetComponent<Localization>().Init();
        panelInfoTransform.GetComponent<MagazineInfoPanelController>().Init();
    }
    /// <summary>
    /// Refreshes on enable only for layouts 0, 3, 7, 11 and 16, and only while the parent of
    /// descriptionLocalText is itself active. Parameters are reloaded before drawing so the
    /// computed stats come from fresh data; other layouts keep what was last drawn.
    /// </summary>
    private void OnEnable()
    {
        if ((typeDescription == 0 || typeDescription == 3 || typeDescription == 7 || typeDescription == 11 || typeDescription == 16))
        {
            if (descriptionLocalText.transform.parent.gameObject.activeSelf)
            {
                if (towerParametrs != null)
                {
                    towerParametrs.loadTowerInfo();
                }
                if (skillParametrs != null)
                {
                    skillParametrs.loadSkillsInfo();
                }
                SetPanelInfoText();
            }
            
        }
    }

    /// <summary>
    /// Returns the buy buttons of the updater and the ability to their reset state whenever this
    /// panel is hidden, skipping either one that is null.
    /// </summary>
    private void OnDisable()
    {
        if (updater != null)
        {
            updater.buyButton.ResetState();
        }
        if (ability != null)
        {
            ability.buyButton.ResetState();
        }
    }
    /// <summary>
    /// Rebuilds the visible panel. GetChild throws if panelInfoTransform has fewer than
    /// typeDescription + 3 children.
    /// </summary>
    public void SetPanelInfoText()
    {
        InitText();
        // Children 0 and 1 are left as they are. Every later child is a layout and is hidden so
        // that only the selected one shows.
        for (int i = 2; i < panelInfoTransform.childCount; i++)
        {
            panelInfoTransform.GetChild(i).gameObject.SetActive(false);
        }
        panelInfoTransform.GetChild(typeDescription + 2).gameObject.SetActive(true);
        // Copies both the font and the text so the description renders in the localized font.
        // Layouts 11, 12 and 13 blank it again and put the text in their own field.
        descriptionText.font = descriptionLocalText.font;
        descriptionText.text = descriptionLocalText.text;

        // Shows the experience cost when the player's experience is below it; for example, 40
        // against 50 shows 50. Layouts 0, 3, 7 and 11 hide the line again, and 13 always shows it.
        if (updater != null)
        {
            if (MagazineController.expirience < updater.GetExpirience())
            {
                needXpText.gameObject.SetActive(true);
                needXpText.transform.GetChild(0).GetComponent<Text>().text = updater.GetExpirience().ToString();
            }
            else
            {
                needXpText.gameObject.SetActive(false);
            }
        }
        switch (typeDescription)
        {
            case 0:
                           
                // Tower stats use the tower's own bonus plus the skill bonus, both as percentages.
                // Base damage 8 with 25 + 25 gives 8 * 1.5 = 12. Each value goes into the first
                // child Text of its label.
                float damagePercent_0 = PrefManager.GetFloatPref(PrefManager.TowerDamageBonus, towerId) + PrefManager.GetFloatPref(PrefManager.BonusSkillDamage) ;
                float speedPercent_0 = PrefManager.GetFloatPref(PrefManager.TowerAttackSpeedBonus, towerId) + PrefManager.GetFloatPref(PrefManager.BonusSkillSpeed);

                float damage_0 = towerParametrs.towerParametrs[towerId].damage * (1f+(damagePercent_0/100f));
               
                float vFire_0 = towerParametrs.towerParametrs[towerId].vFire * (1f + (speedPercent_0 / 100f));

                type_0_damageText.transform.GetChild(0).GetComponent<Text>().text = damage_0.ToString();
                type_0_asText.transform.GetChild(0).GetComponent<Text>().text = vFire_0.ToString();
                needXpText.gameObject.SetActive(false);
                break;

            case 1:
                
                // The level shown is the bonus id + 4, and the XP figure is twice that, capped at
                // 12. Id 1 gives 5 and 10; id 3 gives 7 and 14, which is capped to 12.
                type_1_levelText.transform.GetChild(0).GetComponent<Text>().text = (updater.GetIdBonus() + 4).ToString();
                int levelXp = (updater.GetIdBonus() + 4) * 2;
                if (levelXp > 12)
                {
                    levelXp = 12;
                }
                type_1_xpText.transform.GetChild(0).GetComponent<Text>().text = levelXp.ToString();

                break;
            case 2:

                // Index 0 holds the speed percentage and index 1 the damage percentage of the
                // upgrade, so the list must hold at least two items.
                List<int> additionalBonus2 = updater.magazine.GetAdditionalBonus(updater);

                float vFire = towerParametrs.towerParametrs[towerId].vFire* (1f + (PrefManager.GetFloatPref(PrefManager.TowerAttackSpeedBonus, towerId) + PrefManager.GetFloatPref(PrefManager.BonusSkillSpeed)) / 100f);
                float damage = towerParametrs.towerParametrs[towerId].damage *(1f+ (PrefManager.GetFloatPref(PrefManager.TowerDamageBonus,towerId)+ PrefManager.GetFloatPref(PrefManager.BonusSkillDamage))/100f);


                // Upgrade values replace the tower-specific bonus with the upgrade's percentage
                // and keep the skill bonus. Damage 10 at 25% now and 50% after gives 12.5 and 15.
                float vFire_upgrade = towerParametrs.towerParametrs[towerId].vFire * (1f + (additionalBonus2[0] + PrefManager.GetFloatPref(PrefManager.BonusSkillSpeed)) / 100f);
                float damage_upgrade = towerParametrs.towerParametrs[towerId].damage * (1f + (additionalBonus2[1] + PrefManager.GetFloatPref(PrefManager.BonusSkillDamage)) / 100f);

                // The delta is truncated toward zero to two decimals through an int cast. 2.5
                // stays +2.5, -0.456 becomes -0.45, and zero gets a + sign.
                string damageBonus2 = string.Empty;
                if (damage_upgrade - damage >= 0)
                {
                    damageBonus2 = "+" + ((int)(100 * (damage_upgrade - damage)) / 100f).ToString();
                }
                else
                {
                    damageBonus2 = ((int)(100 * (damage_upgrade - damage)) / 100f).ToString();
                }
                string vFireBonus2 = string.Empty;
                if (vFire_upgrade - vFire >= 0)
                {
                    vFireBonus2 = "+" + ((int)(100 * (vFire_upgrade - vFire)) / 100f).ToString();
                }
                else
                {
                    vFireBonus2 = ((int)(100 * (vFire_upgrade - vFire)) / 100f).ToString();
                }
                // Current value on the first line, signed change on the second.
                type_2_damageText.transform.GetChild(0).GetComponent<Text>().text = damage.ToString() + "\n" + damageBonus2;
                type_2_asText.transform.GetChild(0).GetComponent<Text>().text = vFire.ToString() + "\n" + vFireBonus2;

                break;
            case 3:
                // Plane damage percent adds the plane bonus keyed by towerId to the player bonus
                // stored under 1.
                float damagePercent_3 = PrefManager.GetFloatPref(PrefManager.PlaneDamageBonus, towerId)+ PrefManager.GetFloatPref(PrefManager.PlayerBonus,1);

                int index3 = 0;

                // Finds the highest bonus level by checking stored entries 1, 2 and upward until a
                // gap. With entries 1 and 2 but not 3 the index is 2; with no entry 1 it stays 0.
                while (PrefManager.HasPref(PrefManager.PlaneBonus, 0, index3+1))
                {
                    index3++;
                }

                // The plane count is the stored value for that level plus the row's base count.
                // Without a stored value, which can only happen at index 0, it is the base count
                // alone.
                int num_user = 0;
                if (PrefManager.HasPref(PrefManager.PlaneBonus, 0, index3))
                {
                    num_user = PrefManager.GetIntPref(PrefManager.PlaneBonus, 0, index3)+ skillParametrs.planeParametrs[index3].num;
                }
                else
                {
                    num_user = skillParametrs.planeParametrs[index3].num;
                }
                // Damage is count × per-plane damage × percent multiplier. For example, 3 planes
                // of 10 at 50% give 45.
                float damage_3 = num_user * skillParametrs.planeParametrs[index3].damage *(1f+ (damagePercent_3 / 100f)) ;
                type_3_damageText.transform.GetChild(0).GetComponent<Text>().text = damage_3.ToString();

                // Radius and reaction time come straight from the level row, with no bonus
                // applied.
                float radius_3 = skillParametrs.planeParametrs[index3].radius;
                type_3_radiusText.transform.GetChild(0).GetComponent<Text>().text = radius_3.ToString();

                float timereaction_3 = skillParametrs.planeParametrs[index3].attackTime;
                type_3_timeReactionText.transform.GetChild(0).GetComponent<Text>().text = timereaction_3.ToString();
                needXpText.gameObject.SetActive(false);
                break;
            case 4:

                // Same level scan and count as layout 3.
                int index_4 = 0;

                while (PrefManager.HasPref(PrefManager.PlaneBonus, 0, index_4+1))
                {
                    index_4++;
                }

                // The upgrade figure swaps the plane damage bonus for additionalBonus4[1] and
                // keeps the player bonus, so the list needs at least two items.
                List<int> additionalBonus4 = updater.magazine.GetAdditionalBonus(updater);
                int num_user4 = 0;
                if (PrefManager.HasPref(PrefManager.PlaneBonus, 0, index_4))
                {
                    num_user4 = PrefManager.GetIntPref(PrefManager.PlaneBonus, 0, index_4) + skillParametrs.planeParametrs[index_4].num;
                }
                else
                {
                    num_user4 = skillParametrs.planeParametrs[index_4].num;
                }
                float damage_4 = num_user4 * skillParametrs.planeParametrs[index_4].damage * (1f + (PrefManager.GetFloatPref(PrefManager.PlaneDamageBonus, towerId)+ PrefManager.GetFloatPref(PrefManager.PlayerBonus, 1))/100f);
                float damage_4_upgrade = num_user4 * skillParametrs.planeParametrs[index_4].damage * (1f + (additionalBonus4[1] + PrefManager.GetFloatPref(PrefManager.PlayerBonus, 1)) / 100f);
                string damageBonus4 = string.Empty;

                // Same two-decimal truncated signed delta as in layout 2.
                if (damage_4_upgrade - damage_4 >= 0)
                {
                    damageBonus4 = "+" + ((int)(100 * (damage_4_upgrade - damage_4)) / 100f).ToString();
                }
                else
                {
                    damageBonus4 = ((int)(100 * (damage_4_upgrade - damage_4)) / 100f).ToString();
                }

                type_4_damageText.transform.GetChild(0).GetComponent<Text>().text = damage_4.ToString() + "\n" + damageBonus4;
                break;

            case 5:
                // Compares the current highest level row with the row at the updater's bonus id.
                // Damage, radius and reaction time are each shown as the current value plus the
                // signed change.
                int index_5_current = 0;

                while (PrefManager.HasPref(PrefManager.PlaneBonus, 0, index_5_current + 1))
                {
                    index_5_current++;
                }

                int num_user_5_current=0;
                if (PrefManager.HasPref(PrefManager.PlaneBonus, 0, index_5_current))
                {
                    num_user_5_current = PrefManager.GetIntPref(PrefManager.PlaneBonus, 0, index_5_current) + skillParametrs.planeParametrs[index_5_current].num;
                }
                else
                {
                    num_user_5_current = skillParametrs.planeParametrs[index_5_current].num;
                }

                int num_user_5 = 0;
                // The count for the target level is the stored value at that id plus the base
                // count when stored, else the base count alone.
                if (PrefManager.HasPref(PrefManager.PlaneBonus, 0, updater.GetIdBonus()))
                {
                    num_user_5 = PrefManager.GetIntPref(PrefManager.PlaneBonus, 0, updater.GetIdBonus()) + skillParametrs.planeParametrs[updater.GetIdBonus()].num;
                }
                else
                {
                    num_user_5 = skillParametrs.planeParametrs[updater.GetIdBonus()].num;
                }

                float damage_5_current = num_user_5_current * skillParametrs.planeParametrs[index_5_current].damage * (1f + (PrefManager.GetFloatPref(PrefManager.PlaneDamageBonus, towerId) + PrefManager.GetFloatPref(PrefManager.PlayerBonus, 1)) / 100f);
                // Both damages use the same percent multiplier, so the change comes only from
                // count and per-plane damage.
                float damage_5 = num_user_5*skillParametrs.planeParametrs[updater.GetIdBonus()].damage* (1f + (PrefManager.GetFloatPref(PrefManager.PlaneDamageBonus,towerId)+ PrefManager.GetFloatPref(PrefManager.PlayerBonus, 1))/100f);

                string bonusDamage5 = string.Empty;
                if (damage_5 - damage_5_current >= 0)
                {
                    bonusDamage5 = "+" + ((int)(100 * (damage_5 - damage_5_current)) / 100f).ToString();
                }
                else
                {
                    bonusDamage5 = ((int)(100 * (damage_5 - damage_5_current)) / 100f).ToString();
                }
                type_5_damageText.transform.GetChild(0).GetComponent<Text>().text = damage_5_current.ToString() + "\n" + bonusDamage5;

                float radius_5_current = skillParametrs.planeParametrs[index_5_current].radius;
                float radius_5 = skillParametrs.planeParametrs[updater.GetIdBonus()].radius;
                string bonusRadius5 = string.Empty;
                // Radius and reaction changes use the same truncation as damage. A larger target
                // attackTime shows with a + sign.
                if (radius_5 - radius_5_current>= 0)
                {
                    bonusRadius5 = "+" + ((int)(100 * (radius_5 - radius_5_current)) / 100f).ToString();
                }
                else
                {
                    bonusRadius5 = ((int)(100 * (radius_5 - radius_5_current)) / 100f).ToString();
                }
                type_5_radiusText.transform.GetChild(0).GetComponent<Text>().text = radius_5_current.ToString() + "\n" + bonusRadius5;

                float reaction_5_current = skillParametrs.planeParametrs[index_5_current].attackTime;
                float reaction_5 = skillParametrs.planeParametrs[updater.GetIdBonus()].attackTime;
                string bonusReaction = string.Empty;
                if (reaction_5 - reaction_5_current >= 0)
                {
                    bonusReaction = "+" + ((int)(100 * (reaction_5 - reaction_5_current)) / 100f).ToString();
                }
                else
                {
                    bonusReaction = ((int)(100 * (reaction_5 - reaction_5_current)) / 100f).ToString();
                }
                type_5_timeReactionText.transform.GetChild(0).GetComponent<Text>().text = reaction_5_current.ToString() + "\n" + bonusReaction;
                break;

            case 6:
                // Both the current and the next value come from the row at the updater's bonus id.
                int index_6 = updater.GetIdBonus();
                string numBonus = string.Empty;

                // Until GetInfoBuy reports true the next count is one higher; afterwards the
                // change shown is 0.
                if (!updater.GetInfoBuy())
                {
                    numBonus = "+1";
                }
                else
                {
                    numBonus = "0";
                }
                int num_6 = 0;
                if (PrefManager.HasPref(PrefManager.PlaneBonus, 0, index_6))
                {
                    num_6 = PrefManager.GetIntPref(PrefManager.PlaneBonus, 0, index_6) + skillParametrs.planeParametrs[index_6].num;
                }
                else
                {
                    num_6 = skillParametrs.planeParametrs[index_6].num;
                }
               
                type_6_numText.transform.GetChild(0).GetComponent<Text>().text = num_6.ToString() + "\n" + numBonus;

                // For example, 2 planes of 10 at 0% give 20 now and 30 with the extra plane, so
                // the second line reads +10.
                float damage_6_current = num_6 * skillParametrs.planeParametrs[index_6].damage*(1f + (PrefManager.GetFloatPref(PrefManager.PlaneDamageBonus, towerId) + PrefManager.GetFloatPref(PrefManager.PlayerBonus, 1)) / 100f);
                float damage_6=0;
                if (!updater.GetInfoBuy())
                {
                        damage_6 = (num_6 + 1) * skillParametrs.planeParametrs[updater.GetIdBonus()].damage * (1f + (PrefManager.GetFloatPref(PrefManager.PlaneDamageBonus, towerId) + PrefManager.GetFloatPref(PrefManager.PlayerBonus, 1)) / 100f);
                }
                else
                {
                    damage_6 = num_6 * skillParametrs.planeParametrs[updater.GetIdBonus()].damage * (1f + (PrefManager.GetFloatPref(PrefManager.PlaneDamageBonus, towerId) + PrefManager.GetFloatPref(PrefManager.PlayerBonus, 1)) / 100f);

                }
                string bonusDamage = string.Empty;
                if (damage_6 - damage_6_current >= 0)
                {
                    bonusDamage = "+" + ((int)(100 * (damage_6-damage_6_current)) / 100f).ToString();
                }
                else
                {
                    bonusDamage = ((int)(100 * (damage_6 - damage_6_current)) / 100f).ToString();
                }
                type_6_damageText.transform.GetChild(0).GetComponent<Text>().text = damage_6_current.ToString()+"\n"+ bonusDamage;
                break;

            case 7:
                // Rocket counterpart of layout 3, using the rocket damage bonus keyed by towerId,
                // the player bonus and the highest stored RocketBonus level.
                float damagePercent_7 = PrefManager.GetFloatPref(PrefManager.RocketDamageBonus, towerId) + PrefManager.GetFloatPref(PrefManager.PlayerBonus, 1);

                int index7 = 0;

                while (PrefManager.HasPref(PrefManager.RocketBonus, 0, index7+1))
                {
                    index7++;
                }
                int num_user7 = 0;
                if (PrefManager.HasPref(PrefManager.RocketBonus, 0, index7))
                {
                    num_user7 = PrefManager.GetIntPref(PrefManager.RocketBonus, 0, index7) + skillParametrs.rocketParametrs[index7].num;
                }
                else
                {
                    num_user7 = skillParametrs.rocketParametrs[index7].num;
                }

                // Damage is count × per-rocket damage × percent multiplier, the same as planes.
                float damage_7 = num_user7 * skillParametrs.rocketParametrs[index7].damage * (1f + (damagePercent_7/100f));
                type_7_damageText.transform.GetChild(0).GetComponent<Text>().text = damage_7.ToString();

                float radius_7 = skillParametrs.rocketParametrs[index7].radius;
                type_7_radiusText.transform.GetChild(0).GetComponent<Text>().text = radius_7.ToString();

                float timereaction_7 = skillParametrs.rocketParametrs[index7].attackTime;
                type_7_timeReactionText.transform.GetChild(0).GetComponent<Text>().text = timereaction_7.ToString();
                needXpText.gameObject.SetActive(false);
                break;
            case 8:

                // Rocket counterpart of layout 4: the level scan works as for planes.
                int index8 = 0;

                while (PrefManager.HasPref(PrefManager.RocketBonus, 0, index8+1))
                {
                    index8++;
                }
               
                // additionalBonus8[1] takes the place of the rocket damage bonus in the upgrade
                // figure.
                List<int> additionalBonus8 = updater.magazine.GetAdditionalBonus(updater);
                int num_user8 = 0;
                if (PrefManager.HasPref(PrefManager.RocketBonus, 0, index8))
                {
                    num_user8 = PrefManager.GetIntPref(PrefManager.RocketBonus, 0, index8) + skillParametrs.rocketParametrs[index8].num;
                }
                else
                {
                    num_user8 = skillParametrs.rocketParametrs[index8].num;
                }
                float damage_8 = num_user8 * skillParametrs.rocketParametrs[index8].damage * (1f + (PrefManager.GetFloatPref(PrefManager.RocketDamageBonus, towerId)+ PrefManager.GetFloatPref(PrefManager.PlayerBonus, 1))/100f);
                float damage_8_upgrade = num_user8 * skillParametrs.rocketParametrs[index8].damage * (1f + (additionalBonus8[1]+ PrefManager.GetFloatPref(PrefManager.PlayerBonus, 1)) / 100f);
                string damageBonus8 = string.Empty;

                if (damage_8_upgrade - damage_8 >= 0)
                {
                    damageBonus8 = "+" + ((int)(100 * (damage_8_upgrade - damage_8)) / 100f).ToString();
                }
                else
                {
                    damageBonus8 = ((int)(100 * (damage_8_upgrade - damage_8)) / 100f).ToString();
                }

                type_8_damageText.transform.GetChild(0).GetComponent<Text>().text = damage_8.ToString() + "\n" + damageBonus8;
                break;
            case 9:
                

                // Rocket counterpart of layout 5, comparing the highest stored level with the
                // updater's bonus id.
                int index_9_current = 0;

                while (PrefManager.HasPref(PrefManager.RocketBonus, 0, index_9_current+1))
                {
                    index_9_current++;
                }

                int num_user_9_current =0;
                if (PrefManager.HasPref(PrefManager.RocketBonus, 0, index_9_current))
                {
                    num_user_9_current = PrefManager.GetIntPref(PrefManager.RocketBonus, 0, index_9_current) + skillParametrs.rocketParametrs[index_9_current].num;
                }
                else
                {
                    num_user_9_current = skillParametrs.rocketParametrs[index_9_current].num;
                }

                // The target count uses the stored value at the updater's id when present, else
                // the row's base count.
                int num_user_9 = 0;
                if (PrefManager.HasPref(PrefManager.RocketBonus, 0, updater.GetIdBonus()))
                {
                    num_user_9 = PrefManager.GetIntPref(PrefManager.RocketBonus, 0, updater.GetIdBonus()) + skillParametrs.rocketParametrs[updater.GetIdBonus()].num;
                }
                else
                {
                    num_user_9 = skillParametrs.rocketParametrs[updater.GetIdBonus()].num;
                }

                float damage_9_current = num_user_9_current * skillParametrs.rocketParametrs[index_9_current].damage * (1f + (PrefManager.GetFloatPref(PrefManager.RocketDamageBonus, towerId) + PrefManager.GetFloatPref(PrefManager.PlayerBonus, 1)) / 100f);
                float damage_9 = num_user_9 * skillParametrs.rocketParametrs[updater.GetIdBonus()].damage * (1f + (PrefManager.GetFloatPref(PrefManager.RocketDamageBonus, towerId) + PrefManager.GetFloatPref(PrefManager.PlayerBonus, 1)) / 100f);

                string bonusDamage9 = string.Empty;
                if (damage_9 - damage_9_current >= 0)
                {
                    bonusDamage9 = "+" + ((int)(100 * (damage_9 - damage_9_current)) / 100f).ToString();
                }
                else
                {
                    bonusDamage9 = ((int)(100 * (damage_9 - damage_9_current)) / 100f).ToString();
                }
                type_9_damageText.transform.GetChild(0).GetComponent<Text>().text = damage_9_current.ToString() + "\n" + bonusDamage9;

                float radius_9_current = skillParametrs.rocketParametrs[index_9_current].radius;
                float radius_9 = skillParametrs.rocketParametrs[updater.GetIdBonus()].radius;
                string bonusRadius9 = string.Empty;
                if (radius_9 - radius_9_current >= 0)
                {
                    bonusRadius9 = "+" + ((int)(100 * (radius_9 - radius_9_current)) / 100f).ToString();
                }
                else
                {
                    bonusRadius9 = ((int)(100 * (radius_9 - radius_9_current)) / 100f).ToString();
                }
                type_9_radiusText.transform.GetChild(0).GetComponent<Text>().text = radius_9_current.ToString() + "\n" + bonusRadius9;

                float reaction_9_current = skillParametrs.rocketParametrs[index_9_current].attackTime;
                float reaction_9 = skillParametrs.rocketParametrs[updater.GetIdBonus()].attackTime;
                string bonusReaction9 = string.Empty;
                if (reaction_9 - reaction_9_current >= 0)
                {
                    bonusReaction9 = "+" + ((int)(100 * (reaction_9 - reaction_9_current)) / 100f).ToString();
                }
                else
                {
                    bonusReaction9 = ((int)(100 * (reaction_9 - reaction_9_current)) / 100f).ToString();
                }
                type_9_timeReactionText.transform.GetChild(0).GetComponent<Text>().text = reaction_9_current.ToString() + "\n" + bonusReaction9;
                break;

            case 10:
                // Rocket counterpart of layout 6: one more rocket is shown as the change until
                // GetInfoBuy reports true.
                int index_10 = updater.GetIdBonus();
                string numBonus10 = string.Empty;

                if (!updater.GetInfoBuy())
                {
                    numBonus10 = "+1";
                }
                else
                {
                    numBonus10 = "0";
                }
                int num_10 = 0;
                if (PrefManager.HasPref(PrefManager.RocketBonus, 0, index_10))
                {
                    num_10 = PrefManager.GetIntPref(PrefManager.RocketBonus, 0, index_10) + skillParametrs.rocketParametrs[index_10].num;
                }
                else
                {
                    num_10 = skillParametrs.rocketParametrs[index_10].num;
                }


                type_10_numText.transform.GetChild(0).GetComponent<Text>().text = num_10.ToString() + "\n" + numBonus10;

                // Current and next damage share the row and multiplier, so before purchase the
                // change equals one rocket's boosted damage.
                float damage_10_current = num_10 * skillParametrs.rocketParametrs[index_10].damage * (1f + (PrefManager.GetFloatPref(PrefManager.RocketDamageBonus, towerId) + PrefManager.GetFloatPref(PrefManager.PlayerBonus, 1)) / 100f);
                float damage_10=0f;
                if (!updater.GetInfoBuy())
                {
                    damage_10 = (num_10 + 1) * skillParametrs.rocketParametrs[updater.GetIdBonus()].damage * (1f + (PrefManager.GetFloatPref(PrefManager.RocketDamageBonus, towerId) + PrefManager.GetFloatPref(PrefManager.PlayerBonus, 1)) / 100f);
                }
                else
                {
                    damage_10 = num_10 * skillParametrs.rocketParametrs[updater.GetIdBonus()].damage * (1f + (PrefManager.GetFloatPref(PrefManager.RocketDamageBonus, towerId) + PrefManager.GetFloatPref(PrefManager.PlayerBonus, 1)) / 100f);
                }
                string bonusDamage10 = string.Empty;
                if (damage_10 - damage_10_current >= 0)
                {
                    bonusDamage10 = "+" + ((int)(100 * (damage_10 - damage_10_current)) / 100f).ToString();
                }
                else
                {
                    bonusDamage10 = ((int)(100 * (damage_10 - damage_10_current)) / 100f).ToString();
                }
                type_10_damageText.transform.GetChild(0).GetComponent<Text>().text = damage_10_current.ToString() + "\n" + bonusDamage10;
                break;
            case 11:
                // Description-only layouts move the localized text into their own Text and clear
                // the shared description.
                descriptionText.text = string.Empty;
                type_11_descText.text = descriptionLocalText.text ;
                needXpText.gameObject.SetActive(false);
                break;

            case 12:
                descriptionText.text = string.Empty;
                type_12_descText.text = descriptionLocalText.text;
                break;
            case 13:
                descriptionText.text = string.Empty;
                type_13_descText.text = descriptionLocalText.text;
                // Layout 13 always shows the experience of magazineTower's first magazineElement,
                // which overrides the updater check above.
                needXpText.gameObject.SetActive(true);
                needXpText.transform.GetChild(0).GetComponent<Text>().text = magazineTower.magazineElement[0].GetExpirience().ToString();
                break;

            case 15:
                // Skill bonuses are shown as raw percentages rather than applied to a stat. Stored
                // 10% damage against an upgrade of 25% prints 10% and +15%, and unlike the other
                // deltas these are not truncated.
                List<int> additionalBonusAll = updater.magazine.GetAdditionalBonus(updater); 
                float vfire_all_user_15 = PrefManager.GetFloatPref(PrefManager.BonusSkillSpeed);
                float damage_all_user_15 = PrefManager.GetFloatPref(PrefManager.BonusSkillDamage);
                float vFire_all_user_15_upgrade = additionalBonusAll[0];
                float damage_all_user_15_upgrade = additionalBonusAll[1];

                string all_damage_15bonus;
                if (damage_all_user_15_upgrade - damage_all_user_15 >= 0)
                {
                    all_damage_15bonus = "+"+ (damage_all_user_15_upgrade - damage_all_user_15).ToString() + "%";
                }
                else
                {
                    all_damage_15bonus = (damage_all_user_15_upgrade - damage_all_user_15).ToString() + "%";
                }


                string all_vfire_15bonus;
                if (vFire_all_user_15_upgrade - vfire_all_user_15 >= 0)
                {
                    all_vfire_15bonus = "+" + (vFire_all_user_15_upgrade - vfire_all_user_15).ToString() + "%";
                }
                else
                {
                    all_vfire_15bonus = (vFire_all_user_15_upgrade - vfire_all_user_15).ToString()+"%";
                }
                type_bs_damageText.transform.GetChild(0).GetComponent<Text>().text = damage_all_user_15.ToString()+"%\n"+ all_damage_15bonus;
                type_bs_asText.transform.GetChild(0).GetComponent<Text>().text = vfire_all_user_15.ToString() + "%\n" + all_vfire_15bonus;
                break;
            case 16:
                // Shows the stored skill damage and speed percentages with no change line and no %
                // sign.
                float damage_all_user_16 = PrefManager.GetFloatPref(PrefManager.BonusSkillDamage);
                float vfire_all_user_16 = PrefManager.GetFloatPref(PrefManager.BonusSkillSpeed);

                type_bs_ch_damageText.transform.GetChild(0).GetComponent<Text>().text = damage_all_user_16.ToString();
                type_bs_ch_asText.transform.GetChild(0).GetComponent<Text>().text = vfire_all_user_16.ToString();
                break;
        }
    }

}
