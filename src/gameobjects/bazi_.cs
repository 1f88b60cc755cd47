/*
 * Holds a single float; the constructor stores nothing from its GameObject.
 */
using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// 靶子的数据，hp只用来记录受到的伤害
    /// </summary>
    public class bazi_
    {
        public float hp;

        public bazi_(GameObject _bazi_gameobject)
        {
        }
    }
}
