/*
 * Applies the music volume to the attached AudioSource and writes it into the saved user settings,
 * loading them first so the other settings are kept.
 */
using UnityEngine;
using gameobjects;

/// <summary>
/// 音乐播放（data_transf物体上）
/// </summary>
public class player_music : MonoBehaviour
{
    //音量滑块改变时调用，音量存进设置里，设置面板打开时再读回滑块
    public void change_volume(float volume)
    {
        GetComponent<AudioSource>().volume = volume;
        user_settings_data data = user_settings_data.load_user_settings_data();
        data.music_volume = volume;
        user_settings_data.save_user_settings_data(data);
    }
}
