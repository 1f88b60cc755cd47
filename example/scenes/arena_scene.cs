// The illusion arenas {area}_huanshuyaojing: spawn points and the wave managers.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static scene_builder;

public static class arena_scene
{
    public static void build(string name)
    {
        // the enemy prefab the persistent player holds (combat's prefabs)
        GameObject enemy_perfab = GameObject.Find("player").GetComponent<player_s>().enemy_perfab;
        GameObject effect = Engine.Prefab(make("creat_enemy_effect"));

        // the exit: an iron door on floor 0 ends in start_win_comeover
        GameObject door_object = make("transform_door", null, true, "iron_door");
        door_object.transform.position = new Vector3(0, 6, 0);
        add<SpriteRenderer>(door_object);
        add<Animator>(door_object);
        add<BoxCollider2D>(door_object).isTrigger = true;
        add<door>(door_object);

        // where the bosses' herds come out, as in the boss rooms
        for (int i = 0; i < 2; i++) make("召唤点" + i, null, true, "enemy_summon_point").transform.position = new Vector3(-6 + 12 * i, 3, 0);

        huanshuyaojing_map_manager manager = add<huanshuyaojing_map_manager>(make("map_manager"));
        manager.transform_door = door_object;
        manager.enemy_perfab = enemy_perfab;
        // 12 groups of 2 to 4 spawn points around the middle; 11 are drawn per arena
        manager.all_creat_enemy_gameobjects = new List<GameObject>();
        for (int i = 0; i < 12; i++)
        {
            GameObject group = make("creat_enemy_gameobjects" + i);
            huanshuyaojing_creat_enemy_manager c = add<huanshuyaojing_creat_enemy_manager>(group);
            c.enemy_perfab = enemy_perfab;
            c.creat_enemy_effect = effect;
            for (int j = 0; j < 2 + i % 3; j++)
            {
                make("point" + j, group.transform).transform.localPosition = new Vector3(-6 + 4 * j, i % 2 == 0 ? 4 : -4, 0);
            }
            manager.all_creat_enemy_gameobjects.Add(Engine.Prefab(group));
        }
    }
}
