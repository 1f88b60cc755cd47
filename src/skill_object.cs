/*
 * Runs short-lived skill objects whose behaviour is chosen by the integer id that spawners set
 * right after Instantiate, before Start reads it. Start launches a coroutine that schedules
 * lifetimes. For id 15, that coroutine steps an Animator through three timed stages and then
 * spawns an id 14 chain below the player. FixedUpdate moves id 15 objects once their attack flag
 * is set, and moves id 4 axes every step. OnTriggerEnter2D buffs players touched by id 14 and
 * works out, shows and applies id 4 damage to enemies. Base damage and every bonus flag are read
 * from the skill component on the object named "player" at the moment of the hit.
 */
using UnityEngine;

public class skill_object : MonoBehaviour
{
    [HideInInspector]
    public int id;

    [Header("荆棘使者技能")]
    [HideInInspector]
    public int creat_id;
    public GameObject jingji_skill_attack_object;
    /// <summary>
    /// Stays false until the coroutine's second stage, so an id 15 object holds still until then.
    /// </summary>
    bool jingji_skill_attack_bool;

    [Header("焚谷战斧技能")]
    [HideInInspector]
    public float fengu_skill_zhanfu_speed;

    private void Start()
    {
        StartCoroutine(skill_object_start());
    }

    private void FixedUpdate()
    {
        // Local up, so the object's rotation decides where it slides.
        if (id == 15 && jingji_skill_attack_bool)
            transform.Translate(Vector2.up * 0.2f);

        if (id == 4)
        {
            // Space.Self makes the z rotation set at spawn the travel direction.
            transform.Translate(Vector2.right * fengu_skill_zhanfu_speed * 0.01f, Space.Self);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player") && id == 14)
        {
            // The player_s component is looked up on the parents of the touched collider, so a
            // child collider with the Player tag still reaches the player's buff list.
            gameobjects.buff.add_buff(collision.gameObject.GetComponentInParent<player_s>().this_player.buff_list, gameobjects.buff_type.shackles);
        }

        // A part already flagged is skipped; the flag is set at the end of this block.
        if (collision.gameObject.CompareTag("Enemy") == true && collision.gameObject.GetComponent<enemy_childobject>().is_attack_from_fenguaxeskill == false && id == 4)
        {
            skill skill = GameObject.Find("player").GetComponent<skill>();
            // Bonuses stack in order when their flags are set: +5 against ordinary enemies, +4 per
            // Enemy-tagged object, and 10% of the current arm's attack. With base 20, an ordinary
            // enemy, three tagged objects and arm attack 30, the total is 20 + 5 + 12 + 3 = 40
            // before shields.
            float attack = skill.fengu_axe_skill_attack;
            if(skill.skill_left3 == true && collision.gameObject.GetComponentInParent<enemy>().this_enemy.enemy_type == gameobjects.enemy_types.ordinary)
            {
                attack += 5;
            }
            if(skill.skill_right5 == true)
            {
                int enemynum = 0;
                try
                {
                    // The count includes the part being hit, because it is still tagged Enemy; if
                    // the search throws, the bonus stays 0.
                    enemynum = GameObject.FindGameObjectsWithTag("Enemy").Length;
                }
                catch
                {

                }
                attack += 4 * enemynum;
            }
            if(skill.skill_left5 == true)
            {
                attack += GameObject.Find("arm").GetComponent<arm>().this_armobject.attack * 0.1f;
            }
            // Shields reduce the full bonus total, and both the damage number shown and the hp
            // loss use the reduced value.
            attack = gameobjects.shield.shield_removeattack(collision.gameObject.GetComponentInParent<enemy>().this_enemy.shield_list, attack, gameobjects.elements.physical, gameobjects.launcher_form.player);//盾防减伤
            launcher.pain_UI(collision.gameObject.GetComponentInParent<enemy>().gameObject, attack, gameobjects.elements.physical);
            // The test comes before the subtraction below, so hp exactly equal to the damage
            // counts as a kill.
            if (collision.gameObject.GetComponentInParent<enemy>().this_enemy.hp <= attack)
            {
                // Destroy takes effect at the end of the frame, so the hp subtraction and flag
                // below still reach this object.
                Destroy(collision.gameObject);
                GameObject.Find("player").GetComponent<skill>().skill_cd_time += skill.fengu_axe_skill_remove_cd;
                if(skill.skill_right2 == true)
                {
                    GameObject.Find("player").GetComponent<player_s>().this_player.hp += 5;
                }
                if(skill.skill_right3 == true)
                {
                    // The killed enemy's money prefab appears at the axe's position with money_num
                    // forced to 1.
                    Instantiate(collision.gameObject.GetComponentInParent<enemy>().money_gameobject, transform.position, Quaternion.identity).GetComponent<this_item>().money_num = 1;
                }
                if(skill.skill_left4 == true)
                {
                    GameObject[] enemies = null;
                    try
                    {
                        enemies = GameObject.FindGameObjectsWithTag("Enemy");
                    }
                    catch
                    {
                        return;
                    }
                    if (enemies == null)
                        return;
                    int nearest_index = 0;
                    // The nearest enemy other than the killed one, which is still tagged until the
                    // end of the frame; with no other enemy index 0 is used.
                    float distance = float.MaxValue;
                    float rotate;
                    for (int i = 0; i < enemies.Length; i++)
                    {
                        if (enemies[i] != collision.gameObject && Vector2.Distance(collision.gameObject.transform.position, enemies[i].GetComponentInParent<enemy>().transform.position) < distance)
                        {
                            distance = Vector2.Distance(collision.gameObject.transform.position, enemies[i].GetComponentInParent<enemy>().transform.position);
                            nearest_index = i;
                        }
                    }
                    // The rebound is a fresh id 4 axe at this axe's position, with its own 2 s
                    // lifetime from Start.
                    GameObject zhanfu = Instantiate(skill.fengu_axe_skillobject, transform.position, Quaternion.identity);
                    zhanfu.GetComponent<skill_object>().id = 4;
                    zhanfu.GetComponent<skill_object>().fengu_skill_zhanfu_speed = 30;
                    Vector2 direction = enemies[nearest_index].transform.position - collision.gameObject.transform.position;
                    // Vector2.Angle is unsigned (0 to 180), so a downward direction flips the
                    // sign; direction (0, -1) gives 90, then -90, which aims local right straight
                    // down.
                    rotate = Vector2.Angle(direction, Vector2.right);
                    if (direction.y < 0)
                        rotate = -rotate;
                    zhanfu.transform.eulerAngles = new Vector3(0, 0, rotate);
                }
            }
            // Applied on kill and non-kill hits alike; the kill branch above only adds effects.
            collision.gameObject.GetComponentInParent<enemy>().this_enemy.hp -= attack;
            collision.gameObject.GetComponent<enemy_childobject>().is_attack_from_fenguaxeskill = true;

            // The follow-up effect spawns 0.8 units left of the hit part and is removed after 5
            // seconds.
            GameObject derivative_object = Instantiate(GameObject.Find("player").GetComponent<skill>().fengu_axe_derivative_skillobject, new Vector2(collision.gameObject.transform.position.x - 0.8f, collision.gameObject.transform.position.y), Quaternion.identity);
            Destroy(derivative_object, 5);
        }
    }

    /// <summary>
    /// The three waits run in sequence, and each later switch acts only for id 15. With creat_id 2:
    /// 0.8 s to wait_bool, 1.0 s more to attack_bool, 1 s more to the chain, 2.8 s in total.
    /// </summary>
    System.Collections.IEnumerator skill_object_start()
    {
        float wait_time1 = 0;
        float wait_time2 = 0;
        float wait_time3 = 0;

        switch(id)
        {
            case 2:
                // id 2 lives 0.25 s and id 4 lives 2 s; neither sets a wait.
                Destroy(gameObject, 0.25f);
                break;

            case 4:
                Destroy(gameObject, 2);
                break;

            case 14://锁链
                // The launcher on the second child is made enemy-side with wood element, attack
                // 10, zero speed, duration 20 and no attacker; index 1 depends on the prefab's
                // child order.
                transform.GetChild(1).gameObject.GetComponent<launcher>().this_launcher.attacker = null;
                transform.GetChild(1).gameObject.GetComponent<launcher>().this_launcher.attack = 10;
                transform.GetChild(1).gameObject.GetComponent<launcher>().this_launcher.speed = 0;
                transform.GetChild(1).gameObject.GetComponent<launcher>().this_launcher.id = 15;
                transform.GetChild(1).gameObject.GetComponent<launcher>().this_launcher.duringtime = 20;
                transform.GetChild(1).gameObject.GetComponent<launcher>().this_launcher.launcherform = gameobjects.launcher_form.enemy;
                transform.GetChild(1).gameObject.GetComponent<launcher>().this_launcher.element = gameobjects.elements.wood;
                break;

            case 15://锁链
                wait_time1 = 0.8f;
                wait_time2 = 0.5f * creat_id;
                wait_time3 = 1;
                break;
        }

        yield return new WaitForSeconds(wait_time1);
        switch (id)
        {
            case 15:
                GetComponent<Animator>().SetBool("wait_bool", true);
                break;

        }

        yield return new WaitForSeconds(wait_time2);
        switch (id)
        {
            case 15:
                jingji_skill_attack_bool = true;
                GetComponent<Animator>().SetBool("attack_bool", true);
                break;
        }

        yield return new WaitForSeconds(wait_time3);
        switch (id)
        {
            case 15:
                // The chain is placed 1.6 units below the player's current position rather than at
                // this object.
                GameObject chain = Instantiate(jingji_skill_attack_object, new Vector2(GameObject.Find("player").transform.position.x, GameObject.Find("player").transform.position.y - 1.6f), Quaternion.identity);
                // Destroy is deferred to the end of the frame, so the lines after it still run.
                Destroy(gameObject);
                // The id is assigned in the same frame as Instantiate, so the chain's Start sees
                // 14; the chain is removed after 3 s.
                chain.GetComponent<skill_object>().id = 14;
                Destroy(chain, 3);
                break;
        }
    }
}
