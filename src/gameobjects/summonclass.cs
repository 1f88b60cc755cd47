/*
 * Base for summoned creatures. It holds combat stats and status-effect flags, and leaves
 * behaviour, skill use and attacks to subclasses through three abstract methods. It also supplies
 * two shared ways to fire projectiles: ordinary_attack spawns one launcher aimed at the target,
 * and sector_attack spawns three fanned 20 degrees apart. Both scale damage and speed by the
 * summonzengyi bonus, copy the status flags onto each projectile, and look up the object named
 * player for its material and skill flags.
 */
using UnityEngine;
using gameobjects;
using UnityEngine.SceneManagement;
namespace gameobjects
{
    public abstract class summonclass : creature
    {
        /// <summary>
        /// These are base values; both fire methods scale attack and ballspeed by the matching
        /// summonzengyi fractions.
        /// </summary>
        public float attack;
        public float attackspeed;
        public float skillcd;
        public float ballspeed;
        public float duringtime;
        public float crit = 2;
        public float crit_probability;
        public elements element;
        public float life_time;
        public float detection_range;
        public bool is_follow_player;
        /// <summary>
        /// 0 means no poison; when it is nonzero, each projectile gets this value plus the bonus's
        /// poison.
        /// </summary>
        public int poison;
        public bool unstrong;
        /// <summary>
        /// Each true flag turns the same flag on for every projectile fired; a false flag leaves
        /// the projectile's own value alone.
        /// </summary>
        public bool burn;
        public bool slow;
        public bool palsy;
        public bool shackles;
        public bool parasitic;
        public bool bleed;
        public abstract void behaviour(GameObject this_gameobject, summonzengyi this_zengyi, GameObject target, GameObject luancher_gameobject);//自定义执行行为
        public abstract void to_skill(summon summon_script);//召唤物发动技能
        public abstract void to_attack(GameObject this_gameobject, GameObject luancher_gameobject, GameObject target, summonzengyi this_zengyi);//召唤物发动攻击
        public void ordinary_attack(GameObject this_object, GameObject launcher_object, GameObject target, summonzengyi thiszengyi, Vector3 attack_off)
        {
            GameObject temp_launcher_object = GameObject.Instantiate(launcher_object, this_object.transform.position + attack_off, Quaternion.identity);
            launcher this_launcher = temp_launcher_object.GetComponent<launcher>();
            Vector2 target_position = target.transform.position;
            // Vector2.Angle is unsigned, from 0 to 180, so the sign is set below from whether the
            // target is lower. Example: a target offset of (1, -1) gives 45, which becomes -45.
            float forward_angle = Vector2.Angle(new Vector2((target_position.x - temp_launcher_object.transform.position.x), (target_position.y - temp_launcher_object.transform.position.y)), Vector2.right);
            if (target_position.y < temp_launcher_object.transform.position.y)
            {
                forward_angle = -forward_angle;
            }
            // The sprite rotation and the travel direction use the same angle, so the projectile
            // faces the way it flies.
            temp_launcher_object.transform.eulerAngles = new Vector3(0, 0, forward_angle);
            this_launcher.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), forward_angle);
            this_launcher.this_launcher.attacker = this_object.gameObject;
            // Attack is the base times one plus the bonus fraction: attack 10 with a bonus of 0.1
            // gives 11. Speed is scaled the same way.
            this_launcher.this_launcher.attack = this.attack + thiszengyi.attack * this.attack;
            this_launcher.this_launcher.speed = this.ballspeed + thiszengyi.ballspeed * this.ballspeed;
            this_launcher.this_launcher.id = id;
            this_launcher.this_launcher.launcher_way = launcher_ways.summon;
            this_launcher.this_launcher.duringtime = duringtime;
            this_launcher.this_launcher.launcherform = launcher_form.player;
            // Projectiles take the material of the player's creature sprite.
            temp_launcher_object.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;
            
            if (this.poison != 0)
            {
                this_launcher.this_launcher.poison = this.poison + thiszengyi.poison;
            }
            if (this.burn)
            {
                this_launcher.this_launcher.burn = true;
            }
            if (this.slow)
            {
                this_launcher.this_launcher.slow = true;
            }
            if (this.unstrong)
            {
                this_launcher.this_launcher.unstrong = true;
            }
            if (this.palsy)
            {
                this_launcher.this_launcher.palsy = true;
            }
            if (this.shackles)
            {
                this_launcher.this_launcher.shackles = true;
            }
            if (this.parasitic)
            {
                this_launcher.this_launcher.parasitic = true;
            }
            if (this.bleed)
            {
                this_launcher.this_launcher.bleed = true;
            }
            // For player id 5 and summon id 1, skill_right2 adds 1 before skill_left4 doubles, so
            // the order changes the result: 11 becomes 24, not 23.
            if(GameObject.Find("player").GetComponent<skill>().skill_right2 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 5 && id == 1)
            {
                this_launcher.this_launcher.attack += 1;
            }
            if (GameObject.Find("player").GetComponent<skill>().skill_left4 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 5 && id == 1)
            {
                this_launcher.this_launcher.attack *= 2;
            }
            // The element is set after the damage changes; skill_right4 can then override it to
            // thunder for the same player and summon pairing.
            this_launcher.this_launcher.element = this.element;
            if (GameObject.Find("player").GetComponent<skill>().skill_right4 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 5 && id == 1)
            {
                this_launcher.this_launcher.element = elements.thunder;
            }
        }
        public void sector_attack(GameObject this_object, GameObject launcher_object, GameObject target, summonzengyi thiszengyi, Vector3 attack_off)
        {
            // Three shots, with i 0, 1 and 2 aimed at the target angle minus 20, exactly at it,
            // and plus 20 degrees. A target straight to the right gives -20, 0 and 20.
            for(int i = 0; i < 3; i++){               
                GameObject temp_launcher_object = GameObject.Instantiate(launcher_object, this_object.transform.position + attack_off, Quaternion.identity);
                launcher this_launcher = temp_launcher_object.GetComponent<launcher>();
                // The aim is recomputed for each freshly spawned launcher; all three spawn at the
                // same point, so the base angle is the same each time.
                Vector2 target_position = target.transform.position;
                float forward_angle = Vector2.Angle(new Vector2((target_position.x - temp_launcher_object.transform.position.x), (target_position.y - temp_launcher_object.transform.position.y)), Vector2.right);
                if (target_position.y < temp_launcher_object.transform.position.y)
                {
                    forward_angle = -forward_angle;
                }
                if(i == 0)
                {
                    temp_launcher_object.transform.eulerAngles = new Vector3(0, 0, forward_angle - 20);
                    this_launcher.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), forward_angle - 20);
                }
                else if(i == 1)
                {
                    temp_launcher_object.transform.eulerAngles = new Vector3(0, 0, forward_angle);
                    this_launcher.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), forward_angle);
                }
                else if(i == 2)
                {
                    temp_launcher_object.transform.eulerAngles = new Vector3(0, 0, forward_angle + 20);
                    this_launcher.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), forward_angle + 20);
                }
                this_launcher.this_launcher.attacker = this_object.gameObject;
                // Same scaling as ordinary_attack: attack 10 with a bonus of 0.1 gives 11 for each
                // of the three shots.
                this_launcher.this_launcher.attack = this.attack + thiszengyi.attack * this.attack;
                this_launcher.this_launcher.speed = this.ballspeed + thiszengyi.ballspeed * this.ballspeed;
                this_launcher.this_launcher.id = id;
                this_launcher.this_launcher.launcher_way = launcher_ways.summon;
                this_launcher.this_launcher.duringtime = duringtime;
                this_launcher.this_launcher.launcherform = launcher_form.player;
                temp_launcher_object.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;

                if (this.poison != 0)
                {
                    this_launcher.this_launcher.poison = this.poison + thiszengyi.poison;
                }
                if (this.burn)
                {
                    this_launcher.this_launcher.burn = true;
                }
                if (this.slow)
                {
                    this_launcher.this_launcher.slow = true;
                }
                if (this.unstrong)
                {
                    this_launcher.this_launcher.unstrong = true;
                }
                if (this.palsy)
                {
                    this_launcher.this_launcher.palsy = true;
                }
                if (this.shackles)
                {
                    this_launcher.this_launcher.shackles = true;
                }
                if (this.parasitic)
                {
                    this_launcher.this_launcher.parasitic = true;
                }
                if (this.bleed)
                {
                    this_launcher.this_launcher.bleed = true;
                }
                // The same player id 5 and summon id 1 damage rules as in ordinary_attack, applied
                // to each shot.
                if (GameObject.Find("player").GetComponent<skill>().skill_right2 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 5 && id == 1)
                {
                    this_launcher.this_launcher.attack += 1;
                }
                if (GameObject.Find("player").GetComponent<skill>().skill_left4 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 5 && id == 1)
                {
                    this_launcher.this_launcher.attack *= 2;
                }
                // The element is the summon's own; the skill_right4 thunder swap of
                // ordinary_attack is not applied here.
                this_launcher.this_launcher.element = this.element;
            }
        }
    }
}
