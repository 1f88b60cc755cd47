/*
 * A static pool of sprite-only "phantom" afterimages shared by all callers. Each request reuses an
 * inactive pooled object or creates one, places and draws it, and schedules hide on that same
 * object so it deactivates after life_time seconds.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池
/// </summary>
public class object_pool : MonoBehaviour
{
    private static List<GameObject> phantom_objects = new List<GameObject>();

    //生成一个残影：先用池里已经隐藏的，没有就新建一个，过life_time秒隐藏回池里
    public static void use_phantom_object(Sprite sprite, Vector3 position, float life_time, float rotation_z, int sorting_order)
    {
        // Destroyed entries compare equal to null in Unity, so they are dropped first; reading
        // activeSelf on them in Find would throw.
        phantom_objects.RemoveAll(p => p == null);
        GameObject phantom = phantom_objects.Find(p => !p.activeSelf);
        if (phantom == null)
        {
            phantom = new GameObject("phantom");
            phantom.AddComponent<SpriteRenderer>();
            // Each phantom gets its own object_pool so the Invoke below runs hide on that phantom.
            phantom.AddComponent<object_pool>();
            phantom_objects.Add(phantom);
        }
        phantom.SetActive(true);
        phantom.transform.position = position;
        phantom.transform.eulerAngles = new Vector3(0, 0, rotation_z);
        phantom.GetComponent<SpriteRenderer>().sprite = sprite;
        phantom.GetComponent<SpriteRenderer>().sortingOrder = sorting_order;
        phantom.GetComponent<object_pool>().Invoke("hide", life_time);
    }

    void hide()
    {
        gameObject.SetActive(false);
    }
}
