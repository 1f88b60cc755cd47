using UnityEngine;

/// <summary>
/// 伤害数字，跟着被打的物体
/// </summary>
public class pain_num : MonoBehaviour
{
    public Transform target_transform;
}
