/*
 * Removes a GameObject that marks a buff once that buff has ended, for the player (this_buff) and
 * for an enemy (this_enemybuff). Each frame the component checks its bufftype against its owner's
 * state. When the buff is gone, it destroys its own GameObject and clears the matching slot of the
 * owner's buffs_bool array. The slots are poison 1, burn 2, slow 3, unstrong 4, palsy 5, shackles
 * 6 and parasitic 7. Palsy and shackles are read from bool fields, and the other types from
 * buff_list.
 */
using UnityEngine;
using UnityEngine.UI;
using gameobjects;


public class this_buff : MonoBehaviour
{
    private player_s this_player_s;
    /// <summary>
    /// Set per instance. A value outside the seven handled types makes Update do nothing, so the
    /// object is never removed here.
    /// </summary>
    public buff_type bufftype;
    void Start()
    {
        // Looked up by GameObject name once, so Update needs an object named "player" that carries
        // a player_s to exist when Start runs.
        this_player_s = GameObject.Find("player").GetComponent<player_s>();
    }


    void Update()
    {
        if (bufftype == buff_type.burn)
        {
            // The lookup goes through buff.exist_buff, so this object stays for as long as a burn
            // entry remains in the player's buff_list.
            if (!buff.exist_buff(this_player_s.this_player.buff_list, buff_type.burn))
            {
                // Destroy with zero delay takes effect after the current frame's updates, so the
                // buffs_bool reset on the next line still runs.
                Destroy(gameObject, 0);
                this_player_s.buffs_bool[2] = false;
            }
        }
        else if (bufftype == buff_type.slow)
        {
            if (!buff.exist_buff(this_player_s.this_player.buff_list, buff_type.slow))
            {
                Destroy(gameObject, 0);
                this_player_s.buffs_bool[3] = false;
            }
        }
        else if (bufftype == buff_type.unstrong)
        {
            if (!buff.exist_buff(this_player_s.this_player.buff_list, buff_type.unstrong))
            {
                Destroy(gameObject, 0);
                this_player_s.buffs_bool[4] = false;
            }
        }
        else if (bufftype == buff_type.palsy)
        {
            // Palsy is tracked through the player's bool_palsy flag rather than buff_list, so
            // clearing that flag alone removes this object.
            if (!this_player_s.this_player.bool_palsy)
            {
                Destroy(gameObject, 0);
                this_player_s.buffs_bool[5] = false;
            }
        }
        else if (bufftype == buff_type.poison)
        {
            if (!buff.exist_buff(this_player_s.this_player.buff_list, buff_type.poison))
            {
                Destroy(gameObject, 0);
                this_player_s.buffs_bool[1] = false;
            }
        }
        else if (bufftype == buff_type.shackles)
        {
            if (!this_player_s.this_player.bool_shackles)
            {
                Destroy(gameObject, 0);
                this_player_s.buffs_bool[6] = false;
            }
        }
        else if (bufftype == buff_type.parasitic)
        {
            if (!buff.exist_buff(this_player_s.this_player.buff_list, buff_type.parasitic))
            {
                Destroy(gameObject, 0);
                this_player_s.buffs_bool[7] = false;
            }
        }
    }
}
/// <summary>
/// Uses the same checks and buffs_bool slots as this_buff, but reads the enemy component found on a
/// parent object.
/// </summary>
public class this_enemybuff : MonoBehaviour
{
    private enemy this_enemy;
    public buff_type bufftype;
    void Start()
    {
        // GetComponentInParent also searches this object itself, so this component must sit on or
        // under the enemy it describes.
        this_enemy = GetComponentInParent<enemy>();
    }

    void Update()
    {
        if (bufftype == buff_type.burn)
        {
            if (!buff.exist_buff(this_enemy.this_enemy.buff_list, buff_type.burn))
            {
                Destroy(gameObject, 0);
                this_enemy.buffs_bool[2] = false;
            }
        }
        else if (bufftype == buff_type.slow)
        {
            if (!buff.exist_buff(this_enemy.this_enemy.buff_list, buff_type.slow))
            {
                Destroy(gameObject, 0);
                this_enemy.buffs_bool[3] = false;
            }
        }
        else if (bufftype == buff_type.unstrong)
        {
            if (!buff.exist_buff(this_enemy.this_enemy.buff_list, buff_type.unstrong))
            {
                Destroy(gameObject, 0);
                this_enemy.buffs_bool[4] = false;
            }
        }
        else if (bufftype == buff_type.palsy)
        {
            if (!this_enemy.this_enemy.bool_palsy)
            {
                Destroy(gameObject, 0);
                this_enemy.buffs_bool[5] = false;
            }
        }
        else if (bufftype == buff_type.poison)
        {
            if (!buff.exist_buff(this_enemy.this_enemy.buff_list, buff_type.poison))
            {
                Destroy(gameObject, 0);
                this_enemy.buffs_bool[1] = false;
            }
        }
        else if (bufftype == buff_type.shackles)
        {
            if (!this_enemy.this_enemy.bool_shackles)
            {
                Destroy(gameObject, 0);
                this_enemy.buffs_bool[6] = false;
            }
        }
        else if (bufftype == buff_type.parasitic)
        {
            if (!buff.exist_buff(this_enemy.this_enemy.buff_list, buff_type.parasitic))
            {
                Destroy(gameObject, 0);
                this_enemy.buffs_bool[7] = false;
            }
        }
    }
}
