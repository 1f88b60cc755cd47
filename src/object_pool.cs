using UnityEngine;

/// <summary>
/// 对象池
/// </summary>
public class object_pool : MonoBehaviour
{
    //生成一个残影
    public static void use_phantom_object(Sprite sprite, Vector3 position, float life_time, float rotation_z, int sorting_order)
    {
    }
}
