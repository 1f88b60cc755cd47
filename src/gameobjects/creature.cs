/*
 * Shared state base for players, enemies and summons; buff.run_buff and the subclasses read and
 * write these fields directly.
 */
using System.Collections.Generic;
using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// 所有生物（玩家、敌人、召唤物）的超类
    /// </summary>
    public abstract class creature : UnityEngine.Object
    {
        public GameObject creature_gameobject;      //生物对应的游戏对象
        public int id;
        public float hp;                            //血量
        public float maxhp;                         //最大血量
        public float movespeed;                     //移动速度
        public float recovery;                      //回血
        public float attack_to_attacker;            //反噬攻击者的伤害

        public List<buff> buff_list = new List<buff>();         //身上的状态
        /// <summary>
        /// Gains 0.02 per run_buff call and goes back to 0 when it reaches 1.
        /// </summary>
        public float buff_time;                     //中毒、灼伤、出血每秒结算一次
        public List<shield> shield_list = new List<shield>();   //身上的护盾

        public bool invincible;                     //无敌
        public bool is_blink_bool;                  //受伤变色
        /// <summary>
        /// bool_palsy and bool_shackles are overwritten from buff_list on every run_buff call, so
        /// setting them by hand lasts only until the next call.
        /// </summary>
        public bool bool_palsy;                     //麻痹中
        public bool bool_shackles;                  //束缚中

        /// <summary>
        /// Both timers gain 0.02 per behaviour step while the target is in range and go back to
        /// zero when their action fires.
        /// </summary>
        public float attackspeed_time;              //攻击计时
        public float skillcd_time;                  //技能计时

        public races this_race;                     //种族
    }
}
