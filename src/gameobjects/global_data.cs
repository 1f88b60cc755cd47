/*
 * Stores a small global record, a new-player flag and a player name, as JSON text that
 * BinaryFormatter writes as one string to game_data/global_data.bin under the persistent data
 * path. save_global_data turns the object into JSON and writes it, going through a temp file when
 * a file already exists. load_global_data reads the text back onto a default object, or writes a
 * default file when none exists. The load sets string_only_binder, so a stream that needs any type
 * lookup throws instead of being read.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace gameobjects
{
    public class global_data
    {
        public bool is_new_player;
        public string player_name;
        public global_data()
        {
            this.is_new_player = true;
            this.player_name = null;
        }
        public static void save_global_data(global_data data_global_data)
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
                if (File.Exists(Application.persistentDataPath + "/game_data/global_data.bin"))
                {
                    // The new file is written beside the old one and only then takes its place,
                    // so a failed write keeps the old file.
                    local_json = JsonUtility.ToJson(data_global_data);
                    bf_file = File.Create(Application.persistentDataPath + "/game_data/global_data.bin.tmp");
                    bf.Serialize(bf_file, local_json);
                    // The temp file is closed before File.Replace so its open handle does not
                    // block the move; passing null keeps no backup of the replaced file.
                    bf_file.Close();
                    File.Replace(Application.persistentDataPath + "/game_data/global_data.bin.tmp", Application.persistentDataPath + "/game_data/global_data.bin", null);
                }
                else
                {
                    bf_file = File.Create(Application.persistentDataPath + "/game_data/global_data.bin");
                    local_json = JsonUtility.ToJson(data_global_data);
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
        public static global_data load_global_data()
        {
            global_data local_globaldata = new global_data();
            FileStream file = null;
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new string_only_binder();
            if (!Directory.Exists(Application.persistentDataPath + "/game_data"))
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/game_data");
            }
            try
            {
                if (File.Exists(Application.persistentDataPath + "/game_data/global_data.bin"))
                {
                    file = File.Open(Application.persistentDataPath + "/game_data/global_data.bin", FileMode.Open);
                    // FromJsonOverwrite sets only the fields present in the JSON, so any field the
                    // text lacks keeps its constructor default. A stream the binder refuses, or
                    // content that is not a string and fails the cast, throws out of this method
                    // after the finally block closes the file; nothing is caught here.
                    JsonUtility.FromJsonOverwrite((string)bf.Deserialize(file), local_globaldata);
                }
                else
                {
                    // With no file yet, the defaults are written out so the next load finds a
                    // file, and the same defaults are returned.
                    file = File.Create(Application.persistentDataPath + "/game_data/global_data.bin");
                    string local_json = JsonUtility.ToJson(local_globaldata);
                    bf.Serialize(file, local_json);
                }
            }
            finally
            {
                // Closed when the file cannot be read too, so it is not left locked.
                if (file != null)
                    file.Close();
            }
            return local_globaldata;
        }
    }
}
