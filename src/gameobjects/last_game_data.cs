/*
 * Saves an unfinished run to a file under Application.persistentDataPath and rebuilds it later.
 * save_last_game_data fills a fresh last_game_data from the live player, skill, select_map and arm
 * components through process_lastgame_data. It serialises the result with JsonUtility and writes
 * the JSON as one BinaryWriter string, which load_last_game_data reads back into a new instance.
 * load_data_to_player pushes a loaded instance into those same components and replays earlier
 * choices through the skill component; delete_last_game_data removes the file. Items are saved as
 * ids and types and looked up again in the player's catalog arrays on load.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
namespace gameobjects
{
    /// <summary>
    /// JsonUtility writes the public fields of supported types, so a field added here is saved only
    /// if it is public and of a type JsonUtility handles.
    /// </summary>
    public class last_game_data //自动保存至程序退出时的游戏缓存类
    {
        //用于保存构造游戏进度需要的基本信息
        public int id;
        /// <summary>
        /// load_data_to_player replays the saved left/right choices for each value from 1 up to
        /// now_guanqia - 1.
        /// </summary>
        public int now_guanqia;
        /// <summary>
        /// real_bag_id, real_bag_type and real_bag_num are parallel arrays with one slot per bag
        /// item; the type is the item_type enum stored as an int.
        /// </summary>
        public int[] real_bag_id;
        public int[] real_bag_type;
        public int[] real_bag_num;
        /// <summary>
        /// Parallel id and count arrays for the de_prop bag.
        /// </summary>
        public int[] de_prop_bag_id;
        public int[] de_prop_bag_num;
        public int kill_elite_num;
        public int kill_boss_num;
        public int kill_ordinary_num;
        public int money;
        /// <summary>
        /// 0 means no prop is held: the save writes 0 for a null now_prop, and the load then skips
        /// restoring it.
        /// </summary>
        public int now_prop_id;
        public int now_prop_point;
        public int now_np_point_prop_id;
        public int now_np_point_prop_count;
        /// <summary>
        /// Ids of the de_prop pool entries, turned back into objects through player.de_props on
        /// load.
        /// </summary>
        public int[] de_prop_pool_id;
        public int boomergang_update_times;
        public int kill_power;
        public int this_armobject_id;
        public int accessory1;
        public int accessory2;
        public List<string> map_type;
        public List<string> talk_stringlist = new List<string>();
        public int stringlist_index = 1;
        public List<string> boss_pool;
        /// <summary>
        /// map_rooms_name and map_rooms_vector2 are parallel: entry i is room i's scene name and
        /// its grid position.
        /// </summary>
        public string[] map_rooms_name;
        public Vector2Int[] map_rooms_vector2;
        public string now_event;
        public int event_progress;
        /// <summary>
        /// These sizes are only defaults; process_lastgame_data replaces all three arrays with the
        /// skill component's own arrays.
        /// </summary>
        public bool[] skill_canselect = new bool[5];
        public bool[] player_canselect = new bool[5];
        public bool[] arm_canselect = new bool[5];
        /// <summary>
        /// For choice k from 1 to 5, index k-1 holds the left flag and index k+4 the right flag;
        /// choice 2's flags sit at 1 and 6.
        /// </summary>
        public bool[] chose_player_deskill = new bool[10];
        public bool[] chose_arm_deskill = new bool[10];
        public bool[] chose_skill_deskill = new bool[10];
        public List<string> skill_name_textlist = new List<string>();
        public List<string> skill_info_textlist = new List<string>();

        public static void save_last_game_data()
        {
            // A fresh instance is filled from the live scene on every call, so nothing from an
            // earlier save carries over.
            last_game_data this_last_game_data = new last_game_data();
            process_lastgame_data(this_last_game_data);
            if(!Directory.Exists(Application.persistentDataPath + "/" + "game_data"))//判断是否存在文件夹，不存在就新建
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/" + "game_data");
            }
            // The run is written to a new file first; the old save is deleted only after that
            // write, so a failed write keeps it.
            FileStream file = File.Create(Application.persistentDataPath + "/" + "game_data" + "/" + "last_game_data.bin.tmp");//建立数据储存文件
            try
            {
                // BinaryWriter.Write(string) puts a length prefix before the UTF-8 text, so the
                // file is not plain JSON; load_last_game_data reads it with the matching
                // ReadString.
                string JsonObject = JsonUtility.ToJson(this_last_game_data);//以json为媒介，将上局游戏数据信息储存到文件中
                BinaryWriter bw = new BinaryWriter(file);
                bw.Write(JsonObject);
                bw.Flush();
            }
            finally
            {
                // Runs even when serialising throws, so the .tmp handle is released before the
                // exception leaves; File.Move below needs the handle closed.
                file.Close();
            }
            // File.Move does not overwrite an existing target, so the old file has to go first.
            if (File.Exists(Application.persistentDataPath + "/" + "game_data" + "/" + "last_game_data.bin"))//判断之前是否保存过该类，如果有则删除再保存
            {
                File.Delete(Application.persistentDataPath + "/" + "game_data" + "/" + "last_game_data.bin");
            }
            File.Move(Application.persistentDataPath + "/" + "game_data" + "/" + "last_game_data.bin.tmp", Application.persistentDataPath + "/" + "game_data" + "/" + "last_game_data.bin");
        }
        /// <summary>
        /// Copies live game state into save; the three bool lists and two text lists are assigned by
        /// reference, not copied.
        /// </summary>
        static void process_lastgame_data(last_game_data save)//以Json为媒介保存格式化数据
        {
            // All four components are found by object name, so the objects named player, selectmap
            // and arm must exist in the active scene when saving.
            player_s p = GameObject.Find("player").GetComponent<player_s>();
            skill s = GameObject.Find("player").GetComponent<skill>();
            select_map sele = GameObject.Find("selectmap").GetComponent<select_map>();
            arm a = GameObject.Find("arm").GetComponent<arm>();
            save.id = p.this_player.id;
            save.now_guanqia = p.now_guanqia;
            save.real_bag_id = new int[p.real_bag.bag_item.Count];
            save.real_bag_num = new int[p.real_bag.bag_item.Count];
            save.real_bag_type = new int[p.real_bag.bag_item.Count];
            // Each bag item is reduced to id, count and type; the enum goes through
            // Convert.ToInt32 so the JSON holds a plain number.
            for (int i = 0; i < p.real_bag.bag_item.Count; i++)
            {
                save.real_bag_id[i] = p.real_bag.bag_item[i].id;
                save.real_bag_num[i] = p.real_bag.bag_item[i].num;
                save.real_bag_type[i] = System.Convert.ToInt32(p.real_bag.bag_item[i].itemtype);
            }
            save.de_prop_bag_id = new int[p.de_prop_bag.bag_item.Count];
            save.de_prop_bag_num = new int[p.de_prop_bag.bag_item.Count];
            for (int i = 0; i < p.de_prop_bag.bag_item.Count; i++)
            {
                save.de_prop_bag_id[i] = p.de_prop_bag.bag_item[i].id;
                save.de_prop_bag_num[i] = p.de_prop_bag.bag_item[i].num;
            }
            save.kill_elite_num = p.kill_elite_num;
            save.kill_boss_num = p.kill_boss_num;
            save.kill_ordinary_num = p.kill_ordinary_num;
            save.money = p.money;
            if (p.now_prop == null)
            {
                save.now_prop_id = 0;
                save.now_prop_point = 0;
            }
            else
            {
                save.now_prop_id = p.now_prop.id;
                // The stored charge_point also picks the prop sprite frame on load.
                save.now_prop_point = p.now_prop.charge_point;
            }           
            // now_no_point_prop is read without a null check, so it must be set when saving; on
            // load, id 0 gets no visuals.
            save.now_np_point_prop_id = p.now_no_point_prop.id;
            save.now_np_point_prop_count = p.now_no_point_prop.now_count;
            save.boomergang_update_times = p.update_times;
            save.kill_power = p.kill_power;
            save.de_prop_pool_id = new int[p.de_prop_pool.Count];
            for (int i = 0; i < p.de_prop_pool.Count; i++)
            {
                save.de_prop_pool_id[i] = 0;
                save.de_prop_pool_id[i] = p.de_prop_pool[i].id;
            }
            save.this_armobject_id = a.this_armobject.id;
            save.accessory1 = a.accessory1;
            save.accessory2 = a.accessory2;
            // map_type and boss_pool are stored as returned; the room list is flattened into the
            // two parallel arrays below.
            save.map_type = sele.map_type_read;
            save.boss_pool = sele.get_boss_pool();
            save.now_event = sele.now_event;
            save.map_rooms_name = new string[sele.map_rooms.Count];
            save.map_rooms_vector2 = new Vector2Int[sele.map_rooms.Count];
            for (int i = 0; i < sele.map_rooms.Count; i++)
            {
                save.map_rooms_name[i] = sele.map_rooms[i].name;
                save.map_rooms_vector2[i] = sele.map_rooms[i].position;
            }
            save.event_progress = sele.event_progress;
            save.stringlist_index = sele.stringlist_index;
            save.skill_canselect = s.skill_canselect;
            save.player_canselect = s.player_canselect;
            save.arm_canselect = s.arm_canselect;
            save.chose_player_deskill = new bool[10];
            save.chose_arm_deskill = new bool[10];
            save.chose_skill_deskill = new bool[10];
            save.chose_skill_deskill[0] = s.skill_left1;
            save.chose_skill_deskill[1] = s.skill_left2;
            save.chose_skill_deskill[2] = s.skill_left3;
            save.chose_skill_deskill[3] = s.skill_left4;
            save.chose_skill_deskill[4] = s.skill_left5;
            save.chose_skill_deskill[5] = s.skill_right1;
            save.chose_skill_deskill[6] = s.skill_right2;
            save.chose_skill_deskill[7] = s.skill_right3;
            save.chose_skill_deskill[8] = s.skill_right4;
            save.chose_skill_deskill[9] = s.skill_right5;
            save.chose_player_deskill[0] = s.player_left1;
            save.chose_player_deskill[1] = s.player_left2;
            save.chose_player_deskill[2] = s.player_left3;
            save.chose_player_deskill[3] = s.player_left4;
            save.chose_player_deskill[4] = s.player_left5;
            save.chose_player_deskill[5] = s.player_right1;
            save.chose_player_deskill[6] = s.player_right2;
            save.chose_player_deskill[7] = s.player_right3;
            save.chose_player_deskill[8] = s.player_right4;
            save.chose_player_deskill[9] = s.player_right5;
            save.chose_arm_deskill[0] = s.arm_left1;
            save.chose_arm_deskill[1] = s.arm_left2;
            save.chose_arm_deskill[2] = s.arm_left3;
            save.chose_arm_deskill[3] = s.arm_left4;
            save.chose_arm_deskill[4] = s.arm_left5;
            save.chose_arm_deskill[5] = s.arm_right1;
            save.chose_arm_deskill[6] = s.arm_right2;
            save.chose_arm_deskill[7] = s.arm_right3;
            save.chose_arm_deskill[8] = s.arm_right4;
            save.chose_arm_deskill[9] = s.arm_right5;
            save.skill_name_textlist = s.skill_name_textlist;
            save.skill_info_textlist = s.skill_info_textlist;
        }
        public static last_game_data load_last_game_data()//从文件中读取之前的游戏记录
        {
            // Returned unchanged when no file exists. Callers then get the default values:
            // stringlist_index 1, the five- and ten-slot bool arrays, and zero or null elsewhere.
            last_game_data save = new last_game_data();
            FileStream file = null;
            if (!Directory.Exists(Application.persistentDataPath + "/" + "game_data"))//判断是否存在文件夹，不存在就新建
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/" + "game_data");
            }
            try
            {
                if (File.Exists(Application.persistentDataPath + "/" + "game_data" + "/" + "last_game_data.bin"))
                {
                    file = File.Open(Application.persistentDataPath + "/" + "game_data" + "/" + "last_game_data.bin", FileMode.Open);//打开文档
                    BinaryReader br = new BinaryReader(file);
                    // FromJsonOverwrite fills only the fields present in the JSON; the other
                    // fields keep the defaults of save.
                    JsonUtility.FromJsonOverwrite(br.ReadString(), save);//读取二进制文件流获得游戏数据，json转化为数据格式
                }
            }
            finally
            {
                // Closed when the file cannot be read too, so it is not left locked.
                if (file != null)
                {
                    file.Close();
                }
            }
            return save;
        }
        /// <summary>
        /// Rebuilds the run from save. The data_transf id is set before the scene load so the new
        /// scene can read it.
        /// </summary>
        public static void load_data_to_player(last_game_data save)//将游戏数据应用到玩家身上（游戏核心部分）
        {
            // The room list is rebuilt from the two parallel arrays. Its length follows
            // map_rooms_name, so map_rooms_vector2 needs at least as many entries.
            List<rooms> map_rooms = new List<rooms>();
            map_rooms.Clear();
            for (int i = 0; i < save.map_rooms_name.Length; ++i)
            {
                map_rooms.Add(new rooms(save.map_rooms_vector2[i], save.map_rooms_name[i]));
            }
            GameObject.Find("data_transf").GetComponent<datatransf_script>().id = save.id;
            // The start room is whichever rebuilt room rooms.find_room returns for grid position
            // (0, 0).
            SceneManager.LoadScene(rooms.find_room(map_rooms, new Vector2Int(0, 0)).name);//同步地图信息，并跳转到起始房间
            // The components below are looked up by name right after the load call, so objects
            // named player, selectmap and arm have to be findable at this point.
            player_s player = GameObject.Find("player").GetComponent<player_s>();
            skill s = GameObject.Find("player").GetComponent<skill>();
            select_map sele = GameObject.Find("selectmap").GetComponent<select_map>();
            arm a = GameObject.Find("arm").GetComponent<arm>();
            sele.map_rooms = map_rooms;
            player.this_player.id = save.id;
            player.now_guanqia = save.now_guanqia;
            // The bag is emptied first so that restored entries line up with save indices: bag
            // slot i takes real_bag_num[i].
            player.real_bag.bag_item.Clear();
            for (int i = 0; i < save.real_bag_id.Length; i++)//恢复玩家拥有的装备至包里
            {
                // Items come from the player's catalog arrays by saved id; this switch handles
                // accessory, prop, making and no_point_prop.
                switch ((item_type)save.real_bag_type[i])
                {
                    case item_type.accessory:
                        player.real_bag.bag_item.Add(player.accessorys[save.real_bag_id[i]]);
                        break;
                    case item_type.prop:
                        player.real_bag.bag_item.Add(player.props[save.real_bag_id[i]]);
                        break;
                    case item_type.making:
                        player.real_bag.bag_item.Add(player.makings[save.real_bag_id[i]]);
                        break;
                    case item_type.no_point_prop:
                        player.real_bag.bag_item.Add(player.no_point_props[save.real_bag_id[i]]);
                        break;
                }
                player.real_bag.bag_item[i].num = save.real_bag_num[i];
            }
            // Each de_prop catalog entry is added once, then de_prop.get_de_prop runs once per
            // saved count. Example: a count of 3 gives one bag entry and three get_de_prop calls.
            for (int i = 0; i < save.de_prop_bag_id.Length; i++)//恢复玩家拥有的去房间道具至包里
            {
                player.de_prop_bag.bag_item.Add(player.de_props[save.de_prop_bag_id[i]]);
                for (int t = 0; t < save.de_prop_bag_num[i]; t++)
                {
                    de_prop.get_de_prop(save.de_prop_bag_id[i]);
                }
            }
            player.kill_elite_num = save.kill_elite_num;
            player.kill_boss_num = save.kill_boss_num;
            player.kill_ordinary_num = save.kill_ordinary_num;
            player.money = save.money;
            // Id 0 stands for no prop, as on the save side. The sprite is the prop_image frame
            // indexed by the restored charge_point, and alpha 1 makes the icon visible.
            if (save.now_prop_id != 0)
            {
                player.now_prop = player.props[save.now_prop_id];
                player.now_prop.charge_point = save.now_prop_point;
                player.now_prop_image.sprite = player.props[save.now_prop_id].prop_image[player.props[save.now_prop_id].charge_point];
                player.now_prop_image.color = new Color(1, 1, 1, 1);
            }
            player.update_times = save.boomergang_update_times;
            player.kill_power = save.kill_power;
            // Looked up by id even when the id is 0; only the visuals below depend on a nonzero
            // id.
            player.now_no_point_prop = player.no_point_props[save.now_np_point_prop_id];
            player.now_no_point_prop.now_count = save.now_np_point_prop_count;
            if (player.now_no_point_prop.id != 0)
            {
                player.now_no_point_prop_image.sprite = player.now_no_point_prop.item_image;
                // The old held object is destroyed, then a new one is spawned as a child of arm at
                // arm's position. It starts inactive unless is_use_no_point_prop is set.
                GameObject.Destroy(player.now_no_point_prop_object);
                player.now_no_point_prop_object = GameObject.Instantiate(player.no_point_props[player.now_no_point_prop.id].no_point_prop_gameobject, GameObject.Find("arm").transform.position, Quaternion.identity, GameObject.Find("arm").transform);
                if (player.is_use_no_point_prop == false)
                {
                    player.now_no_point_prop_object.SetActive(false);
                }
            }
            // Cleared, then refilled in saved order from the de_prop catalog.
            player.de_prop_pool.Clear();
            for (int i = 0; i < save.de_prop_pool_id.Length; i++)//初始化三个可选去房间道具
            {
                player.de_prop_pool.Add(player.de_props[save.de_prop_pool_id[i]]);
            }
            a.this_armobject = a.armobjects[save.this_armobject_id];
            a.accessory1 = save.accessory1;
            a.accessory2 = save.accessory2;
            // Both accessory slots go through the same switch, and each id adds to the current arm
            // values. Ids 1, 3 and 4 add 0.1 to ball speed, attack and attack speed; 2 adds 1
            // poison; 6 adds 0.05 crit chance; 7 adds 0.03 to get_blood; other ids add nothing.
            // Example: both slots holding 3 raise this_zengyi.attack by 0.2.
            for (int i = 0; i < 2; i++)
            {
                int id = 0;
                if (i == 0) { id = save.accessory1; }
                else { id = save.accessory2; }
                switch (id)
                {
                    case 1:
                        a.this_zengyi.ballspeed += 0.1f;
                        break;
                    case 2:
                        a.this_zengyi.poison += 1;
                        break;
                    case 3:
                        a.this_zengyi.attack += 0.1f;
                        break;
                    case 4:
                        a.this_zengyi.attackspeed += 0.1f;
                        break;
                    case 6:
                        a.crit_probability += 0.05f;
                        break;
                    case 7:
                        a.this_zengyi.get_blood += 0.03f;
                        break;
                    default:
                        break;
                }
                //根据装备升级id改变武器属性
            }
            // The map state goes back onto select_map; the boss pool goes through set_boss_pool.
            sele.map_type_read = save.map_type;
            sele.set_boss_pool(save.boss_pool);
            sele.now_event = save.now_event;
            sele.event_progress = save.event_progress;
            sele.stringlist_index = save.stringlist_index;
            s.skill_canselect = save.skill_canselect;
            s.player_canselect = save.player_canselect;
            s.arm_canselect = save.arm_canselect;
            s.skill_name_textlist = save.skill_name_textlist;
            s.skill_info_textlist = save.skill_info_textlist;
            // Runs after the selectable arrays and texts are restored and before the choices are
            // replayed.
            s.select_color_start();
            // Replays one choice for each value below now_guanqia. With now_guanqia 3, choices 1
            // and 2 run; each sets the three select strings and the left/right flags from
            // chose_*_deskill[k-1] and [k+4].
            for (int i = 1; i < player.now_guanqia; i++)
            {
                switch (i)
                {
                    case 1:
                        // The select string reads the tier's left flag.
                        s.skill_select = save.chose_skill_deskill[0] ? "left1" : "right1";
                        s.arm_select = save.chose_arm_deskill[0] ? "left1" : "right1";
                        s.player_select = save.chose_player_deskill[0] ? "left1" : "right1";
                        s.skill_left1 = save.chose_skill_deskill[0];
                        s.skill_right1 = save.chose_skill_deskill[5];
                        s.player_left1 = save.chose_player_deskill[0];
                        s.player_right1 = save.chose_player_deskill[5];
                        s.arm_left1 = save.chose_arm_deskill[0];
                        s.arm_right1 = save.chose_arm_deskill[5];
                        break;
                    case 2:
                        s.skill_select = save.chose_skill_deskill[1] ? "left2" : "right2";
                        s.arm_select = save.chose_arm_deskill[1] ? "left2" : "right2";
                        s.player_select = save.chose_player_deskill[1] ? "left2" : "right2";
                        s.skill_left2 = save.chose_skill_deskill[1];
                        s.skill_right2 = save.chose_skill_deskill[6];
                        s.player_left2 = save.chose_player_deskill[1];
                        s.player_right2 = save.chose_player_deskill[6];
                        s.arm_left2 = save.chose_arm_deskill[1];
                        s.arm_right2 = save.chose_arm_deskill[6];
                        break;
                    case 3:
                        s.skill_select = save.chose_skill_deskill[2] ? "left3" : "right3";
                        s.arm_select = save.chose_arm_deskill[2] ? "left3" : "right3";
                        s.player_select = save.chose_player_deskill[2] ? "left3" : "right3";
                        s.skill_left3 = save.chose_skill_deskill[2];
                        s.skill_right3 = save.chose_skill_deskill[7];
                        s.player_left3 = save.chose_player_deskill[2];
                        s.player_right3 = save.chose_player_deskill[7];
                        s.arm_left3 = save.chose_arm_deskill[2];
                        s.arm_right3 = save.chose_arm_deskill[7];
                        break;
                    case 4:
                        s.skill_select = save.chose_skill_deskill[3] ? "left4" : "right4";
                        s.arm_select = save.chose_arm_deskill[3] ? "left4" : "right4";
                        s.player_select = save.chose_player_deskill[3] ? "left4" : "right4";
                        s.skill_left4 = save.chose_skill_deskill[3];
                        s.skill_right4 = save.chose_skill_deskill[8];
                        s.player_left4 = save.chose_player_deskill[3];
                        s.player_right4 = save.chose_player_deskill[8];
                        s.arm_left4 = save.chose_arm_deskill[3];
                        s.arm_right4 = save.chose_arm_deskill[8];
                        break;
                    case 5:
                        s.skill_select = save.chose_skill_deskill[4] ? "left5" : "right5";
                        s.arm_select = save.chose_arm_deskill[4] ? "left5" : "right5";
                        s.player_select = save.chose_player_deskill[4] ? "left5" : "right5";
                        s.skill_left5 = save.chose_skill_deskill[4];
                        s.skill_right5 = save.chose_skill_deskill[9];
                        s.player_left5 = save.chose_player_deskill[4];
                        s.player_right5 = save.chose_player_deskill[9];
                        s.arm_left5 = save.chose_arm_deskill[4];
                        s.arm_right5 = save.chose_arm_deskill[9];
                        break;
                }
                // Confirms each replayed choice in turn, in ascending order.
                s.sure_button();
            }
            // The game mode is set last, once all other state is restored.
            GameObject.Find("data_transf").GetComponent<datatransf_script>().game_mode = game_modes.ordinary;
        }
        public static void delete_last_game_data()//删除文档
        {
            // A missing file makes this a no-op.
            if (File.Exists(Application.persistentDataPath + "/" + "game_data" + "/" + "last_game_data.bin"))
            {
                File.Delete(Application.persistentDataPath + "/" + "game_data" + "/" + "last_game_data.bin");
            }
        }
    }
}
