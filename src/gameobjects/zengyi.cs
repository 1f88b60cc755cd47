/*
 * Plain data holders for bonus stats of skills, the arm, the player, enemies and summons; their
 * fields start at zero or empty and are read and written by other code. In launcherclass,
 * playerzengyi.gang_air_remove_attack and armzengyi.get_blood feed damage and lifesteal.
 */
using UnityEngine;

namespace gameobjects
{
    public class skills
    {
        public int id;
        public string name = "";
        public int cd;
        public int time;
    }
    public class armzengyi
    {
        public float attack;
        public float attackspeed;
        public float ballspeed;
        public int poison;
        public float repel;
        /// <summary>
        /// Lifesteal fraction: pain heals the player by the final damage times this.
        /// </summary>
        public float get_blood;
        public int through_num;
        public float duringtime_default;
        public float model_add;
        public float launcher_count;
        public float launcher_recovery_speed;
    }
    public class playerzengyi
    {
        public float maxhp;
        public float maxhp_value;
        public float movespeed;
        /// <summary>
        /// Damage to gang_air is divided by 1 + this value, so 0.5 makes a 30 hit cost 20.
        /// </summary>
        public float gang_air_remove_attack;
    }
    public class enemyzengyi
    {
        public float attack;
        public float attackspeed;
        public float ballspeed;
        public int poison;
        public float movespeed;
    }
    public class summonzengyi
    {
        public float attack;
        public float attackspeed;
        public float ballspeed;
        public int poison;
        public float movespeed;
        public float lifetime;
        public float lifetime_value;
        public float maxhp_value;
    }
}
