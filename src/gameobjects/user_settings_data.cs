/*
 * Keeps the user's settings: music volume, two handle positions and sizes, a color alpha, an FPS
 * toggle, a colored help line with length and width, a help-heart option and a reverse-bow flag.
 * They are stored like the other save classes, as a JSON string that BinaryFormatter writes to
 * game_data/user_settings_data.bin. Saving goes through a temp file once a file exists. Loading
 * starts from the defaults below and either reads the file onto them or writes the defaults when
 * no file exists.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
namespace gameobjects
{
    public class user_settings_data
    {
        public float music_volume;

        public bool handle_position_first_1;
        public Vector2 left_handle_position;
        public Vector2 right_handle_position;
        public float left_handle_size;
        public float right_handle_size;

        public float pick_sys_color_a;
        public bool FPS_bool;
        public float red_helpline;
        public float green_helpline;
        public float blue_helpline;
        public bool open_helpline;
        public float length_helpline;
        public float width_helpline;
        public bool open_helpheart;
        public float length_helpheart;
        public bool reverse_bow;
        /// <summary>
        /// Defaults: volume 0, both handles at (0,0) with size 1, a help line with red 1, green 0
        /// and blue 0, shown at length 25 and width 0.1, the help heart off at length 5, alpha 1,
        /// and the FPS and reverse-bow flags off.
        /// </summary>
        public user_settings_data()
        {
            this.handle_position_first_1 = false;
            this.music_volume = 0;
            // A Vector3 is assigned to a Vector2 field, and the implicit conversion drops z,
            // leaving (0,0).
            this.left_handle_position = new Vector3(0, 0);
            this.right_handle_position = new Vector3(0, 0);
            this.FPS_bool = false;
            this.red_helpline = 1;
            this.green_helpline = 0;
            this.blue_helpline = 0;
            this.open_helpline = true;
            this.length_helpline = 25;
            this.width_helpline = 0.1f;
            this.open_helpheart = false;
            this.length_helpheart = 5;
            this.reverse_bow = false;
            this.left_handle_size = 1.0f;
            this.right_handle_size = 1.0f;
            this.pick_sys_color_a = 1.0f;
        }

        public static void save_user_settings_data(user_settings_data data_user_settings_data)
        {
            if (!System.IO.Directory.Exists(Application.persistentDataPath + "/game_data"))
            {
                System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/game_data");
            }
            FileStream bf_file = null;
            BinaryFormatter bf = new BinaryFormatter();
            string local_json;
            try
            {
                if (File.Exists(Application.persistentDataPath + "/game_data/user_settings_data.bin"))
                {
                    // The new file is written beside the old one and only then takes its place,
                    // so a failed write keeps the old file.
                    local_json = JsonUtility.ToJson(data_user_settings_data);
                    bf_file = File.Create(Application.persistentDataPath + "/game_data/user_settings_data.bin.tmp");
                    bf.Serialize(bf_file, local_json);
                    // Closing before File.Replace releases the temp file so it can be moved over
                    // the settings file; null means the old file is not kept as a backup.
                    bf_file.Close();
                    File.Replace(Application.persistentDataPath + "/game_data/user_settings_data.bin.tmp", Application.persistentDataPath + "/game_data/user_settings_data.bin", null);
                }
                else
                {
                    bf_file = File.Create(Application.persistentDataPath + "/game_data/user_settings_data.bin");
                    local_json = JsonUtility.ToJson(data_user_settings_data);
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
        public static user_settings_data load_user_settings_data()
        {
            // FromJsonOverwrite changes only the fields present in the JSON, so a settings file
            // that lacks a field leaves that field at its default.
            user_settings_data local_settingsdata = new user_settings_data();
            FileStream file = null;
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new string_only_binder();
            if (!System.IO.Directory.Exists(Application.persistentDataPath + "/game_data"))
            {
                System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/game_data");
            }
            try
            {
                if (File.Exists(Application.persistentDataPath + "/game_data/user_settings_data.bin"))
                {
                    file = File.Open(Application.persistentDataPath + "/game_data/user_settings_data.bin", FileMode.Open);
                    // Any exception from reading, such as the binder refusing a type, reaches the
                    // caller after the file is closed.
                    JsonUtility.FromJsonOverwrite((string)bf.Deserialize(file), local_settingsdata);
                }
                else
                {
                    // When no file exists, the defaults are written so that later saves find a
                    // file and take the temp-file path.
                    file = File.Create(Application.persistentDataPath + "/game_data/user_settings_data.bin");
                    string local_json = JsonUtility.ToJson(local_settingsdata);
                    bf.Serialize(file, local_json);
                }
            }
            finally
            {
                // Closed when the file cannot be read too, so it is not left locked.
                if (file != null)
                    file.Close();
            }
            return local_settingsdata;
        }
    }
}
