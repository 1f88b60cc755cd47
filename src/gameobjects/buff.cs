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
            buff_list.RemoveAll(b => b.end_time <= Time.time);
            return buff_list.Exists(b => b.type == _type);
        }
    }
}
