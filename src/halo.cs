/*
 * Applies an area effect to colliders inside this trigger. Entering adds a change and leaving
 * takes the same amount back, so the net change is zero once a collider has both entered and left.
 * The kind of effect comes from this_halo_type, and none does nothing.
 */
using UnityEngine;
using gameobjects;
public class halo : MonoBehaviour
{
    public enum halo_type { none, shizao_halo, manyouguo_halo }
    public halo_type this_halo_type;
    private void OnTriggerEnter2D(Collider2D other)
    {
        halo_run(other, this_halo_type, 1);
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        halo_run(other, this_halo_type, -1);
    }
    private void halo_run(Collider2D other, halo_type this_halotype, int add_remove_int)
    {
        switch (this_halo_type)
        {
            case halo_type.shizao_halo:
                {
                    if (add_remove_int > 0)
                    {
                        // Only colliders tagged Enemy with an enemy component on themselves or a
                        // parent get +0.2 attack speed and move speed. An enemy with several such
                        // colliders is changed once per collider.
                        if (other.gameObject.GetComponentInParent<enemy>() != null && other.CompareTag("Enemy"))
                        {
                            other.gameObject.GetComponentInParent<enemy>().this_enemyzengyi.attackspeed += 0.2f;
                            other.gameObject.GetComponentInParent<enemy>().this_enemyzengyi.movespeed += 0.2f;
                        }
                    }
                    else
                    {
                        if (other.gameObject.GetComponentInParent<enemy>() != null && other.CompareTag("Enemy"))
                        {
                            other.gameObject.GetComponentInParent<enemy>().this_enemyzengyi.attackspeed -= 0.2f;
                            other.gameObject.GetComponentInParent<enemy>().this_enemyzengyi.movespeed -= 0.2f;
                        }
                    }

                    break;
                }
            case halo_type.manyouguo_halo:
                {
                    if (add_remove_int > 0)
                    {
                        // The player loses 0.1 move speed while inside and gets it back on exit.
                        // This again applies only to colliders tagged Player with a player_s on
                        // themselves or a parent.
                        if (other.gameObject.GetComponentInParent<player_s>() != null && other.CompareTag("Player"))
                        {
                            other.gameObject.GetComponentInParent<player_s>().this_zengyi.movespeed -= 0.1f;
                        }
                    }
                    else
                    {
                        if (other.gameObject.GetComponentInParent<player_s>() != null && other.CompareTag("Player"))
                        {
                            other.gameObject.GetComponentInParent<player_s>().this_zengyi.movespeed += 0.1f;
                        }
                    }
                    break;
                }

        }
    }
}
