/*
 * Builds this object's bazi_ data from its GameObject in Awake.
 */
using UnityEngine;

public class bazi : MonoBehaviour
{
    public gameobjects.bazi_ this_bazi;
    void Awake()
    {
        this_bazi = new gameobjects.bazi_(gameObject);
    }

}
