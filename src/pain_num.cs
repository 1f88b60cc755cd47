/*
 * Keeps a damage number above its target, starting one unit up and rising 0.02 each frame; it
 * stops following once the target is gone.
 */
using UnityEngine;

/// <summary>
/// 伤害数字，跟着被打的物体，一边往上飘
/// </summary>
public class pain_num : MonoBehaviour
{
    public Transform target_transform;
    private float up;

    void Update()
    {
        up += 0.02f;
        if (target_transform != null)
        {
            transform.position = target_transform.position + new Vector3(0, 1 + up, 0);
        }
    }
}
