/*
 * Per-element damage multipliers for a character's shield list, plus the extra_attack holder of
 * bonus element damage. change_shield adjusts or creates an entry, and shield_removeattack
 * multiplies incoming damage by every entry matching its element.
 */
using System.Collections.Generic;
using UnityEngine;

namespace gameobjects
{
    public class shield
    {
        public float shield_num;  //减伤倍率，正数实质为加伤，负数实质为减伤，不是很精确
        public elements shield_type;  //护盾作用的魔法类型

        public shield(float _shield_num, elements _shield_type)
        {
            shield_num = _shield_num;
            shield_type = _shield_type;
        }

        /// <summary>
        /// Adds the change to every entry of that element; a list with no such entry gets a new one
        /// starting from 1.
        /// </summary>
        public static void change_shield(List<shield> shield_list, float change_shield_num, elements _shield_type)
        {
            bool not_found = true;
            foreach (var item in shield_list)
            {
                if (_shield_type == item.shield_type)
                {
                    item.shield_num += change_shield_num;
                    not_found = false;
                }
            }
            //如果没有找到就新增
            if (not_found)
            {
                // On an empty list, -0.3 for fire creates 0.7, and a later +0.1 raises it to 0.8.
                shield_list.Add(new shield(1 + change_shield_num, _shield_type));
            }
        }

        public static float shield_removeattack(List<shield> shield_list, float attack, elements element, launcher_form launcherform)
        {
            //特殊判定 青龙木遁无视目标的护盾
            if (element == elements.wood && launcherform == launcher_form.player && GameObject.Find("player").GetComponent<player_s>().this_player.id == 2 && GameObject.Find("player").GetComponent<skill>().arm_left3)
            {
                return attack;
            }

            foreach (var item in shield_list)
            {
                if (item.shield_type == element)
                {
                    // Matching entries compound: 100 fire against 0.7 becomes 70, and two 0.7 fire
                    // entries give 49.
                    attack *= item.shield_num;
                }
            }
            return attack;
        }
    }

    //额外的伤害加成结构体
    public class extra_attack
    {
        public float wood_attack;  //木
        public float water_attack;  //水
        public float fire_attack;  //火
        public float physical_attack;  //物理
        public float thunder_attack;  //雷
        public float ice_attack;  //冰

        public float real_attack;  //真实伤害

        public extra_attack()
        {
            wood_attack = 0;  //木
            water_attack = 0;  //水
            fire_attack = 0;  //火
            physical_attack = 0;  //物理
            thunder_attack = 0;  //雷
            ice_attack = 0;  //冰

            real_attack = 0;
        }
    }
}
