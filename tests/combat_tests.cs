// Combat (issue 5): weapons, enemies, damage, buffs, summons, in a small room built here through
// combat_prefabs: the hero "player" (player_s, skill, the arm parts of combat_prefabs.attach and
// the item parts), a camera, a Canvas and enemies of combat_prefabs.enemy.
using System.Linq;
using System.Reflection;
using gameobjects;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static scene_builder;

public class combat_tests : game_fixture
{
    player_s p;
    arm a;

    // 主角在原点，敌人在右边一排
    GameObject[] room(int hero, arm_types weapon, params int[] ids)
    {
        load(0);
        datatransf_script d = find<datatransf_script>("data_transf");
        d.id = hero;
        d.first_arm = weapon;
        d.game_mode = game_modes.first_player;
        GameObject[] enemies = new GameObject[ids.Length];
        Engine.Build(() =>
        {
            GameObject player = make("player", null, true, "Player_s");
            add<Rigidbody2D>(player);
            player_s ps = add<player_s>(player);
            add<skill>(player);
            GameObject body = make("hero", player.transform, true, "Player");
            add<player>(body);
            add<SpriteRenderer>(body);
            add<Animator>(body);
            add<BoxCollider2D>(body);
            foreach (string side in new[] { "left_handle", "right_handle" })
            {
                Joystick j = add<VariableJoystick>(make(side, player.transform));
                typeof(Joystick).GetField("background", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(j, make("background", j.transform).transform);
                ps.right_handle = j;
            }
            combat_prefabs.attach(player);
            item_ui.attach(player);
            add<Camera>(make("Main Camera", null, true, "MainCamera"));
            make("Canvas");
            for (int i = 0; i < 3; i++) make("召唤点" + i, null, true, "enemy_summon_point").transform.position = new Vector3(-4, 2 * i, 0);
            for (int i = 0; i < ids.Length; i++) enemies[i] = combat_prefabs.enemy(ids[i], new Vector3(4 + 2 * i, 0, 0));
        });
        Engine.Frames(2);
        p = find<player_s>("player");
        a = find<arm>("arm");
        return enemies;
    }

    static enemyclass of(GameObject e) { return e.GetComponent<enemy>().this_enemy; }

    // 鼠标在世界坐标(x, y)上
    static string aim(string updown, float x, float y)
    {
        float unit = 10f / 1080;
        return run("mouse " + updown + " " + (960 + x / unit) + " " + (540 + y / unit));
    }

    [Fact]
    public void bow_shoots_two_enemies_dead()
    {
        GameObject[] e = room(1, arm_types.bow, 1, 1);
        for (int i = 0; i < 2; i++)
        {
            for (int n = 0; n < 20 && e[i]; n++)
            {
                aim("down", e[i].transform.position.x, 0);
                run("frames 60");
                aim("up", e[i].transform.position.x, 0);
                run("frames 30");
            }
            Assert.False(e[i]);
        }
        Assert.Equal(2, p.kill_ordinary_num);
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
        float hp = of(e[0]).hp;
        for (int i = 0; i < 2; i++)
        {
            aim("down", e[i].transform.position.x, 0);
            for (int n = 0; n < 40 && e[i]; n++) run("frames 10");
            Assert.False(e[i], weapon + " " + i + " hp " + (e[i] ? of(e[i]).hp : 0));
        }
        Assert.Equal(2, p.kill_ordinary_num);
        Assert.Empty(Engine.Errors);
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
        float hp = p.this_player.hp;
        run("frames 800");
        Assert.True(p.this_player.hp < hp, "id " + id + " hp " + p.this_player.hp);
    }
}
