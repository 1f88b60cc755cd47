/*
 * Static helpers shared by creatures: a 2D rotation, the element-to-status roll made on hits, and
 * a coroutine that sets an Animator bool after a delay.
 */
using System.Collections;
using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// 公用的小函数
    /// </summary>
    public static class my_create_function
    {
        /// <summary>
        /// 把向量逆时针旋转angle度
        /// </summary>
        public static Vector2 vector_rotate(Vector2 vector, float angle)
        {
            // Standard rotation matrix; example: (1, 0) rotated by 90 gives about (0, 1).
            float rad = angle * Mathf.Deg2Rad;
            float cos = Mathf.Cos(rad);
            float sin = Mathf.Sin(rad);
            return new Vector2(vector.x * cos - vector.y * sin, vector.x * sin + vector.y * cos);
        }

        /// <summary>
        /// 元素附带状态判定：击中时（护盾减到0也算），按probability的机率给被击中的生物加上这种元素的状态
        /// 火-灼伤 冰-冰冻(束缚) 水-减速 雷-麻痹 木-中毒，物理没有元素状态
        /// </summary>
        public static void element_buff_detection(GameObject target, float attack, elements element, float probability)
        {
            // One roll per call: with probability 0.3 the buff is applied when the roll is below
            // 0.3, and a probability of 0 never applies it.
            if (Random.Range(0f, 1f) >= probability)
            {
                return;
            }
            creature this_creature = null;
            // Searches up the parents so that a hit on a child collider, such as an enemy body,
            // still finds the owning creature; enemies are tried before the player.
            if (target.GetComponentInParent<enemy>() != null)
            {
                this_creature = target.GetComponentInParent<enemy>().this_enemy;
            }
            else if (target.GetComponentInParent<player_s>() != null)
            {
                this_creature = target.GetComponentInParent<player_s>().this_player;
            }
            // Targets with neither script get no buff.
            if (this_creature == null)
            {
                return;
            }
            // physical matches no case and adds nothing.
            switch (element)
            {
                case elements.fire:
                    buff.add_buff(this_creature.buff_list, buff_type.burn);
                    break;
                case elements.ice:
                    buff.add_buff(this_creature.buff_list, buff_type.shackles);
                    break;
                case elements.water:
                    buff.add_buff(this_creature.buff_list, buff_type.slow);
                    break;
                case elements.thunder:
                    buff.add_buff(this_creature.buff_list, buff_type.palsy);
                    break;
                case elements.wood:
                    buff.add_buff(this_creature.buff_list, buff_type.poison);
                    break;
            }
        }

        /// <summary>
        /// 等待wait_time秒后设置动画机的bool
        /// </summary>
        public static IEnumerator animator_set_bool_later(GameObject this_gameobject, string bool_name, bool value, float wait_time)
        {
            // Must be started with StartCoroutine on some MonoBehaviour, and the object must still
            // have an Animator when the wait ends.
            yield return new WaitForSeconds(wait_time);
            // GetComponent runs after the wait, so it acts on whatever Animator the object has at
            // that moment.
            this_gameobject.GetComponent<Animator>().SetBool(bool_name, value);
        }
    }
}
