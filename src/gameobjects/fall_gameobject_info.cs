/*
 * Keeps a record, for the whole run, of items and money left lying in rooms so they reappear when
 * the player returns. The static list fall_gameobject_infos is the shared state.
 * add_room_fall_gameobject_info copies every object tagged item or money in the active scene into
 * it. set_room_fall_gameobject_info later spawns the entries whose room_name matches the active
 * scene and drops them from the list. The copy must be taken while the room's objects still exist,
 * and spawning needs the object named player, which holds the prefabs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace gameobjects
{
    //用于保存本局游戏每房间掉落物信息
    public class fall_gameobject_info
    {
        /// <summary>
        /// Shared by all rooms; an entry stays until it is spawned or until
        /// clear_fall_gameobject_infos empties the list.
        /// </summary>
        public static List<fall_gameobject_info> fall_gameobject_infos = new List<fall_gameobject_info>();
        public Vector2 position;
        /// <summary>
        /// 0 marks an item, with this_item set; 1 marks money, with this_item null and the amount
        /// in money_num.
        /// </summary>
        public int type;
        public item this_item;
        public string room_name;
        public int money_num;
        public fall_gameobject_info()//空构造
        {
            position = new Vector2(0, 0);
            type = 0;
            this_item = null;
            room_name = null;
            money_num = 0;
        }
        /// <summary>
        /// Used for items, so money_num stays 0.
        /// </summary>
        public fall_gameobject_info(Vector2 _position, int _type, item _this_item, string _room_name)//部分构造
        {
            position = _position;
            type = _type;
            this_item = _this_item;
            room_name = _room_name;
            money_num = 0;
        }
        public fall_gameobject_info(Vector2 _position, int _type, item _this_item, string _room_name, int _money_num)//部分构造
        {
            position = _position;
            type = _type;
            this_item = _this_item;
            room_name = _room_name;
            money_num = _money_num;
        }
        public static void clear_fall_gameobject_infos()//重置列表
        {
            fall_gameobject_infos.Clear();
        }
        public static void add_room_fall_gameobject_info()//将此房间的掉落物品存储至表中
        {
            // The scene name is the room key; set_room_fall_gameobject_info matches entries
            // against it the same way.
            string this_room_name = SceneManager.GetActiveScene().name;
            GameObject[] fall_gameobjects = GameObject.FindGameObjectsWithTag("item");
            GameObject[] money_gameobjects = GameObject.FindGameObjectsWithTag("money");
            if (fall_gameobjects != null && fall_gameobjects.Length != 0)
            {
                foreach (GameObject g in fall_gameobjects)//存储装备道具
                {
                    // The transform position converts to Vector2, so z is dropped; the item
                    // reference comes from the object's this_item component.
                    fall_gameobject_infos.Add(new fall_gameobject_info(g.transform.position, 0, g.GetComponent<this_item>().thisitem, this_room_name));
                }
            }
            if (money_gameobjects != null && money_gameobjects.Length != 0)
            {
                foreach (GameObject g in money_gameobjects)//存储钞票
                {
                    // The amount is read from the same this_item component, here its money_num.
                    fall_gameobject_infos.Add(new fall_gameobject_info(g.transform.position, 1, null, this_room_name, g.GetComponent<this_item>().money_num));
                }
            }
        }
        public static void set_room_fall_gameobject_info()//读取掉落物信息并进入本房间生成掉落物品
        {
            string this_room_name = SceneManager.GetActiveScene().name;
            // The player object owns the prefabs: money_gameobject for cash, and one prefab array
            // per item type, indexed by item id.
            player_s player = GameObject.Find("player").GetComponent<player_s>();
            List<int> remove_fgiIndex = new List<int>();
            for (int i = 0; i < fall_gameobject_infos.Count; i++)
            {
                fall_gameobject_info f = fall_gameobject_infos[i];
                if (f.room_name == this_room_name)
                {
                    if (f.type == 1)//生成钞票
                    {
                        GameObject g = GameObject.Instantiate(player.money_gameobject, f.position, Quaternion.identity);
                        // Gives the fresh copy of the money prefab the amount that was stored.
                        g.GetComponent<this_item>().money_num = f.money_num;
                    }
                    else
                    {
                        //生成装备道具
                        switch (f.this_item.itemtype)
                        {
                            case item_type.accessory:
                                GameObject.Instantiate(player.accessorys_perfab[f.this_item.id], f.position, Quaternion.identity);
                                break;
                            case item_type.de_prop:
                                GameObject.Instantiate(player.de_props_perfab[f.this_item.id], f.position, Quaternion.identity);
                                break;
                            case item_type.making:
                                GameObject.Instantiate(player.makings_perfab[f.this_item.id], f.position, Quaternion.identity);
                                break;
                            case item_type.prop:
                                GameObject.Instantiate(player.props_perfab[f.this_item.id], f.position, Quaternion.identity);
                                break;
                            // Item types other than these four spawn nothing here.
                            default: break;
                        }
                    }
                    // Indices are collected rather than removed inside the loop, because RemoveAt
                    // would shift the later entries and the loop would skip one.
                    remove_fgiIndex.Add(i);
                }
            }
            // Bubble sort into descending order: a pair is swapped when the earlier index is
            // smaller. Example: [1, 3] becomes [3, 1].
            for (int i = 0; i < remove_fgiIndex.Count; i++)
            {
               for (int j = 0; j < remove_fgiIndex.Count - 1; j++)
               {
                    if (remove_fgiIndex[j] < remove_fgiIndex[j + 1])
                    {
                        int t = remove_fgiIndex[j + 1];
                        remove_fgiIndex[j + 1] = remove_fgiIndex[j];
                        remove_fgiIndex[j] = t;
                    }
               }
            }
            // Removing from the highest index down keeps the lower indices valid. With [3, 1],
            // removing 3 leaves index 1 on the same entry, while removing 1 first would move entry
            // 3 to index 2.
            for(int i = 0; i < remove_fgiIndex.Count; i++)//将已生成的掉落物品移出表
            {
                fall_gameobject_infos.RemoveAt(remove_fgiIndex[i]);
            }
        }
    }
}
