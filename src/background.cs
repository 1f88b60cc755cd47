/*
 * Spawns clouds at a fixed point, drawing prefabs from a shuffle bag. Each prefab is used once, in
 * random order, before the list is refilled.
 */
using System.Collections.Generic;
using UnityEngine;

public class background : MonoBehaviour
{

    public GameObject[] cloud_gameobjects;
    private float _time;
    public GameObject start_creat_cloud;
    private GameObject next_cloud;

    private float create_cloud_time = 2;

    private List<GameObject> now_clouds = new List<GameObject>();

    public bool can_create_could = true;

    // Start is called before the first frame update
    void Start()
    {
        now_clouds.Clear();
        load_cloud();
        // Needs at least one prefab in cloud_gameobjects, otherwise indexing the empty list fails.
        int i = Random.Range(0, now_clouds.Count);
        next_cloud = now_clouds[i];
        now_clouds.RemoveAt(i);
    }

    void FixedUpdate()
    {
        _time += 0.2f;

        if (can_create_could)
        {
            if (_time > create_cloud_time)
            {
                _time = 0;
                GameObject new_cloud = Instantiate(next_cloud, start_creat_cloud.transform.position, Quaternion.identity);
                // The next delay scales with cloud width. _time grows 0.2 per tick, so a cloud 2
                // units wide sets a delay of 10, about 50 ticks.
                create_cloud_time = 5 * new_cloud.GetComponent<SpriteRenderer>().bounds.size.x;
                if (now_clouds.Count == 0)
                {
                    load_cloud();
                }
                int i = Random.Range(0, now_clouds.Count);
                next_cloud = now_clouds[i];
                now_clouds.RemoveAt(i);

            }
        }


    }

    void load_cloud()
    {
        for (int i = 0; i < cloud_gameobjects.Length; i++)
        {
            now_clouds.Add(cloud_gameobjects[i]);
        }
    }

}
