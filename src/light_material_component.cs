/*
 * At start, gives this object's SpriteRenderer the player's light material in scenes whose name
 * contains the given text, and the player's default material in every other scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class light_material_component : MonoBehaviour{
    void Start(){
        if(judge_use_light_material()){
            gameObject.GetComponent<SpriteRenderer>().material=GameObject.Find("player").GetComponent<player_s>().light_material;
        }else{
            gameObject.GetComponent<SpriteRenderer>().material=GameObject.Find("player").GetComponent<player_s>().default_material;
        }
        
    }

    private bool judge_use_light_material(){
        // A case-sensitive substring match on the active scene's name.
        if(SceneManager.GetActiveScene().name.Contains("duanjianshanzhuang")){
            return true;
        }
        return false;
    }
}
