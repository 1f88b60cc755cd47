/*
 * Spawns one enemy per child point. On Start it plays the spawn effect at each child for half a
 * second. A coroutine then waits the same half second and creates enemy_perfab at every child,
 * giving each an id drawn at random from the table that matches the scene name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using gameobjects;
using UnityEngine.SceneManagement;
public class huanshuyaojing_creat_enemy_manager : MonoBehaviour
{
    public GameObject enemy_perfab;
    public GameObject creat_enemy_effect;
    private string room_name;
    /// <summary>
    /// Id tables per area. An id listed in two tables (3, 17) is just as likely as any other entry
    /// within each table.
    /// </summary>
    private int[] senlin = new int[] { 32, 33, 34, 3 };
    private int[] duanjianshanzhuang = new int[] { 30, 31, 28, 29 };
    private int[] bingchuan = new int[] { 13, 11, 14, 3 };
    private int[] huoshan = new int[] { 18, 23, 24, 25, 26, 27 };
    private int[] huangye = new int[] { 35, 36, 37, 17 };
    private int[] caoyuan = new int[] { 17, 19, 20, 21 };

    private void Start()
    {
        room_name = SceneManager.GetActiveScene().name;
        for (int i = 0; i < transform.childCount; i++)
        {
            // The effect lasts as long as the spawn delay, so it disappears as the enemies appear.
            Destroy(Instantiate(creat_enemy_effect, transform.GetChild(i).position, Quaternion.identity), 0.5f);

        }

        StartCoroutine(creat_enemy());
    }
    private void Update()
    {
    }
    IEnumerator creat_enemy()
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < this.transform.childCount; i++)
        {

            GameObject new_enemy = Instantiate(enemy_perfab, this.transform.GetChild(i).position, Quaternion.identity); 
            int creat_id = 0;
            // Names are checked in this order and the first matching substring wins. A scene name
            // containing none of them leaves id 0. Random.Range with ints excludes its upper
            // bound, so every index from 0 to Length-1 can be drawn.
            if (room_name.Contains("huangye"))
            {
                creat_id = huangye[Random.Range(0, huangye.Length)];
            }
            else if (room_name.Contains("duanjianshanzhuang"))
            {
                creat_id = duanjianshanzhuang[Random.Range(0, duanjianshanzhuang.Length)];
            }
            else if (room_name.Contains("caoyuan"))
            {
                creat_id = caoyuan[Random.Range(0, caoyuan.Length)];
            }
            else if (room_name.Contains("huoshan"))
            {
                creat_id = huoshan[Random.Range(0, huoshan.Length)];
            }
            else if (room_name.Contains("bingchuan"))
            {
                creat_id = bingchuan[Random.Range(0, bingchuan.Length)];
            }
            else if (room_name.Contains("senlin"))
            {
                creat_id = senlin[Random.Range(0, senlin.Length)];
            }
            // The new enemy's Awake has already run inside Instantiate when id is set here. Only
            // code that runs later, such as Start, sees the chosen id.
            new_enemy.GetComponent<enemy>().id = creat_id;
        }
    }
}
