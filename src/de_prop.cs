/*
 * Passive item type whose pickup effect is chosen by id: get_de_prop finds the arm and player
 * objects by name and permanently adjusts one of their stats or flags. Effects add on every call,
 * so applying the same id twice stacks, and ids outside 1 to 16 do nothing.
 */
using UnityEngine;

[CreateAssetMenu(fileName ="新被动道具",menuName ="自定义/新物品/新被动道具")]
public class de_prop : item
{
    /// <summary>
    /// Sets itemtype so get_item_type_str labels it as a passive prop.
    /// </summary>
    public de_prop()
    {
        itemtype = item_type.de_prop;
    }

    public static void get_de_prop(int id)
    {
        switch (id)
        {
            case 1:
                // Raises storage_attack, the multiplier used by charged bow shots.
                GameObject.Find("arm").GetComponent<arm>().storage_attack += 0.1f;
                break;
            case 2:
                // Raises the chance that crossbow_attack adds an extra bolt, by 0.1 per call.
                GameObject.Find("arm").GetComponent<arm>().shenji_extra_attacktimes_probability += 0.1f;
                break;
            case 3:
                GameObject.Find("player").GetComponent<skill>().poison_enable = true;
                break;
            case 4:
                // Adds 20 fire charges; each later non-fire shot spends one to become fire.
                GameObject.Find("arm").GetComponent<arm>().fire_attack_num += 20;
                break;
            case 5:
                GameObject.Find("player").GetComponent<player_s>().this_player.kill_recovery += 2;
                break;
            case 6:
                GameObject.Find("player").GetComponent<skill>().wanhua_skill_attack += 5;
                break;
            case 7:
                gameobjects.shield.change_shield(GameObject.Find("player").GetComponent<player_s>().this_player.shield_list, -0.1f, gameobjects.elements.wood);
                break;
            case 8:
                GameObject.Find("player").GetComponent<player_s>().this_player.attack_to_attacker += 5;
                break;
            case 9:
                GameObject.Find("arm").GetComponent<arm>().this_zengyi.attack += 0.05f;
                break;
            case 10:
                GameObject.Find("player").GetComponent<player_s>().this_zengyi.maxhp_value += 10;
                break;
            case 11:
                GameObject.Find("player").GetComponent<player_s>().this_zengyi.movespeed += 0.05f;
                break;
            case 12:
                // Only player ids 1 and 4 gain anything here; for any other id this case changes
                // nothing.
                if (GameObject.Find("player").GetComponent<player_s>().id==1)
                {
                    GameObject.Find("player").GetComponent<skill>().fengu_skill_attack_zengji += 0.1f;
                }
                if (GameObject.Find("player").GetComponent<player_s>().id == 4)
                {
                    GameObject.Find("player").GetComponent<skill>().fengu_axe_skill_attack += 5;
                }
                break;
            case 13:
                GameObject.Find("player").GetComponent<player_s>().tianshu_book_bool = true;
                break;
            case 14:
                GameObject.Find("player").GetComponent<player_s>().huodou_yaohunshi_bool = true;
                break;
            case 15:
                GameObject.Find("player").GetComponent<player_s>().player_summonzengyi.lifetime_value+=6;
                GameObject.Find("player").GetComponent<player_s>().player_summonzengyi.maxhp_value+=10;
                break;
            case 16:
                // Trades 15 of maxhp_value for more player_summonzengyi lifetime and attack.
                GameObject.Find("player").GetComponent<player_s>().this_zengyi.maxhp_value -= 15;
                GameObject.Find("player").GetComponent<player_s>().player_summonzengyi.lifetime_value += 4;
                GameObject.Find("player").GetComponent<player_s>().player_summonzengyi.attack+=0.1f;
                break;
            default:
                break;
        }
    }
}
