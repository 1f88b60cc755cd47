/*
 * Destroys its own object after a delay set by id: 1 waits 0.67 s, 2 waits 0.84 s.
 */
using UnityEngine;

public class effect_object : MonoBehaviour
{
    public int id = 0;
    private void Start()
    {
        switch (id)
        {
            //死斩效果
            case 1:Destroy(gameObject,0.67f);break;
            //盾击效果
            case 2:Destroy(gameObject,0.84f);break;
        }
    }
}
