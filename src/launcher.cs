/*
 * Drives a single projectile in a Unity 2D game. Each physics step it picks a velocity from the
 * projectile's id, its form (player or enemy) and its launch way. On trigger contact it applies
 * damage, shows a floating damage number and decides whether the projectile is removed. All
 * behaviour reads and writes the shared launcherclass instance this_launcher, which spawning code
 * fills in right after Instantiate, so Start and later callbacks see those values while Awake sees
 * only the prefab's. Start schedules the lifetime and, for a few ids, coroutines that burst into
 * fragment projectiles; fragments are marked is_derivative so they never burst again themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One component per projectile object; the id, launcherform and launcher_way checks below select
/// which special movement, burst or contact rule applies, and every other combination falls back to
/// straight-line flight.
/// </summary>
public class launcher : MonoBehaviour
{
    /// <summary>
    /// Inspector overrides applied in Start: the lifetime only when above zero, the speed only when
    /// not zero; otherwise the values already in this_launcher are kept.
    /// </summary>
    public int start_during_time;
    public float start_speed;
    /// <summary>
    /// Cached in Awake when present; every FixedUpdate branch that writes velocity depends on it.
    /// </summary>
    private Rigidbody2D this_rig2d;

    /// <summary>
    /// Shared projectile state (damage, direction, speed, lifetime, element, owner) read and
    /// written by every method here, and by spawn code that sets fields on fragments right after
    /// Instantiate.
    /// </summary>
    public gameobjects.launcherclass this_launcher = new gameobjects.launcherclass();

    /// <summary>
    /// Awake runs during Instantiate, before the spawner assigns fields, so these checks see the
    /// prefab's element and tag, not values set afterwards.
    /// </summary>
    void Awake()
    {
        // Only physical projectiles keep a crit chance; for any other element it is forced to 0.
        if (this_launcher.element != gameobjects.elements.physical) {
            this_launcher.crit_probability = 0f;
        }

        // Objects tagged "could" never deal damage; OnTriggerEnter2D also only removes them at a
        // "could_end" trigger.
        if (this.gameObject.CompareTag("could"))
        {
            this_launcher.can_attack = false;
        }
        if (this.GetComponent<Rigidbody2D>()) {
            this_rig2d = this.GetComponent<Rigidbody2D>();
        }
    }

    private void Start()
    {
        if (start_during_time > 0) {
            this_launcher.duringtime = start_during_time;
        }
        if (start_speed != 0f) {
            this_launcher.speed = start_speed;
        }

        // The lifetime bound applies to every projectile, whatever other destroy path is taken
        // first.
        Destroy(this.gameObject, this_launcher.duringtime);

        // Raises the animator's destroy flag 0.67 s before the scheduled Destroy, e.g. duringtime
        // 3 gives the call at 2.33 s; langduhuayao_launcher_destory acts only for ids 13 and 10 in
        // enemy form.
        this.Invoke("langduhuayao_launcher_destory", this_launcher.duringtime - 0.67f);

        // Only a derivative player skill sword with skill_right4 off splits; shenji_skill destroys
        // this object after spawning eight swords.
        if (this_launcher.launcherform == gameobjects.launcher_form.player && this_launcher.id == 3 && this_launcher.launcher_way == gameobjects.launcher_ways.skill
            && !GameObject.Find("player").GetComponent<skill>().skill_right4 && this_launcher.is_derivative) {
            this.StartCoroutine(this.shenji_skill());
        }

        //吕药王炸裂
        if (this_launcher.id == 19 && !this_launcher.is_derivative) {
            this.StartCoroutine(this.lvyaowa_launcher_break(this_launcher.attacker));
        }

        //砂砒炸裂
        if (this_launcher.id == 36 && !this_launcher.is_derivative) {
            this.StartCoroutine(this.shapipa_launcher_break(this_launcher.attacker));
        }

        //万年树妖炸裂
        if (this_launcher.id == 41 && !this_launcher.is_derivative && this_launcher.launcher_way == gameobjects.launcher_ways.skill) {
            this.StartCoroutine(this.wannianshuyao_launcher_break(this_launcher.attacker));
        }

        //蜘蛛守陵炸裂
        if (this_launcher.id == 9 && !this_launcher.is_derivative) {
            this.StartCoroutine(this.zhizhushouling_launcher_break(this_launcher.attacker));
            // Zeroing the direction after 1 s stops the default velocity branch (a zero vector
            // normalizes to zero), so the projectile sits still until its burst at 2.5 s.
            this.StartCoroutine(this.launcher_stop(1f));
        }
    }

    private void FixedUpdate()
    {
        // Runs every physics step, so a matching projectile's attack compounds while it flies.
        this.feileizhen_launcher();
        if (this_launcher.id == 14 && this_launcher.launcherform == gameobjects.launcher_form.enemy) { //片片叶飞射
            // The four tags fix four diagonals of magnitude 10 no matter how large speed is; only
            // its sign matters, e.g. speed 4 with huayao_1 gives about (-7.07, 7.07), and a
            // negative speed reverses each diagonal.
            switch (this_launcher.this_launcher_my_tag)
            {
                case gameobjects.launcher_my_tag.huayao_1:
                    this_rig2d.velocity = new Vector2(-this_launcher.speed, this_launcher.speed).normalized * 10f;
                    break;
                case gameobjects.launcher_my_tag.huayao_2:
                    this_rig2d.velocity = new Vector2(this_launcher.speed, this_launcher.speed).normalized * 10f;
                    break;
                case gameobjects.launcher_my_tag.huayao_3:
                    this_rig2d.velocity = new Vector2(this_launcher.speed, -this_launcher.speed).normalized * 10f;
                    break;
                case gameobjects.launcher_my_tag.huayao_4:
                    this_rig2d.velocity = new Vector2(-this_launcher.speed, -this_launcher.speed).normalized * 10f;
                    break;
            }
        } else if (this_launcher.id == 16 && this_launcher.launcherform == gameobjects.launcher_form.enemy) {//地刺
            this_rig2d.velocity = new Vector2(0, -1).normalized * 20f;
        } else if (this_launcher.id == 3 && this_launcher.launcherform == gameobjects.launcher_form.player && this_launcher.launcher_way == gameobjects.launcher_ways.skill) {//飞剑的攻击
            this_rig2d.velocity = this_launcher.direction.normalized * this_launcher.speed * 0.5f;
        } else if (this_launcher.id == 34 && this_launcher.launcherform == gameobjects.launcher_form.enemy) { //万年树妖的旋转攻击
            // Moves the transform directly 0.1 units per physics step toward the object named
            // "player", bypassing the rigidbody velocity.
            this.transform.position = Vector2.MoveTowards(this.transform.position, GameObject.Find("player").transform.position, 0.1f);
        } else if (this_launcher.id == 26 && this_launcher.launcherform == gameobjects.launcher_form.enemy) { //雪花雹砸
        } else {
            // Default straight flight at half the stored speed, e.g. speed 20 gives 10 units per
            // second along direction.
            this_rig2d.velocity = this_launcher.direction.normalized * this_launcher.speed * 0.5f;
        }


        // This and follow_target rewrite direction after velocity has been set, so the new heading
        // takes effect on the next physics step.
        this.huodou_skill();

        if (this_launcher.id == 24 || (this_launcher.id == 36 && !this_launcher.is_derivative)) { //跟踪直线投射物
            this.follow_target();
        }

        // Unity's null check is also true once the attacker object has been destroyed, so the
        // projectile goes away with its owner.
        if (this_launcher.id == 34 && this_launcher.attacker == null) { //无攻击者销毁
            Destroy(this.gameObject);
        }
    }

    private void huodou_skill() {
        //旋转技能
        if (this_launcher.id == 5 && this_launcher.launcherform == gameobjects.launcher_form.enemy && this_launcher.launcher_way == gameobjects.launcher_ways.skill) { //火豆发射器旋转
            // Spins one degree per physics step and points direction along the new heading, so the
            // shot rotates around.
            this.transform.Rotate(0f, 0f, 1f, Space.Self);
            this_launcher.direction = gameobjects.my_create_function.vector_rotate(new Vector2(1f, 0f), this.transform.eulerAngles.z);
        }
    }

    //升级狼毒花药射出数量加到9个的destory
    private void langduhuayao_launcher_destory() {
        if ((this_launcher.id == 13 || this_launcher.id == 10) && this_launcher.launcherform == gameobjects.launcher_form.enemy) { //升级狼毒花药
            // Sets the animator flag; the object itself is removed by the Destroy scheduled in
            // Start.
            this.GetComponent<Animator>().SetBool("destory", true);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        //幻化投掷物跟随player
        if (this_launcher.id == 999) {
            if (collision.gameObject.CompareTag("Player")) {
                this_launcher.launcherform = gameobjects.launcher_form.enemy;
            } else if (collision.gameObject.CompareTag("Enemy") || collision.gameObject.CompareTag("bazi")) {
                this_launcher.launcherform = gameobjects.launcher_form.player;
            }
        }

        if (this_launcher.can_attack) { //能造成伤害
            this.pain_and_UI(collision);
        }

        if (this.tag == "could") {
            if (collision.gameObject.CompareTag("could_end")) {
                Destroy(this.gameObject);
            }
        } else {
            //狼毒花药触碰
            if (this_launcher.id == 13 || this_launcher.id == 10) {
                // An enemy shot with id 13 or 10 that reaches the player stops, can no longer hit,
                // resets its rotation and poisons the player instead of being destroyed.
                if (this_launcher.launcherform == gameobjects.launcher_form.enemy && collision.CompareTag("Player")) {
                    this.GetComponent<Animator>().SetBool("bomb", true);
                    this_launcher.speed = 0f;
                    this_launcher.can_attack = false;
                    this.transform.rotation = Quaternion.identity;
                    gameobjects.buff.add_buff(collision.gameObject.GetComponentInParent<player_s>().this_player.buff_list, gameobjects.buff_type.poison);
                } else {
                    this.destory_this(collision);
                }
            } else {
                this.destory_this(collision);
            }
        }
    }

    //拆分函数
    private void pain_and_UI(Collider2D collision)
    {
        // pain decides the amount from the collider; results of -1 or lower mean no popup, while
        // extra_pain runs in every case.
        float this_launcher_pain = this_launcher.pain(collision);
        gameobjects.launcherclass.extra_pain(collision.gameObject, this_launcher.this_extra_attack, this_launcher.launcherform);

        //能造成伤害
        if (this_launcher_pain > -1f) {
            pain_UI(collision.gameObject, this_launcher_pain, this_launcher.element);
        }
    }

    /// <summary>
    /// Static so other scripts can show a number without a projectile; a painnum of 0 shows
    /// nothing, negative values show with "+" and positive ones with "-".
    /// </summary>
    public static void pain_UI(GameObject position_object, float painnum, gameobjects.elements attack_type) {
        if (painnum == 0) {
            return;
        }

        // The template object held by data_transf is itself modified here before it is cloned, so
        // an element without a colour branch reuses whatever colour was last set.
        GameObject pain_text_object = GameObject.Find("data_transf").GetComponent<datatransf_script>().pain_text;
        // Whole numbers are printed without decimals and others with one, e.g. 12 gives "12" and
        // 12.34 gives "12.3".
        if (painnum.ToString().IndexOf('.') < 0) {
            pain_text_object.GetComponent<Text>().text = painnum.ToString("f0");
        } else {
            pain_text_object.GetComponent<Text>().text = painnum.ToString("f1");
        }

        //改颜色
        if (attack_type == gameobjects.elements.fire) {
            pain_text_object.GetComponent<Text>().color = Color.red;
        } else if (attack_type == gameobjects.elements.ice) {
            pain_text_object.GetComponent<Text>().color = new Color(133f / 255, 157f / 255, 194f / 255);
        } else if (attack_type == gameobjects.elements.thunder) {
            pain_text_object.GetComponent<Text>().color = Color.yellow;
        } else if (attack_type == gameobjects.elements.wood) {
            pain_text_object.GetComponent<Text>().color = Color.green;
        } else if (attack_type == gameobjects.elements.water) {
            pain_text_object.GetComponent<Text>().color = Color.cyan;
        } else if (attack_type == gameobjects.elements.physical) {
            pain_text_object.GetComponent<Text>().color = Color.white;
        }

        // The clone is parented to the Canvas at the hit object's position, and pain_num is given
        // the target transform to follow.
        GameObject new_text = Instantiate(pain_text_object, position_object.transform.position, Quaternion.identity, GameObject.Find("Canvas").transform);
        new_text.GetComponent<pain_num>().target_transform = position_object.transform;

        //改符号
        float new_text_num = float.Parse(new_text.GetComponent<Text>().text);
        if (painnum < 0f) {
            new_text.GetComponent<Text>().text = "+" + Mathf.Abs(new_text_num);
        } else if (painnum > 0f) {
            new_text.GetComponent<Text>().text = "-" + Mathf.Abs(new_text_num);
        }

        // Each popup lasts half a second.
        Destroy(new_text, 0.5f);
    }

    //技能-飞剑
    private IEnumerator shenji_skill() {
        // Waits 0.5 s, then fans eight swords at 45 degree steps from this position; each sprite
        // is turned 65 degrees past its travel angle, e.g. i = 2 flies at 90 and is drawn at 155.
        arm arm_script = GameObject.Find("arm").GetComponent<arm>();
        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < 8; i++)
        {
            GameObject shenji_skill_object = Instantiate(GameObject.Find("player").GetComponent<skill>().shenji_attackgameobject, this.transform.position, Quaternion.identity);
            launcher shenji_skill_object_script = shenji_skill_object.GetComponent<launcher>();
            shenji_skill_object.GetComponent<SpriteRenderer>().material = this.gameObject.GetComponent<SpriteRenderer>().material;
            shenji_skill_object.transform.eulerAngles = new Vector3(0f, 0f, i * 45f + 65f);
            shenji_skill_object_script.this_launcher.direction = gameobjects.my_create_function.vector_rotate(new Vector2(1f, 0f), i * 45f);
            shenji_skill_object_script.this_launcher.attacker = this.gameObject;
            // Sword damage scales with the current weapon's attack times the player's multiplier,
            // both read at spawn time.
            shenji_skill_object_script.this_launcher.attack = arm_script.this_armobject.attack * GameObject.Find("player").GetComponent<skill>().shenji_skill_attack_multiple;
            shenji_skill_object_script.this_launcher.speed = 20f;
            shenji_skill_object_script.this_launcher.id = 3;
            shenji_skill_object_script.this_launcher.duringtime = 2.0f;
            shenji_skill_object_script.this_launcher.launcherform = gameobjects.launcher_form.player;
            shenji_skill_object_script.this_launcher.launcher_way = gameobjects.launcher_ways.skill;
            if (GameObject.Find("player").GetComponent<skill>().skill_left4) {
                shenji_skill_object_script.this_launcher.palsy = true;
            }
            // Ice takes precedence: skill_left3 wins when both it and skill_right3 are set, and
            // with neither the sword is physical.
            if (GameObject.Find("player").GetComponent<skill>().skill_left3) {
                shenji_skill_object_script.this_launcher.element = gameobjects.elements.ice;
            } else if (GameObject.Find("player").GetComponent<skill>().skill_right3) { //右火
                shenji_skill_object_script.this_launcher.element = gameobjects.elements.fire;
            } else {
                shenji_skill_object_script.this_launcher.element = gameobjects.elements.physical;
            }
        }
        // The splitting sword is removed once its eight swords exist.
        Destroy(this.gameObject, 0f);
    }

    private void destory_this(Collider2D collision)
    {
        // An enemy id 34 projectile is removed only by player weapons or player-form launchers,
        // decrementing its owner's launcher_num; every other contact returns here without falling
        // through to the rules below.
        if (this_launcher.id == 34 && this_launcher.launcherform == gameobjects.launcher_form.enemy) { //万年树妖不销毁
            if (collision.gameObject.CompareTag("arm_ob") || collision.gameObject.CompareTag("player_near_arm") ||
            (collision.gameObject.CompareTag("launcher") && collision.gameObject.GetComponent<launcher>().this_launcher.launcherform == gameobjects.launcher_form.player)) {
                ((gameobjects.zhaohunlinghua)this_launcher.attacker.GetComponent<enemy>().this_enemy).launcher_num -= 1;
                Destroy(this.gameObject);
            } else {
                return;
            }
        }

        //不销毁判定
        foreach (string this_string in gameobjects.launcherclass.no_collision_tag_list) {
            if (collision.CompareTag(this_string)) {
                return;
            }
        }
        if (this_launcher.is_through_wall) {
            return;
        }
        if (collision.name.Contains("player_coll")) {
            return;
        }

        // Contact with another launcher never destroys either projectile through this method.
        if (collision.gameObject.tag != "launcher") { //投射物销毁
            //敌人投射物碰到不是敌人就销毁
            if (this_launcher.launcherform == gameobjects.launcher_form.enemy) {
                if (!collision.gameObject.CompareTag("Enemy") && !collision.CompareTag("tree")) {
                    // Id 19 sets its animator destroy flag and is removed after 0.41666666 s;
                    // other enemy shots go at once.
                    if (this_launcher.id == 19) { //吕药王绿花药
                        this.GetComponent<Animator>().SetBool("destory", true);
                        Destroy(this.gameObject, 0.41666666f);
                    } else {
                        Destroy(this.gameObject);
                    }
                }

            } else if (this_launcher.launcherform == gameobjects.launcher_form.player) { //玩家投射物碰到不是玩家就销毁
                if (!collision.gameObject.CompareTag("Player") && !collision.gameObject.CompareTag("summon") && !collision.CompareTag("tree")) {

                    if (GameObject.Find("arm").GetComponent<arm>().this_armobject.arm_type == gameobjects.arm_types.bow) { //弓箭
                        // Knockback applies only to enemies that can move in game, are not id 16
                        // and are not bosses.
                        if (collision.CompareTag("Enemy") && collision.gameObject.GetComponentInParent<enemy>().this_enemy.can_move_in_game && collision.gameObject.GetComponentInParent<enemy>().this_enemy.id != 16 &&
                            collision.gameObject.GetComponentInParent<enemy>().this_enemy.enemy_type != gameobjects.enemy_types.boss) {
                            collision.gameObject.GetComponentInParent<enemy>().repel(gameobjects.arm_types.bow);
                        }
                        // Arrows stick instead of vanishing: the collider is turned off so no
                        // further hits register, and bow_attack_animation later zeroes speed so
                        // FixedUpdate keeps velocity at zero.
                        this.StartCoroutine(this.bow_attack_animation(collision.gameObject));
                        this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        this.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
                    } else {
                        if (collision.CompareTag("Enemy") && collision.gameObject.GetComponentInParent<enemy>().this_enemy.can_move_in_game && collision.gameObject.GetComponentInParent<enemy>().this_enemy.id != 16 &&
                            collision.gameObject.GetComponentInParent<enemy>().this_enemy.enemy_type != gameobjects.enemy_types.boss) {
                            // Non-bow weapons pass their own arm type to repel, then the
                            // projectile is removed.
                            collision.gameObject.GetComponentInParent<enemy>().repel(GameObject.Find("arm").GetComponent<arm>().this_armobject.arm_type);
                        }
                        Destroy(this.gameObject);
                    }
                }
            }
        }
    }

    private IEnumerator bow_attack_animation(GameObject hit_object) {
        // Parenting to the hit object makes the arrow ride along with it; child 0 shows for 0.7 s,
        // then the sprite is cleared and child 1 shows for 0.5 s, so removal comes 1.2 s after the
        // hit unless the lifetime Destroy comes first.
        this.transform.parent = hit_object.transform;
        this_launcher.speed = 0;
        this.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        this.transform.GetChild(0).gameObject.SetActive(false);
        this.GetComponent<SpriteRenderer>().sprite = null;
        this.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        this.transform.GetChild(1).gameObject.SetActive(false);
        Destroy(this.gameObject);
    }

    //狼毒花药炸裂
    public void langduhuayao_bomb_after() {
        // Sets the animator's bomb_after flag.
        this.GetComponent<Animator>().SetBool("bomb_after", true);
    }

    //吕药王炸裂
    private IEnumerator lvyaowa_launcher_break(GameObject attacker) {
        // After 0.48 s fires six wood fragments at 30 + 60·i degrees, i.e. 30, 90, 150, 210, 270
        // and 330.
        yield return new WaitForSeconds(0.48f);
        for (int i = 0; i < 6; i++)
        {
            // Fragment prefabs come from the enemy prefab the player holds, so the burst fires
            // even when no enemy is left.
            GameObject extra_attack_object = Instantiate(GameObject.Find("player").GetComponent<player_s>().enemy_perfab.GetComponent<enemy>().ordinary_launcher_yellow[0], this.transform.position, Quaternion.identity);
            launcher extra_attack_object_script = extra_attack_object.GetComponent<launcher>();
            extra_attack_object.GetComponent<SpriteRenderer>().material = this.gameObject.GetComponent<SpriteRenderer>().material;
            extra_attack_object.transform.eulerAngles = new Vector3(0f, 0f, 30f + i * 60f);
            extra_attack_object_script.this_launcher.direction = gameobjects.my_create_function.vector_rotate(new Vector2(1f, 0f), 30f + i * 60);
            extra_attack_object_script.this_launcher.attacker = attacker;
            extra_attack_object_script.this_launcher.attack = 8f;
            extra_attack_object_script.this_launcher.speed = 20f;
            extra_attack_object_script.this_launcher.id = 19;
            extra_attack_object_script.this_launcher.duringtime = 0.5f;
            extra_attack_object_script.this_launcher.launcherform = gameobjects.launcher_form.enemy;
            extra_attack_object_script.this_launcher.launcher_way = gameobjects.launcher_ways.ordinary;
            extra_attack_object_script.this_launcher.is_derivative = true;
            extra_attack_object_script.this_launcher.this_extra_attack = null;
            extra_attack_object_script.this_launcher.element = gameobjects.elements.wood;
        }
    }

    /// <summary>
    /// Ten waves, 0.48 s apart, of six fragments each; a wave fans from straight up in 15 degree
    /// steps to 75 degrees, with the angle sign flipped when this projectile is left of x = 0. The
    /// waves stop early if the object is destroyed, since its coroutines end with it.
    /// </summary>
    private IEnumerator wannianshuyao_launcher_break(GameObject attacker) {
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.48f);
            for (int j = 0; j < 6; j++)
            {
                GameObject extra_attack_object = Instantiate(GameObject.Find("player").GetComponent<player_s>().enemy_perfab.GetComponent<enemy>().ordinary_launcher_yellow[0], this.transform.position, Quaternion.identity);
                launcher extra_attack_object_script = extra_attack_object.GetComponent<launcher>();
                extra_attack_object.GetComponent<SpriteRenderer>().material = this.gameObject.GetComponent<SpriteRenderer>().material;
                if (this.transform.position.x < 0f) {
                    extra_attack_object_script.this_launcher.direction = gameobjects.my_create_function.vector_rotate(new Vector2(0f, 1f), j * -15);
                } else {
                    extra_attack_object_script.this_launcher.direction = gameobjects.my_create_function.vector_rotate(new Vector2(0f, 1f), j * 15);
                }
                extra_attack_object_script.this_launcher.attacker = attacker;
                extra_attack_object_script.this_launcher.attack = 5f;
                extra_attack_object_script.this_launcher.speed = 10f;
                extra_attack_object_script.this_launcher.id = 41;
                extra_attack_object_script.this_launcher.duringtime = 3.5f;
                extra_attack_object_script.this_launcher.launcherform = gameobjects.launcher_form.enemy;
                extra_attack_object_script.this_launcher.launcher_way = gameobjects.launcher_ways.ordinary;
                extra_attack_object_script.this_launcher.is_derivative = true;
                extra_attack_object_script.this_launcher.this_extra_attack = null;
                extra_attack_object_script.this_launcher.element = gameobjects.elements.wood;
            }
        }
    }

    //砂砒炸裂
    private IEnumerator shapipa_launcher_break(GameObject attacker) {
        // After 4.9 s fires three physical fragments headed at the current rotation z, z + 60 and
        // z - 60; for a non-derivative id 36 that rotation is kept facing the player by
        // follow_target.
        yield return new WaitForSeconds(4.9f);
        for (int i = 0; i < 3; i++) {
            GameObject extra_attack_object = Instantiate(GameObject.Find("player").GetComponent<player_s>().enemy_perfab.GetComponent<enemy>().ordinary_launcher_yellow[1], this.transform.position, Quaternion.identity);
            launcher extra_attack_object_script = extra_attack_object.GetComponent<launcher>();
            extra_attack_object.GetComponent<SpriteRenderer>().material = this.gameObject.GetComponent<SpriteRenderer>().material;
            if (i == 0) {
                extra_attack_object.transform.eulerAngles = new Vector3(0f, 0f, this.transform.eulerAngles.z);
                extra_attack_object_script.this_launcher.direction = gameobjects.my_create_function.vector_rotate(new Vector2(1f, 0f), this.transform.eulerAngles.z);
            } else if (i == 1) {
                extra_attack_object.transform.eulerAngles = new Vector3(0f, 0f, this.transform.eulerAngles.z + 60f);
                extra_attack_object_script.this_launcher.direction = gameobjects.my_create_function.vector_rotate(new Vector2(1f, 0f), this.transform.eulerAngles.z + 60f);
            } else if (i == 2) {
                extra_attack_object.transform.eulerAngles = new Vector3(0f, 0f, 30f + this.transform.eulerAngles.z - 60f);
                extra_attack_object_script.this_launcher.direction = gameobjects.my_create_function.vector_rotate(new Vector2(1f, 0f), this.transform.eulerAngles.z - 60f);
            }
            extra_attack_object_script.this_launcher.attacker = attacker;
            extra_attack_object_script.this_launcher.attack = 8f;
            extra_attack_object_script.this_launcher.speed = 20f;
            extra_attack_object_script.this_launcher.id = 36;
            extra_attack_object_script.this_launcher.duringtime = 0.5f;
            extra_attack_object_script.this_launcher.launcherform = gameobjects.launcher_form.enemy;
            extra_attack_object_script.this_launcher.launcher_way = gameobjects.launcher_ways.ordinary;
            extra_attack_object_script.this_launcher.is_derivative = true;
            extra_attack_object_script.this_launcher.this_extra_attack = null;
            extra_attack_object_script.this_launcher.element = gameobjects.elements.physical;
        }
    }

    //蜘蛛守陵炸裂
    private IEnumerator zhizhushouling_launcher_break(GameObject attacker) {
        yield return new WaitForSeconds(2.5f);
        // A random base angle in [0, 90) plus four 90 degree steps gives a cross of fragments,
        // e.g. base 20 gives 20, 110, 200 and 290.
        float this_rotate_z = UnityEngine.Random.Range(0f, 90f);
        for (int i = 0; i < 4; i++)
        {
            GameObject extra_attack_object = Instantiate(GameObject.Find("player").GetComponent<player_s>().enemy_perfab.GetComponent<enemy>().ordinary_launcher_red[1], this.transform.position, Quaternion.identity);
            launcher extra_attack_object_script = extra_attack_object.GetComponent<launcher>();
            extra_attack_object.GetComponent<SpriteRenderer>().material = this.gameObject.GetComponent<SpriteRenderer>().material;
            extra_attack_object.transform.eulerAngles = new Vector3(0f, 0f, this_rotate_z);
            extra_attack_object_script.this_launcher.direction = gameobjects.my_create_function.vector_rotate(new Vector2(1f, 0f), this_rotate_z);
            extra_attack_object_script.this_launcher.attacker = attacker;
            extra_attack_object_script.this_launcher.attack = 15f;
            extra_attack_object_script.this_launcher.speed = 20f;
            extra_attack_object_script.this_launcher.id = 9;
            extra_attack_object_script.this_launcher.duringtime = 2f;
            extra_attack_object_script.this_launcher.launcherform = gameobjects.launcher_form.enemy;
            extra_attack_object_script.this_launcher.launcher_way = gameobjects.launcher_ways.ordinary;
            extra_attack_object_script.this_launcher.is_derivative = true;
            extra_attack_object_script.this_launcher.this_extra_attack = null;
            extra_attack_object_script.this_launcher.element = gameobjects.elements.physical;

            this_rotate_z += 90;
        }
    }

    //子弹缓机
    private IEnumerator launcher_stop(float time) {
        yield return new WaitForSeconds(time);
        // A zero direction makes the default velocity branch produce zero velocity, so this stops
        // straight-line flight.
        this_launcher.direction = new Vector2(0f, 0f);
    }

    //跟随目标（通常为player）
    private void follow_target()
    {
        // Vector2.Angle is unsigned (0 to 180), so the angle is negated when the player is below,
        // e.g. a player down-left at 45 degrees gives -135.
        Vector2 target_pos = GameObject.Find("player").transform.position;
        float f_angle = Vector2.Angle(new Vector2(target_pos.x - this.transform.position.x, target_pos.y - this.transform.position.y), Vector2.right);
        if (target_pos.y < this.transform.position.y) {
            f_angle = -f_angle;
        }
        this.transform.eulerAngles = new Vector3(0f, 0f, f_angle);
        // Unity reads the z angle back in 0 to 360, so -135 becomes 225; the direction is the same
        // either way.
        this_launcher.direction = gameobjects.my_create_function.vector_rotate(new Vector2(1f, 0f), this.transform.eulerAngles.z);
    }

    //飞镖乱射加伤
    private void feileizhen_launcher()
    {
        // Multiplies attack by 1.15 on every physics step, e.g. 10 becomes 11.5, then 13.225, then
        // about 15.2.
        if (this_launcher.launcherform == gameobjects.launcher_form.player && this_launcher.id == 8) { //飞镖乱射
            this_launcher.attack *= 1.15f;
        }
    }
}
