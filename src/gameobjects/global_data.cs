using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// Account-wide flags, stored in the same JSON-in-BinaryFormatter form as player_data.
    /// </summary>
    public class global_data
    {
        public bool is_new_player;
        public string player_name;
        public global_data()
        {
            this.is_new_player = true;
            // player_name is null until set. JsonUtility writes a null string as empty, so a load
            // reads back "".
            this.player_name = null;
        }
        public static void save_global_data(global_data data_global_data)
        {
            if (!Directory.Exists(Application.persistentDataPath + "/game_data"))
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/game_data");
            }
            FileStream bf_file;
            BinaryFormatter bf = new BinaryFormatter();
            string local_json;
            if (File.Exists(Application.persistentDataPath + "/game_data/global_data.bin"))
            {
                // Deleting before rewriting means a failed write leaves no file.
                File.Delete(Application.persistentDataPath + "/game_data/global_data.bin");
                local_json = JsonUtility.ToJson(data_global_data);
                bf_file = File.Create(Application.persistentDataPath + "/game_data/global_data.bin");
                bf.Serialize(bf_file, local_json);
            }
            else
            {
                bf_file = File.Create(Application.persistentDataPath + "/game_data/global_data.bin");
                local_json = JsonUtility.ToJson(data_global_data);
                bf.Serialize(bf_file, local_json);
            }

            // Reached only if serialization did not throw.
            bf_file.Close();
        }
        public static global_data load_global_data()
        {
            global_data local_playerdata = new global_data();
            FileStream file = null;
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new string_only_binder();
            if (!Directory.Exists(Application.persistentDataPath + "/game_data"))
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/game_data");
            }
            if (File.Exists(Application.persistentDataPath + "/game_data/global_data.bin"))
            {
                file = File.Open(Application.persistentDataPath + "/game_data/global_data.bin", FileMode.Open);
                // Keys absent from the file keep the constructor defaults.
                JsonUtility.FromJsonOverwrite((string)bf.Deserialize(file), local_playerdata);
            }
            else
            {
                // If no file exists yet, the defaults are saved and returned.
                file = File.Create(Application.persistentDataPath + "/game_data/global_data.bin");
                string local_json = JsonUtility.ToJson(local_playerdata);
                bf.Serialize(file, local_json);
            }

            file.Close();
            return local_playerdata;
        }
    }
}
