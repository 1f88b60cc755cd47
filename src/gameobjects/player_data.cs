/*
 * Holds a player's lasting progress: item counts, four durability values, upgrade levels, a kill
 * count, pet and skin flags and two first-time flags. It is stored the same way as the other save
 * classes, as JSON text that BinaryFormatter writes as one string to game_data/player_data.bin.
 * save_player_data writes it, through a temp file when a save already exists. load_player_data
 * reads it back onto a fresh default instance, or writes the defaults when no save exists. The
 * binder declared here is set on every load of the save classes, so a file is read only as a plain
 * string.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
namespace gameobjects
{
    /// <summary>
    /// Refuses every type the formatter asks it to bind, throwing SerializationException with the
    /// type name. A stream holding just one string needs no type lookup and so reads normally. Any
    /// stream with object records fails at the first record instead of creating that type.
    /// </summary>
    public sealed class string_only_binder : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }
    public class player_data
    {
        public int fragment_souls;
        public int spirit_core;
        public int elitespirit_soul;
        public int ordinaryspirit_soul;
        public int huanshuyaojing_fragment;
        public int bigspirit_power_fragment;
        public int evidence_of_tiandi;
        //durability
        public int fengu_durability;
        public int wanhua_durability;
        public int shenji_durability;
        public int kui_durability;
        //upgrade_level
        //main upgrade
        public int hp_lv;
        public int attack_lv;
        public int movespeed_lv;
        public int attackspeed_lv;
        public int ballspeed_lv;
        public int wanhua_lifepower_lv;
        //shenji upgrade
        public int launcher_count_lv;
        public int launcher_recovery_speed_lv;
        public int gang_air_remove_attack_lv;
        public int kill_monster_num;
        //pet
        public bool small_pig;
        public bool fly_pig;
        public bool bone_head;
        public bool snake;
        //skin
        public bool wanhua_skin1_xianzi;
        public bool is_new_player_magic_stone;
        public bool is_new_player_boomerang_blade;
        /// <summary>
        /// A new save starts with every count, level and kill total at 0, each durability at 50,
        /// small_pig as the only true pet flag, the skin flag false and both first-time flags set.
        /// </summary>
        public player_data()
        {
            this.is_new_player_magic_stone = true;
            this.is_new_player_boomerang_blade = true;
            this.fragment_souls = 0;
            this.spirit_core = 0;
            this.elitespirit_soul = 0;
            this.ordinaryspirit_soul = 0;
            this.huanshuyaojing_fragment = 0;
            this.evidence_of_tiandi = 0;
            this.bigspirit_power_fragment = 0;
            this.fengu_durability = 50;
            this.wanhua_durability = 50;
            this.shenji_durability = 50;
            this.kui_durability = 50;
            this.hp_lv = 0;
            this.attack_lv = 0;
            this.movespeed_lv = 0;
            this.attackspeed_lv = 0;
            this.ballspeed_lv = 0;
            this.wanhua_lifepower_lv = 0;
            this.launcher_count_lv = 0;
            this.launcher_recovery_speed_lv = 0;
            this.gang_air_remove_attack_lv = 0;
            this.kill_monster_num = 0;
            this.small_pig = true;
            this.fly_pig = false;
            this.bone_head = false;
            this.snake = false;
            this.wanhua_skin1_xianzi = false;
        }
        public static void save_player_data(player_data data_player_data)
        {
            if (!Directory.Exists(Application.persistentDataPath + "/game_data"))
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/game_data");
            }
            FileStream bf_file = null;
            BinaryFormatter bf = new BinaryFormatter();
            string local_json;
            try
            {
                if (File.Exists(Application.persistentDataPath + "/game_data/player_data.bin"))
                {
                    // The new save is written beside the old file and only then takes its place,
                    // so a failed write keeps the old save.
                    local_json = JsonUtility.ToJson(data_player_data);
                    bf_file = File.Create(Application.persistentDataPath + "/game_data/player_data.bin.tmp");
                    bf.Serialize(bf_file, local_json);
                    // Closed before File.Replace so the temp file is no longer held open when it
                    // moves over player_data.bin; the null argument means no backup copy is kept.
                    bf_file.Close();
                    File.Replace(Application.persistentDataPath + "/game_data/player_data.bin.tmp", Application.persistentDataPath + "/game_data/player_data.bin", null);
                }
                else
                {
                    bf_file = File.Create(Application.persistentDataPath + "/game_data/player_data.bin");
                    local_json = JsonUtility.ToJson(data_player_data);
                    bf.Serialize(bf_file, local_json);
                }
            }
            finally
            {
                // Closed after a failed write too, so the file is not left open.
                if (bf_file != null)
                    bf_file.Close();
            }
        }
        public static player_data load_player_data()
        {
            // Fields the stored JSON lacks keep these constructor values, since FromJsonOverwrite
            // writes only the fields it finds.
            player_data local_playerdata = new player_data();
            FileStream file = null;
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new string_only_binder();

            if(!Directory.Exists(Application.persistentDataPath + "/game_data"))
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/game_data");
            }
            try
            {
                if (File.Exists(Application.persistentDataPath + "/game_data/player_data.bin"))
                {
                    file = File.Open(Application.persistentDataPath + "/game_data/player_data.bin", FileMode.Open);
                    // A read failure, such as the binder's SerializationException or a payload
                    // that fails the string cast, leaves this method as an exception once the
                    // finally block has closed the file. No default is returned in that case.
                    JsonUtility.FromJsonOverwrite((string)bf.Deserialize(file), local_playerdata);
                }
                else
                {
                    // When no save exists, the default player is written out and returned, so
                    // later loads take the other branch.
                    file = File.Create(Application.persistentDataPath + "/game_data/player_data.bin");
                    string local_json = JsonUtility.ToJson(local_playerdata);
                    bf.Serialize(file, local_json);
                }
            }
            finally
            {
                // Closed when the file cannot be read too, so it is not left locked.
                if (file != null)
                    file.Close();
            }
            return local_playerdata;
        }
    }
}
