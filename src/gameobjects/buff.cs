/*
 * Timed status effects, stored as a per-creature list of entries with absolute end times. add_buff
 * appends an entry, exist_buff prunes expired entries before it answers, and run_buff, called
 * every physics step, refreshes the palsy and shackles flags and deals damage over time once per
 * accumulated second. Since pruning happens only inside exist_buff, a list is cleaned only when it
 * is queried.
 */
using System.Collections.Generic;
using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// 一条状态：记着它在哪个游戏时间结束，过了这个时间就不再存在，不需要别处去减时间
    /// </summary>
    public class buff
    {
        public buff_type type;
        public float end_time;          //结束时的Time.time

        /// <summary>
        /// 每次添加都是新的一条，所以中毒可以叠加，并依次结束
        /// </summary>
        public static void add_buff(List<buff> buff_list, buff_type _type)
        {
            // Every type except shackles lasts 5 seconds from the moment it is added.
            float time = 5;             //持续时间（秒）
            if (_type == buff_type.shackles)
            {
                time = 2;               //冰冻2秒
            }
            buff_list.Add(new buff { type = _type, end_time = Time.time + time });
        }

        /// <summary>
        /// 先移除已经结束的状态，再看这种状态还在不在
        /// </summary>
        public static bool exist_buff(List<buff> buff_list, buff_type _type)
        {
            // Pruning changes the caller's list, so counts taken after this call see only live
            // entries.
            buff_list.RemoveAll(b => b.end_time <= Time.time);
            return buff_list.Exists(b => b.type == _type);
        }

        /// <summary>
        /// 每步调用：中毒每层、灼伤、出血每秒掉1点血，麻痹和束缚看状态是否还在
        /// </summary>
        public static void run_buff(creature this_creature, GameObject pain_gameobject)
        {
            this_creature.bool_palsy = exist_buff(this_creature.buff_list, buff_type.palsy);
            this_creature.bool_shackles = exist_buff(this_creature.buff_list, buff_type.shackles);
            // Assumes one call per 0.02 s fixed step; 50 calls reach 1 and trigger one tick.
            this_creature.buff_time += 0.02f;
            if (this_creature.buff_time < 1)
            {
                return;
            }
            this_creature.buff_time = 0;
            // The exist_buff calls above have already pruned the list, so only live poison is
            // counted. Example: three poison stacks take 3 hp per tick.
            int poison_num = this_creature.buff_list.FindAll(b => b.type == buff_type.poison).Count;
            if (poison_num > 0)
            {
                this_creature.hp -= poison_num;
                launcher.pain_UI(pain_gameobject, poison_num, elements.wood);
            }
            if (exist_buff(this_creature.buff_list, buff_type.burn))
            {
                this_creature.hp -= 1;
                launcher.pain_UI(pain_gameobject, 1, elements.fire);
            }
            if (exist_buff(this_creature.buff_list, buff_type.bleed))
            {
                this_creature.hp -= 1;
                launcher.pain_UI(pain_gameobject, 1, elements.physical);
            }
        }
    }
}
