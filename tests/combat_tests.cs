// Combat: weapons, enemies, damage, buffs, summons, in a small room built here through
// combat_prefabs: the hero "player" (player_s, skill, the arm parts of combat_prefabs.attach and
// the item parts, its Canvas), a camera and enemies of combat_prefabs.enemy.
using System.Linq;
using gameobjects;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static scene_builder;

/// <summary>
/// Builds a small combat room through combat_prefabs and drives it with mouse, stick and call
/// commands, then checks damage, kills, drops, buffs, shields, summons and weapon skills. room()
/// must run before anything else in a test, since it loads the title scene, writes the hero,
/// weapon, pet and mode into data_transf before Engine.Build builds the player from them, and only
/// then caches p and a. aim() turns a world point into the screen pixel that the run command
/// expects. The numbers in the asserts follow from one frame being 0.02 s, the rate the title
/// scene's FPS text reports, so 50 frames make one second.
/// </summary>
public class combat_tests : game_fixture
{
    player_s p;
    arm a;
    /// <summary>
    /// Read by room(); a test that wants a follower pet sets it before calling room().
    /// </summary>
    int pet;

    // 主角在原点，敌人在右边一排
    GameObject[] room(int hero, arm_types weapon, params int[] ids)
    {
        // The title scene supplies data_transf, and its fields have to be set before the build
        // below reads them.
        load(0);
        datatransf_script d = find<datatransf_script>("data_transf");
        d.follower_pet_id = pet;
        d.id = hero;
        d.first_arm = weapon;
        d.game_mode = game_modes.first_player;
        GameObject[] enemies = new GameObject[ids.Length];
        Engine.Build(() =>
        {
            player_object.build();
            // Three summon points at x = -4 and y = 0, 2, 4, on the hero's left, while enemies
            // line up on the right at x = 4, 6, 8 and so on.
            for (int i = 0; i < 3; i++) make("召唤点" + i, null, true, "enemy_summon_point").transform.position = new Vector3(-4, 2 * i, 0);
            for (int i = 0; i < ids.Length; i++) enemies[i] = combat_prefabs.enemy(ids[i], new Vector3(4 + 2 * i, 0, 0));
        });
        // Two frames let Start run on the new objects before the player and arm are looked up.
        Engine.Frames(2);
        p = find<player_s>("player");
        a = find<arm>("arm");
        return enemies;
    }

    /// <summary>
    /// Shortcut to an enemy object's enemyclass, where hp, buffs and shields are kept.
    /// </summary>
    static enemyclass of(GameObject e) { return e.GetComponent<enemy>().this_enemy; }

    // 鼠标在世界坐标(x, y)上
    static string aim(string updown, float x, float y)
    {
        // The view is 10 world units high over 1080 pixels, centred on (960, 540); for example,
        // world x = 4 gives pixel 960 + 4 × 108 = 1392.
        float unit = 10f / 1080;
        return run("mouse " + updown + " " + (960 + x / unit) + " " + (540 + y / unit));
    }

    [Fact]
    public void bow_shoots_two_enemies_dead()
    {
        GameObject[] e = room(1, arm_types.bow, 1, 1);
        for (int i = 0; i < 2; i++)
        {
            // A destroyed enemy turns false, which ends the loop early; 20 shots is only a cap.
            for (int n = 0; n < 20 && e[i]; n++)
            {
                // Each shot holds the mouse for 60 frames and then releases it, so the bow charges
                // before it fires.
                aim("down", e[i].transform.position.x, 0);
                run("frames 60");
                aim("up", e[i].transform.position.x, 0);
                run("frames 6");
                // 伤害数字跟着敌人
                Assert.Contains(Engine.Objects(), g => g.GetComponent<pain_num>() != null && g.GetComponent<pain_num>().target_transform == e[i].transform.GetChild(0) && g.GetComponent<Text>().text.StartsWith("-"));
                run("frames 30");
            }
            // Fails if 20 shots were not enough to kill the enemy.
            Assert.False(e[i]);
        }
        Assert.Equal(2, p.kill_ordinary_num);
        // Each dead enemy drops one coin.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("money").Length);
        Assert.Empty(Engine.Errors);
    }

    // 武器按住鼠标一直打，打死两个敌人
    [Theory]
    [InlineData(arm_types.shenji_crossbow, 3)]
    [InlineData(arm_types.magic_plant, 2)]
    [InlineData(arm_types.magic_stone, 5)]
    [InlineData(arm_types.boomerang_blade, 7)]
    public void weapon_kills_two_enemies(arm_types weapon, int hero)
    {
        GameObject[] e = room(hero, weapon, 1, 1);
        for (int i = 0; i < 2; i++)
        {
            aim("down", e[i].transform.position.x, 0);
            // The mouse stays down, and the loop gives the weapon up to 400 frames to kill,
            // checking every 10.
            for (int n = 0; n < 40 && e[i]; n++) run("frames 10");
            // The message adds the weapon, the enemy index and the hp left, so a failure shows
            // which case stopped short.
            Assert.False(e[i], weapon + " " + i + " hp " + (e[i] ? of(e[i]).hp : 0));
        }
        Assert.Equal(2, p.kill_ordinary_num);
        Assert.Empty(Engine.Errors);
    }

    // 花枝的偶数发：arm_left5的两发朝鼠标；四发在瞄准线两边各隔0.64（±0.32、±0.96）
    [Fact]
    public void magic_plant_even_volley_aims_at_the_mouse_and_keeps_its_spacing()
    {
        room(2, arm_types.magic_plant);
        Vector3 from = a.launcher_create_point.transform.position;
        // Aiming at the launch point's own height makes the aiming line horizontal, so the spread
        // below shows up as pure y offsets.
        aim("up", 4, from.y);
        arm_object.magic_plant_attack(a.this_armobject, a.launcher_create_point, a.this_zengyi, p.right_handle, a.crit, 0, 4);
        // The offsets are sorted so they can be compared with the expected list in order.
        float[] y = Engine.Objects().Where(g => g.name == "花枝飞弹(Clone)").Select(g => g.transform.position.y - from.y).OrderBy(v => v).ToArray();
        Assert.Equal(new[] { -0.96f, -0.32f, 0.32f, 0.96f }, y.Select(v => (float)System.Math.Round(v, 3)));
        // The first volley is removed so that the Find below only sees the arm_left5 bolt.
        foreach (GameObject g in Engine.Objects().Where(g => g.name == "花枝飞弹(Clone)").ToArray()) Object.DestroyImmediate(g);
        find<skill>("player").arm_left5 = true;
        // Aims straight up from the arm, which is why the bolt's direction.y has to come out close
        // to 1.
        aim("down", a.transform.position.x, 4);
        run("frames 30");
        Assert.True(GameObject.Find("花枝飞弹(Clone)").GetComponent<launcher>().this_launcher.direction.y > 0.99f);
    }

    // 旋刃穿过两个远处的敌人（through_num 1）：杀戮之力的加成每一击只乘一次
    [Fact]
    public void a_blade_through_two_enemies_deals_each_the_same_bonus_hit()
    {
        GameObject[] e = room(7, arm_types.boomerang_blade, 1, 1);
        // Both enemies are moved out to x = 8 and 10 so that one blade thrown at x = 6 passes
        // through both.
        e[0].transform.position = new Vector3(8, 0, 0);
        e[1].transform.position = new Vector3(10, 0, 0);
        float hp = of(e[0]).hp;
        a.this_zengyi.through_num = 1;
        find<skill>("player").arm_right5 = true;
        p.kill_power = 10;
        aim("down", 6, 0);
        run("frames 30");
        aim("up", 6, 0);
        run("frames 30");
        // Each enemy must lose exactly 8 × 1.08; the same loss on the second enemy shows the
        // kill-power bonus was applied once and not stacked again on the through-hit.
        Assert.Equal(hp - 8 * 1.08f, of(e[0]).hp, 3);
        Assert.Equal(hp - 8 * 1.08f, of(e[1]).hp, 3);
    }

    // 旋刃的arm_right4：攻速加成1时每一步都发三发，不出错
    [Fact]
    public void the_arm_right4_burst_at_attack_speed_1_fires_every_step()
    {
        room(7, arm_types.boomerang_blade);
        find<skill>("player").arm_right4 = true;
        // At attack speed 1 the burst comes every step, so five frames must leave at least nine
        // blades (three per step) without logging errors.
        a.this_zengyi.attackspeed = 1;
        aim("down", 6, 0);
        run("frames 5");
        Assert.Empty(Engine.Errors);
        Assert.True(Engine.Objects().Count(g => g.name == "旋刃飞弹(Clone)") >= 9);
    }

    // 每种敌人的攻击打到玩家
    [Theory]
    [InlineData(17)]  // 树精：瞄准的一发
    [InlineData(14)]  // 花妖：四向环形
    [InlineData(6)]   // 变异的火狐狸：扇形三发
    [InlineData(19)]  // 绿妖蛙：左右吐出会炸裂的花药
    [InlineData(34)]  // 招魂灵花：追着玩家的魂
    [InlineData(11)]  // 低级狼妖：近战
    [InlineData(9)]   // 蜘蛛首领：近战和技能环形
    [InlineData(13)]  // 狼毒花妖
    [InlineData(5)]   // 祸斗
    [InlineData(41)]  // 万年树妖
    [InlineData(4)]   // 野猪王
    [InlineData(12)]  // 白狼王
    [InlineData(2)]   // 火狐狸王
    [InlineData(10)]
    [InlineData(20)]
    [InlineData(8)]
    [InlineData(3)]
    public void enemy_attack_hurts_the_player(int id)
    {
        // 在武器的另一边：招魂灵花的魂碰到武器（arm_ob）就被打掉
        room(1, arm_types.bow, id)[0].transform.position = new Vector3(-4, 0, 0);
        // 800 frames is 16 seconds, which gives even the slow attackers time to land a hit.
        float hp = p.this_player.hp;
        run("frames 800");
        Assert.True(p.this_player.hp < hp, "id " + id + " hp " + p.this_player.hp);
    }

    // 没有敌人时瞄准、攻击、放技能都不出错
    [Theory]
    [InlineData(arm_types.fast_sword, 7)]
    [InlineData(arm_types.bow, 1)]
    [InlineData(arm_types.magic_plant, 2)]
    [InlineData(arm_types.shenji_crossbow, 3)]
    [InlineData(arm_types.axe, 1)]
    [InlineData(arm_types.boomerang_blade, 7)]
    [InlineData(arm_types.magic_stone, 5)]
    public void aiming_with_no_enemy_breaks_nothing(arm_types weapon, int hero)
    {
        room(hero, weapon);
        // The target at (-3, 2) is empty space, and the skill is also triggered, so any weapon
        // path that needs a target is run with none.
        aim("down", -3, 2);
        run("frames 50");
        run("call player skill click_skill");
        aim("up", -3, 2);
        run("frames 300");
        // Passes if the weapon is still the one chosen and Engine.Errors stays empty along the
        // way.
        Assert.Equal(weapon, a.this_armobject.arm_type);
    }

    // 战斧：够不着的敌人只被每7下放出的战斧技能（arm_left5）伤到
    [Fact]
    public void axe_every_seventh_swing_throws_the_skill_axe()
    {
        GameObject[] e = room(1, arm_types.axe, 1);
        find<skill>("player").arm_left5 = true;
        aim("down", 4, 0);
        // Enemy 1 at x = 4 is out of the axe's swing, so only the skill axe thrown every seventh
        // swing can kill it within 400 frames.
        run("frames 400");
        Assert.False(e[0]);
        Assert.Equal(1, p.kill_ordinary_num);
    }

    // 战斧技能（skill_left4）杀死敌人后，下一把战斧飞向离它最近的另一个敌人
    [Fact]
    public void the_chained_skill_axe_flies_at_the_nearest_other_enemy()
    {
        GameObject[] e = room(4, arm_types.axe, 1, 1, 1);
        // e[1] is 10 units from e[0] and e[2] is 2 units straight above it, so the nearest other
        // enemy is e[2].
        e[1].transform.position = new Vector3(-6, 0, 0);
        e[2].transform.position = new Vector3(4, 2, 0);
        // At 1 hp, e[0] dies from the first skill axe and sets off the chain.
        of(e[0]).hp = 1;
        find<skill>("player").skill_left4 = true;
        aim("up", 4, 0);
        run("call player skill click_skill");
        run("frames 11");
        Assert.False(e[0]);
        // The next axe points at 90 degrees, straight up from where e[0] died toward e[2] at (4,
        // 2).
        Assert.Equal(90, Engine.Objects().Last(g => g.name == "战斧技能(Clone)").transform.eulerAngles.z, 3);
        run("frames 10");
        Assert.False(e[2]);
    }

    // 武刃：按住鼠标，每一下挥完（动画事件）接下一击，1、2、3、4后回到0再来；每一下砍中够得着的敌人
    [Fact]
    public void fast_sword_held_runs_its_combo_and_hits()
    {
        GameObject[] e = room(7, arm_types.fast_sword, 41);
        e[0].transform.position = new Vector3(1.5f, 0, 0);
        aim("down", 1.5f, 0);
        string combos = "";
        int hits = 0;
        float hp = of(e[0]).hp;
        for (int n = 0; n < 200; n++)
        {
            run("frames 1");
            // A digit is added only when the combo value changes, so the string lists each swing
            // step in order.
            if (!combos.EndsWith(a.combo.ToString())) combos += a.combo;
            if (of(e[0]).hp < hp) { hits++; hp = of(e[0]).hp; }
        }
        // Over 200 frames the combo goes 1, 2, 3, 0 three times and then reaches 1 again, which
        // makes 13 steps.
        Assert.Equal("1230123012301", combos);
        // Each step must take hp from the enemy exactly once, so the hit count equals the string's
        // length.
        Assert.Equal(combos.Length, hits);
    }

    // 战斧：按住鼠标每挥一下（动画事件）砍中够得着的敌人一次
    [Fact]
    public void axe_swings_hit_the_enemy_in_reach()
    {
        GameObject[] e = room(4, arm_types.axe, 41);
        e[0].transform.position = new Vector3(1.5f, 0, 0);
        aim("down", 1.5f, 0);
        run("frames 100");
        // Enemy 41 starts with 800 hp; two swings of 15 land within the 100 frames.
        Assert.Equal(800 - 2 * 15, of(e[0]).hp);
    }

    // 绿妖蛙：跳的动画事件让它走一段，跳完停下
    [Fact]
    public void lvyaowa_moves_in_a_hop()
    {
        Transform frog = room(1, arm_types.bow, 19)[0].transform;
        Vector3 from = frog.position;
        // Within 40 frames a hop has moved the frog, and during the next 20 frames it stands
        // still.
        run("frames 40");
        Assert.NotEqual(from, frog.position);
        from = frog.position;
        run("frames 20");
        Assert.Equal(from, frog.position);
    }

    // 蜘蛛首领：玩家在它近战够不着的地方，它走过去
    [Fact]
    public void zhizhushouling_walks_to_a_player_out_of_its_reach()
    {
        Transform boss = room(1, arm_types.bow, 9)[0].transform;
        // x = 12 is beyond its melee reach; after 20 frames it must have moved at least one unit
        // toward the hero at the origin.
        boss.position = new Vector3(12, 0, 0);
        run("frames 20");
        Assert.True(boss.position.x < 11, "x " + boss.position.x);
    }

    // 弓的蓄力：右摇杆推着蓄力，松开射出，按蓄力时间分档（攻速0.5秒内不蓄力）
    [Theory]
    [InlineData(26, 2.5f)]     // 0.25秒以下：0.25倍
    [InlineData(40, 5)]        // 0.25~0.5秒：0.5倍
    [InlineData(52, 10)]       // 0.5~0.75秒：1倍
    [InlineData(65, 15)]       // 0.75~1秒：1+0.5倍
    [InlineData(77, 20)]       // 1~1.25秒：1+2*0.5倍
    [InlineData(96, 25)]       // 1.25秒以上：1+3*0.5倍
    public void bow_charge_tiers(int frames, float attack)
    {
        // The Android platform switches aiming to the on-screen sticks, which the stick command
        // drives.
        Application.platform = RuntimePlatform.Android;
        room(1, arm_types.bow);
        run("stick right 1 0");
        // The first 25 frames (0.5 s) do not count toward the charge; for example, 65 frames is
        // 1.3 s, leaving 0.8 s of charge, which falls in the 1.5× tier: 10 × 1.5 = 15.
        run("frames " + frames);
        run("stick right 0 0");
        run("frames 1");
        launcher arrow = GameObject.Find("弓飞弹(Clone)").GetComponent<launcher>();
        Assert.Equal(attack, arrow.this_launcher.attack, 3);
        // The right stick was pushed to (1, 0), so the arrow must fly to the right.
        Assert.True(arrow.this_launcher.direction.x > 0.99f);
    }

    // 灵石：一发用一点灵力，打空了松手先停3秒才开始回复
    [Fact]
    public void magic_stone_ammo_runs_out_and_recovers_after_a_pause()
    {
        room(5, arm_types.magic_stone);
        // The magic stone starts with 20 shots.
        Assert.Equal(20, a.now_launcher_count);
        aim("down", 3, 0);
        run("frames 150");
        Assert.True(a.now_launcher_count <= 0);
        Assert.False(a.magic_stone_launcher_recovery);
        float left = a.now_launcher_count;
        run("frames 10");
        // While the mouse is still held, the count stays where it is.
        Assert.Equal(left, a.now_launcher_count);
        aim("up", 3, 0);
        run("frames 100");
        // After release, 100 frames (2 s) is still inside the 3-second pause, and the text shows 0
        // even though the count is below zero.
        Assert.True(a.now_launcher_count < 0);
        Assert.Equal("0", a.magic_stone_launcher_text.text);
        run("frames 100");
        // After 200 frames (4 s) recovery has begun.
        Assert.True(a.now_launcher_count > 0);
    }

    // 带毒的箭：每层毒每秒掉1点血，5秒后毒结束，图标和标志随之去掉
    [Fact]
    public void a_poisoned_enemy_loses_hp_over_time_until_the_poison_ends()
    {
        GameObject[] e = room(1, arm_types.bow, 17);
        e[0].transform.position = new Vector3(3, 0, 0);
        // Two poison stacks per hit, so one arrow leaves two poison buffs on the enemy.
        a.this_zengyi.poison = 2;
        aim("down", 3, 0);
        run("frames 40");
        aim("up", 3, 0);
        run("frames 5");
        enemyclass en = of(e[0]);
        Assert.Equal(2, en.buff_list.Count(b => b.type == buff_type.poison));
        float hp = en.hp;
        run("frames 100");
        // Two stacks × 1 hp × 2 seconds (100 frames) = 4 hp.
        Assert.Equal(hp - 4, en.hp, 3);
        // 状态图标：敌人身上一个毒的图标，被树精的木属性飞弹打中的玩家Canvas下也有一个
        Assert.Equal(buff_type.poison, e[0].GetComponentInChildren<this_enemybuff>().bufftype);
        // The wait lets the enemy's 5-second poison run out, and in the meantime the enemy's wood
        // shots poison the hero.
        run("frames 200");
        Assert.Equal(buff_type.poison, p.transform.Find("Canvas").GetComponentInChildren<this_buff>().bufftype);
        // buffs_bool index 1 is the flag checked alongside poison, on the hero here and on the
        // enemy below.
        Assert.True(p.buffs_bool[1]);
        Assert.False(buff.exist_buff(en.buff_list, buff_type.poison));
        Assert.False(e[0].GetComponentInChildren<this_enemybuff>() || e[0].GetComponent<enemy>().buffs_bool[1]);
        hp = en.hp;
        run("frames 100");
        // Once the poison is gone the enemy loses no more hp.
        Assert.Equal(hp, en.hp);
    }

    // 人物技能：神机的飞剑0.5秒后分成8把；冷却中再按没用
    [Fact]
    public void shenji_skill_sword_splits_and_hits()
    {
        GameObject[] e = room(3, arm_types.shenji_crossbow, 17);
        skill s = find<skill>("player");
        aim("up", -4, 0);
        run("release player/Canvas/技能");
        run("frames 1");
        Assert.Single(Engine.Objects(), g => g.name == "飞剑(Clone)");
        // A second press while the skill is cooling down adds no second sword.
        run("release player/Canvas/技能");
        Assert.Single(Engine.Objects(), g => g.name == "飞剑(Clone)");
        run("frames 30");
        // After 30 more frames the single sword has split into eight.
        Assert.Equal(8, Engine.Objects().Count(g => g.name == "飞剑(Clone)"));
        run("frames 50");
        // Enemy 17 starts at 25 hp, so any hit from the swords brings it below that.
        Assert.True(of(e[0]).hp < 25);
        Assert.True(s.skill_cd_time < s.this_skill.cd);
    }

    // 召唤物：葵的技能召唤祸斗，它向最近的敌人扇形发火球
    [Fact]
    public void kui_skill_summons_a_huodou_that_fights()
    {
        GameObject[] e = room(7, arm_types.fast_sword, 17);
        // summon_num is static and carries over between tests, so only the change from this value
        // is checked.
        int summons = huodou_summon.summon_num;
        run("call player skill click_skill");
        run("frames 2");
        summon su = find<summon>("summon(Clone)");
        Assert.IsType<huodou_summon>(su.this_summon);
        Assert.Equal(1, huodou_summon.summon_num - summons);
        run("frames 400");
        // The enemy may already be dead, and otherwise it has to be hurt.
        Assert.True(!e[0] || of(e[0]).hp < 25);
        run("frames 500");
        // By frame 902 the summon's lifetime is over; it is removed and the counter drops back.
        Assert.Null(GameObject.Find("summon(Clone)"));
        Assert.Equal(0, huodou_summon.summon_num - summons);
    }

    // 祸斗血量过低死去：场上数量只减一次，葵的player_left3只回一次5血
    [Fact]
    public void a_summon_dying_of_low_hp_counts_down_and_heals_once()
    {
        room(7, arm_types.fast_sword);
        find<skill>("player").player_left3 = true;
        int summons = huodou_summon.summon_num;
        run("call player skill click_skill");
        run("frames 2");
        p.this_player.hp = 50;
        // Setting hp to 0 kills the summon on its next update; the asserts check that the counter
        // drops and the heal happens only once.
        find<summon>("summon(Clone)").this_summon.hp = 0;
        run("frames 2");
        Assert.Null(GameObject.Find("summon(Clone)"));
        Assert.Equal(summons, huodou_summon.summon_num);
        // The hero was set to 50, and player_left3 adds 5 a single time: 55.
        Assert.Equal(55, p.this_player.hp);
    }

    // 召唤时间的固定加成（+4秒）：祸斗到最后1.33秒才停下放死亡动画
    [Fact]
    public void a_flat_lifetime_bonus_delays_the_summons_death_animation()
    {
        room(7, arm_types.fast_sword);
        p.player_summonzengyi.lifetime_value = 4;
        run("call player skill click_skill");
        // At frame 800 (16 s) the summon still moves; by frame 900 (18 s) it has stopped for its
        // death animation.
        run("frames 800");
        summon su = find<summon>("summon(Clone)");
        Assert.True(((huodou_summon)su.this_summon).can_move);
        run("frames 100");
        Assert.False(((huodou_summon)su.this_summon).can_move);
    }

    /// <summary>
    /// Builds a bare projectile from enemy17 with crit 2, so a pain call can be tested without
    /// firing anything.
    /// </summary>
    static launcherclass shot(launcher_form form, float attack, elements element = elements.physical)
    {
        // Enemy 17 starts at 25 hp, which the hp asserts below count down from.
        return new launcherclass { attacker = GameObject.Find("enemy17"), attack = attack, element = element, launcherform = form, crit = 2 };
    }

    // 玩家打敌人：暴击翻倍、护盾按元素乘、无敌不掉血；伤害后敌人掉血
    [Fact]
    public void pain_on_an_enemy_crits_then_meets_its_shields_and_invincibility()
    {
        Collider2D body = room(1, arm_types.bow, 17)[0].GetComponentInChildren<BoxCollider2D>();
        enemyclass en = of(body.transform.parent.gameObject);
        launcherclass l = shot(launcher_form.player, 4);
        // With crit_probability 1 the crit always happens: 4 × 2 = 8, and hp goes from 25 to 17.
        l.crit_probability = 1;
        Assert.Equal(8, l.pain(body));
        Assert.Equal(17, en.hp);
        en.shield_list.Add(new shield(0.5f, elements.fire));
        // A fire shield of 0.5 leaves physical damage as it is (8) and halves fire damage (4).
        Assert.Equal(8, shot(launcher_form.player, 8).pain(body));
        Assert.Equal(4, shot(launcher_form.player, 8, elements.fire).pain(body));
        en.invincible = true;
        Assert.Equal(0, shot(launcher_form.player, 8).pain(body));
        // 17 − 8 − 4 = 5; the invincible hit leaves hp unchanged.
        Assert.Equal(5, en.hp);
        // 别的标签、别人的飞弹：-500，不算伤害
        Assert.Equal(-500, shot(launcher_form.enemy, 8).pain(body));
    }

    // 敌人打玩家：神机（3、5号）的刚气先吸收物理伤害，吸收不完的才掉血；别的元素不吸收
    [Theory]
    [InlineData(3)]
    [InlineData(5)]
    public void gang_air_absorbs_physical_hits_on_shenji(int hero)
    {
        room(hero, arm_types.shenji_crossbow, 17);
        Collider2D body = GameObject.FindGameObjectWithTag("Player").GetComponent<Collider2D>();
        // Heroes 3 and 5 start with 20 gang_air and 100 hp.
        Assert.Equal(20, p.this_player.gang_air);
        Assert.Equal(-500, shot(launcher_form.enemy, 8).pain(body));
        // 8 physical is absorbed in full: gang_air goes to 12, and pain returns -500 as nothing
        // reached hp.
        Assert.Equal(12, p.this_player.gang_air);
        Assert.Equal(100, p.this_player.hp);
        // 15 against 12 gang_air leaves 3 for hp: 100 − 3 = 97.
        Assert.Equal(3, shot(launcher_form.enemy, 15).pain(body));
        Assert.Equal(0, p.this_player.gang_air);
        Assert.Equal(97, p.this_player.hp);
        // 敌人的额外物理伤害也一样先被刚气吸收
        p.this_player.gang_air = 20;
        launcherclass.extra_pain(body.gameObject, new extra_attack { physical_attack = 5 }, launcher_form.enemy);
        // The extra 5 physical comes out of gang_air (20 → 15) and hp stays 97.
        Assert.Equal((15f, 97f), (p.this_player.gang_air, p.this_player.hp));
        p.this_player.gang_air = 20;
        // Fire damage skips gang_air and goes straight to hp: 97 − 6 = 91.
        Assert.Equal(6, shot(launcher_form.enemy, 6, elements.fire).pain(body));
        Assert.Equal(20, p.this_player.gang_air);
        p.this_player.invincible = true;
        Assert.Equal(0, shot(launcher_form.enemy, 6, elements.fire).pain(body));
        Assert.Equal(91, p.this_player.hp);
    }

    // 额外伤害：每种元素各算护盾，各占一个数字位置；敌人的额外伤害同样打玩家
    [Fact]
    public void extra_pain_applies_each_element_through_its_shield()
    {
        GameObject[] e = room(1, arm_types.bow, 17);
        GameObject body = e[0].transform.GetChild(0).gameObject;
        of(e[0]).shield_list.Add(new shield(0.5f, elements.ice));
        // Fire 3 goes through in full and ice 4 is halved by the shield to 2, giving 25 − 3 − 2 =
        // 20.
        launcherclass.extra_pain(body, new extra_attack { fire_attack = 3, ice_attack = 4, real_attack = 9 }, launcher_form.player);
        Assert.Equal(25 - 3 - 2, of(e[0]).hp);
        launcherclass.extra_pain(GameObject.FindGameObjectWithTag("Player"), new extra_attack { physical_attack = 5 }, launcher_form.enemy);
        // Hero 1 starts at 150 hp, so 5 extra physical leaves 145.
        Assert.Equal(145, p.this_player.hp);
        // Null extra damage changes nothing.
        launcherclass.extra_pain(body, null, launcher_form.player);
        Assert.Equal(20, of(e[0]).hp);
    }

    // 护盾：改已有的同元素护盾，没有就新加一个1+变化量的；减伤把同元素的都乘上
    [Fact]
    public void shields_change_or_add_and_multiply_by_element()
    {
        room(1, arm_types.bow);
        var list = new System.Collections.Generic.List<shield> { new shield(0.5f, elements.water), new shield(0.8f, elements.water) };
        // Both water shields change: 0.5 → 0.7 and 0.8 → 1.0; fire has none, so a new one of 1 −
        // 0.5 = 0.5 is added.
        shield.change_shield(list, 0.2f, elements.water);
        shield.change_shield(list, -0.5f, elements.fire);
        Assert.Equal(new[] { 0.7f, 1f, 0.5f }, list.Select(x => (float)System.Math.Round(x.shield_num, 3)));
        // Water multiplies 10 by 0.7 and by 1.0 to give 7; fire gives 10 × 0.5 = 5; ice has no
        // shield, so 10.
        Assert.Equal(7, shield.shield_removeattack(list, 10, elements.water, launcher_form.enemy), 3);
        Assert.Equal(5, shield.shield_removeattack(list, 10, elements.fire, launcher_form.player), 3);
        Assert.Equal(10, shield.shield_removeattack(list, 10, elements.ice, launcher_form.player));
    }

    // 状态：每次都加一条可叠加的；束缚2秒，其他5秒；元素状态按元素给（护盾减到0也判定），物理没有
    [Fact]
    public void buffs_stack_and_run_out_and_elements_give_theirs()
    {
        GameObject[] e = room(1, arm_types.bow, 17);
        enemyclass en = of(e[0]);
        GameObject body = e[0].transform.GetChild(0).gameObject;
        foreach (elements el in new[] { elements.fire, elements.ice, elements.water, elements.thunder, elements.wood, elements.physical })
            my_create_function.element_buff_detection(body, 0, el, 1);
        Assert.Equal(new[] { buff_type.burn, buff_type.shackles, buff_type.slow, buff_type.palsy, buff_type.poison }, en.buff_list.Select(b => b.type));
        // A second poison is added as a new entry rather than merged with the first.
        buff.add_buff(en.buff_list, buff_type.poison);
        run("frames 2");
        Assert.True(en.bool_shackles && en.bool_palsy);
        run("frames 100");
        // After 102 frames, about 2 s, the shackles have run out while the 5-second palsy is still
        // on.
        Assert.False(en.bool_shackles);
        Assert.True(en.bool_palsy);
        Assert.Equal(2, en.buff_list.Count(b => b.type == buff_type.poison));
        run("frames 160");
        // After 262 frames, past 5 s, every buff has expired and the list is empty.
        Assert.False(buff.exist_buff(en.buff_list, buff_type.poison));
        Assert.False(en.bool_palsy);
        Assert.Empty(en.buff_list);
    }

    // 敌人死了：按种类记击杀、杀戮之力、灵石回复的击杀数和杀敌回血，掉一枚钱
    [Fact]
    public void a_dead_enemy_counts_by_kind_and_drops_money()
    {
        // Enemy 13 counts as elite and enemy 12 as boss, as the kill-count tuple shows.
        GameObject[] e = room(1, arm_types.bow, 13, 12);
        p.this_player.kill_recovery = 2;
        p.this_player.hp = 100;
        of(e[0]).hp = 0;
        // Hp of 0 and hp below 0 both count as dead.
        of(e[1]).hp = -1;
        run("frames 2");
        Assert.False(e[0] || e[1]);
        Assert.Equal((0, 1, 1), (p.kill_ordinary_num, p.kill_elite_num, p.kill_boss_num));
        Assert.Equal(2, p.kill_power);
        Assert.Equal(2, a.kill_add_launcher_count_recovery_enemy_num);
        // kill_recovery of 2 per kill: 100 + 2 × 2 = 104.
        Assert.Equal(104, p.this_player.hp);
        // Only one money object may exist here, since FindGameObjectWithTag returns just one.
        Assert.Equal(1, GameObject.FindGameObjectWithTag("money").GetComponent<this_item>().money_num);
    }

    // 玩家的状态：麻痹时不能攻击，中毒每秒掉血
    [Fact]
    public void a_palsied_player_cannot_attack_and_poison_hurts_him()
    {
        room(3, arm_types.shenji_crossbow);
        buff.add_buff(p.this_player.buff_list, buff_type.palsy);
        buff.add_buff(p.this_player.buff_list, buff_type.poison);
        aim("down", 3, 0);
        run("frames 100");
        Assert.True(p.this_player.bool_palsy);
        Assert.Null(GameObject.Find("神机弩飞弹(Clone)"));
        // One poison stack for 2 s (100 frames) takes 2 hp: 100 − 2 = 98.
        Assert.Equal(98, p.this_player.hp);
        run("frames 220");
        // By frame 320 (6.4 s) the 5-second palsy has ended, and the held mouse fires again.
        Assert.False(p.this_player.bool_palsy);
        Assert.NotNull(GameObject.Find("神机弩飞弹(Clone)"));
    }

    // 跟随宠物：2号飞在主角上方，跟到主角身后（主角朝右时在左边）
    [Fact]
    public void the_follow_pet_trails_the_hero()
    {
        pet = 2;
        room(1, arm_types.bow);
        GameObject f = GameObject.Find("跟随宠物");
        Assert.Equal("宠物2(Clone)", f.transform.GetChild(0).name);
        // Walking right for 30 frames makes the hero face right; the 100 idle frames that follow
        // let the pet settle.
        run("axis 1 0");
        run("frames 30");
        run("axis 0 0");
        run("frames 100");
        // The pet rests 2 left of and 1 above the hero, within 0.1.
        Assert.True(Vector3.Distance(p.transform.position + new Vector3(-2, 1, 0), f.transform.position) < 0.1f);
        Assert.True(f.transform.GetChild(0).GetComponent<Animator>().GetBool("wait"));
    }

    // 谷神令：焚谷拿旋刃时5秒内每次攻击发出两个旋刃，冷却25秒
    [Fact]
    public void fengu_with_the_boomerang_throws_two_blades_for_five_seconds()
    {
        room(6, arm_types.boomerang_blade);
        run("release player/Canvas/技能");
        Assert.True(a.boomerang_blade_is_skill);
        Assert.Equal(25, find<skill>("player").this_skill.cd);
        aim("down", 4, 0);
        run("frames 30");
        // Counts only blades that are in flight, which must be two during the skill.
        Assert.Equal(2, Engine.Objects().Count(g => g.GetComponent<boomerang_blade_object>()?.boomerang_blade_is_fly == true));
        // At frame 280 (5.6 s) the 5-second skill has ended.
        run("frames 250");
        Assert.False(a.boomerang_blade_is_skill);
    }

    // 强化选择：按钮选这一行第一个可选的层，没有可选的层时什么都不变
    [Fact]
    public void a_choice_button_picks_the_first_open_tier_of_its_row()
    {
        room(1, arm_types.bow);
        skill s = find<skill>("player");
        run("release player/Canvas/强化选择面板/arm_left");
        // With no tier open in the row, the button leaves arm_select empty.
        Assert.True(string.IsNullOrEmpty(s.arm_select));
        s.arm_canselect[1] = s.arm_canselect[3] = true;
        run("release player/Canvas/强化选择面板/arm_right");
        // With indices 1 and 3 open, the arm_right button picks right2.
        Assert.Equal("right2", s.arm_select);
    }

    // 选了第四个宠物小蛇，进地牢时它跟着主角
    [Fact]
    public void the_fourth_pet_chosen_in_character_select_follows()
    {
        load(0);
        // load(1) is the character select; the button calls choose the hero, the weapon, pet 4 and
        // confirm.
        load(1);
        run("call Canvas UI_script button_click1");
        run("call Canvas UI_script armselect1");
        run("call Canvas UI_script select_follower_pet 4");
        run("call Canvas UI_script button_yesselect");
        run("frames 2");
        // Putting player_role at x = 9.5 is what enters the dungeon from the select scene, as it
        // does in the Home test.
        GameObject.Find("player_role").transform.position = new Vector3(9.5f, 0, 0);
        run("frames 10");
        Assert.Equal("宠物4(Clone)", GameObject.Find("跟随宠物").transform.GetChild(0).name);
    }
}
