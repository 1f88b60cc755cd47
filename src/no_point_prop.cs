/*
 * Defines a consumable item asset with a stock count. Each use first passes a shared cooldown
 * check and then acts by id: ids 1 and 2 fire a projectile launcher aimed with the player's right
 * joystick, and id 3 summons a helper while fewer than two exist. The combat stats stored on the
 * asset are copied onto every launcher it spawns.
 */
using UnityEngine;
using gameobjects;
[CreateAssetMenu(fileName = "新道具",menuName ="自定义/新物品/非充能道具")]
public class no_point_prop : item
{
    public  int now_count;
    public  int get_count;
    public float attack_speed;
    public  float attack;
    public  float ballspeed;
    public  float during_time;
    public  float crit_probability;
    public  float crit;
    public  float get_blood;
    public GameObject no_point_prop_gameobject;
  
   
    public GameObject launcher_gameobject;
    /// <summary>
    /// This value is static, so every instance shares one cooldown. Starting it at 999 lets the
    /// first use pass whenever attack_speed is below that.
    /// </summary>
    public static float attack_speed_time = 999;
    public no_point_prop()
    {
        itemtype = item_type.no_point_prop;
    }
    public  void use_no_point_prop()
    {
        if(attack_speed < attack_speed_time)
        {
            // An empty stock blocks the use and leaves the cooldown as it was. Items with id 0 are
            // exempt from this check.
            if (now_count == 0&&id!= 0)
            {
                datatransf_script.global_tips_display(base.name + "没有了");
                return;
            }
            // After this reset to 0, the next use passes only once the value grows back above
            // attack_speed.
            attack_speed_time = 0;
            now_count--;
            use_no_point_porp_by_id();
        }
    }
    void use_no_point_porp_by_id()
    {
        switch (id)
        {
            case 1:
            case 2:
                launcher_no_point_prop(GameObject.Find("player").GetComponent<player_s>().right_handle);
                break;
            case 3:
                if (gameobjects.xiaoshuyao.summon_num < 2)
                {
                    summon.summon_creat(2);
                }
                else
                {
                    datatransf_script.global_tips_display("小树妖召唤数量已达上限");
                    // Gives back the unit that use_no_point_prop already took, since no summon
                    // happened.
                    now_count++;
                }
                    break;
        }
    }
    void launcher_no_point_prop(Joystick handle)
    {
        GameObject this_prop = Instantiate(launcher_gameobject, GameObject.Find("player").GetComponent<player_s>().now_no_point_prop_object.transform.position, Quaternion.identity);
        no_point_prop_launcher prop_launcher = this_prop.GetComponent<no_point_prop_launcher>();
        // The same angle rotates the sprite and turns the unit vector (1, 0) into the flight
        // direction, so the projectile faces the way it moves.
        float angle = arm_object.get_arm_launcher_angle_platform(handle);
        this_prop.transform.eulerAngles = new Vector3(0, 0, angle);
        prop_launcher.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), angle);
        // Reuses the player's sprite material so the projectile renders with the same material.
        this_prop.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;
        prop_launcher.this_launcher.attacker = GameObject.Find("player");
        prop_launcher.this_launcher.attack = attack;
        prop_launcher.this_launcher.speed = ballspeed;
        prop_launcher.this_launcher.id = id;
        prop_launcher.this_launcher.get_blood = get_blood;
        prop_launcher.this_launcher.duringtime = during_time;
        prop_launcher.this_launcher.launcherform = launcher_form.player;
        prop_launcher.this_launcher.crit = crit;
        prop_launcher.this_launcher.crit_probability = crit_probability;
    }
}
