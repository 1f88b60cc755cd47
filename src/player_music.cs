using UnityEngine;

/// <summary>
/// 音乐播放（data_transf物体上）
/// </summary>
public class player_music : MonoBehaviour
{
    //音量滑块改变时调用
    public void change_volume(float volume)
    {
    }
}
