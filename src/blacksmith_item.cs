/*
 * A button for the blacksmith screens. Its blacksmith_tag sets its role, and it holds one of three
 * things: a material item, a weapon arm_object or an accessory. Pressing it writes that entry's
 * rank-coloured name and description into the player's shared labels. Weapon and accessory entries
 * also rebuild the material slots under a named parent by cloning player_s.black_smith_item. The
 * clones are blacksmith_item buttons with role 2, filled from player_s.makings and
 * player_s.accessorys, and their counts are shown as sprites from player_s.numbers. Owned material
 * entries refresh their count digits each fixed step and remove themselves when the count runs
 * out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using gameobjects;

[AddComponentMenu("mycomponent/blacksmith_item")]
public class blacksmith_item : Button {
    /// <summary>
    /// Selects the role. 1 is an owned material whose count is drawn in the two digit images and
    /// which destroys itself at zero. 2 is a material slot clone made by OnPointerDown. 3 is a
    /// weapon in the upgrade list. 4 is an accessory in the forging list. Any value other than 1
    /// keeps both digit images fully transparent.
    /// </summary>
    [SerializeField]
    public int blacksmith_tag;
    [SerializeField]
    public Image item_image;
    [SerializeField]
    public arm_object this_armobject;
    [SerializeField]
    public item this_item;
    [SerializeField]
    public accessory this_accessory;
    [SerializeField]
    public Image ge_num;
    [SerializeField]
    public Image shi_num;
    [SerializeField]
    public player_s this_playerscript;
    protected override void Start(){
        // Rebinds the three display images to children 0, 1 and 2, replacing any Inspector values,
        // so the prefab must keep that child order. Children 3 to 5 are the required-material
        // backing that OnPointerDown turns on for slot clones.
        item_image=transform.GetChild(0).gameObject.GetComponent<Image>();
        ge_num=transform.GetChild(1).gameObject.GetComponent<Image>();
        shi_num=transform.GetChild(2).gameObject.GetComponent<Image>();
    }
    void FixedUpdate(){
        // Destroy takes effect only after the current update loop, so the rest of this step still
        // runs on the entry.
        if(blacksmith_tag==1&&this_item.num<=0){//如果是普通物品，且数量小于等于0，删除物体
            Destroy(gameObject);
        }
        // Refreshed by name lookup each fixed step; OnPointerDown and the helper methods read the
        // sprite tables and material lists through this field.
        this_playerscript=GameObject.Find("player").GetComponent<player_s>();
        // Every role but 1, and a role 1 entry with no item, keeps both digits at alpha 0.
        if(blacksmith_tag!=1){
            shi_num.color=new Color(1,1,1,0);
            ge_num.color=new Color(1,1,1,0);
            
        }else{
            if(!this_item){
                shi_num.color=new Color(1,1,1,0);
                ge_num.color=new Color(1,1,1,0);
            }else{
                display_num();
            }
        }
    }
    public override void OnPointerDown(PointerEventData eventData){
        // type is 0 for a material, 1 for a weapon and 2 for an accessory, checked in that order.
        // It stays -1 when none is set, and then both helpers clear their label to a null text.
        int type=-1;
        if(this_item){//材料
            type=0;
        }else if(this_armobject){//武器
            type=1;
        }else if(this_accessory){//配件
            type=2;
        }
        display_name(type);
        display_info(type);//显示信息
        // Only roles 4 and 3 rebuild material slots; a press on any other role just updates the
        // name and description.
        if(blacksmith_tag==4){//配件锻造栏
            player_s player_scripts=GameObject.Find("player").GetComponent<player_s>();
            player_scripts.clear_accessory_metrial();
            player_scripts.click_accessory=this_accessory.id;
            // The material slots are parented under a scene object found by name, so that object
            // has to exist when an accessory is pressed.
            Transform material_parent=GameObject.Find("合成配件材料").transform;
            GameObject slot1=null;
            GameObject slot2=null;
            // Each case lists the materials for one accessory id as makings indices. Case 5 uses a
            // single material, so slot2 stays null. An id with no case leaves slot1 null and the lines
            // after the switch fail.
            switch(this_accessory.id){
                // Each case clones the prefab once per material, sets the clone to role 2, makes
                // its image opaque, assigns the making and copies that making's sprite.
                case 1:
                    slot1=GameObject.Instantiate(player_scripts.black_smith_item,material_parent);
                    slot2=GameObject.Instantiate(player_scripts.black_smith_item,material_parent);
                    slot1.GetComponent<blacksmith_item>().blacksmith_tag=2;
                    slot1.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
                    slot1.GetComponent<blacksmith_item>().this_item=player_scripts.makings[1];
                    slot1.GetComponent<blacksmith_item>().item_image.sprite=slot1.GetComponent<blacksmith_item>().this_item.item_image;
                    // Set on the clone's child 5, which appears to be the required amount. Cases
                    // 2, 3, 4 and 7 set no sprite for slot2, and case 7 sets none for slot1 either.
                    slot1.transform.GetChild(5).GetComponent<Image>().sprite=this_playerscript.numbers[2];//数量

                    slot2.GetComponent<blacksmith_item>().blacksmith_tag=2;
                    slot2.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
                    slot2.GetComponent<blacksmith_item>().this_item=player_scripts.makings[2];
                    slot2.GetComponent<blacksmith_item>().item_image.sprite=slot2.GetComponent<blacksmith_item>().this_item.item_image;
                    slot2.transform.GetChild(5).GetComponent<Image>().sprite=this_playerscript.numbers[2];//数量
                    break;
                case 2:
                    slot1=GameObject.Instantiate(player_scripts.black_smith_item,material_parent);
                    slot2=GameObject.Instantiate(player_scripts.black_smith_item,material_parent);
                    slot1.GetComponent<blacksmith_item>().blacksmith_tag=2;
                    slot1.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
                    slot1.GetComponent<blacksmith_item>().this_item=player_scripts.makings[1];
                    slot1.GetComponent<blacksmith_item>().item_image.sprite=slot1.GetComponent<blacksmith_item>().this_item.item_image;
                    slot1.transform.GetChild(5).GetComponent<Image>().sprite=this_playerscript.numbers[2];//数量

                    slot2.GetComponent<blacksmith_item>().blacksmith_tag=2;
                    slot2.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
                    slot2.GetComponent<blacksmith_item>().this_item=player_scripts.makings[3];
                    slot2.GetComponent<blacksmith_item>().item_image.sprite=slot2.GetComponent<blacksmith_item>().this_item.item_image;
                    break;
                case 3:
                    slot1=GameObject.Instantiate(player_scripts.black_smith_item,material_parent);
                    slot2=GameObject.Instantiate(player_scripts.black_smith_item,material_parent);
                    slot1.GetComponent<blacksmith_item>().blacksmith_tag=2;
                    slot1.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
                    slot1.GetComponent<blacksmith_item>().this_item=player_scripts.makings[1];
                    slot1.GetComponent<blacksmith_item>().item_image.sprite=slot1.GetComponent<blacksmith_item>().this_item.item_image;
                    slot1.transform.GetChild(5).GetComponent<Image>().sprite=this_playerscript.numbers[2];//数量

                    slot2.GetComponent<blacksmith_item>().blacksmith_tag=2;
                    slot2.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
                    slot2.GetComponent<blacksmith_item>().this_item=player_scripts.makings[4];
                    slot2.GetComponent<blacksmith_item>().item_image.sprite=slot2.GetComponent<blacksmith_item>().this_item.item_image;
                    break;
                case 4:
                    slot1=GameObject.Instantiate(player_scripts.black_smith_item,material_parent);
                    slot2=GameObject.Instantiate(player_scripts.black_smith_item,material_parent);
                    slot1.GetComponent<blacksmith_item>().blacksmith_tag=2;
                    slot1.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
                    slot1.GetComponent<blacksmith_item>().this_item=player_scripts.makings[2];
                    slot1.GetComponent<blacksmith_item>().item_image.sprite=slot1.GetComponent<blacksmith_item>().this_item.item_image;
                    slot1.transform.GetChild(5).GetComponent<Image>().sprite=this_playerscript.numbers[2];//数量

                    slot2.GetComponent<blacksmith_item>().blacksmith_tag=2;
                    slot2.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
                    slot2.GetComponent<blacksmith_item>().this_item=player_scripts.makings[3];
                    slot2.GetComponent<blacksmith_item>().item_image.sprite=slot2.GetComponent<blacksmith_item>().this_item.item_image;
                    break;
                case 5:
                    slot1=GameObject.Instantiate(player_scripts.black_smith_item,material_parent);
                    slot1.GetComponent<blacksmith_item>().blacksmith_tag=2;
                    slot1.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
                    slot1.GetComponent<blacksmith_item>().this_item=player_scripts.makings[1];
                    slot1.transform.GetChild(5).GetComponent<Image>().sprite=this_playerscript.numbers[2];//数量
                    slot1.GetComponent<blacksmith_item>().item_image.sprite=slot1.GetComponent<blacksmith_item>().this_item.item_image;
                    break;
                case 6:
                    slot1=GameObject.Instantiate(player_scripts.black_smith_item,material_parent);
                    slot2=GameObject.Instantiate(player_scripts.black_smith_item,material_parent);
                    slot1.GetComponent<blacksmith_item>().blacksmith_tag=2;
                    slot1.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
                    slot1.GetComponent<blacksmith_item>().this_item=player_scripts.makings[2];
                    slot1.transform.GetChild(5).GetComponent<Image>().sprite=this_playerscript.numbers[2];//数量
                    slot1.GetComponent<blacksmith_item>().item_image.sprite=slot1.GetComponent<blacksmith_item>().this_item.item_image;
                    slot2.GetComponent<blacksmith_item>().blacksmith_tag=2;
                    slot2.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
                    slot2.GetComponent<blacksmith_item>().this_item=player_scripts.makings[4];
                    slot2.GetComponent<blacksmith_item>().item_image.sprite=slot2.GetComponent<blacksmith_item>().this_item.item_image;
                    break;
                case 7:
                    slot1=GameObject.Instantiate(player_scripts.black_smith_item,material_parent);
                    slot2=GameObject.Instantiate(player_scripts.black_smith_item,material_parent);
                    slot1.GetComponent<blacksmith_item>().blacksmith_tag=2;
                    slot1.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
                    slot1.GetComponent<blacksmith_item>().this_item=player_scripts.makings[3];
                    slot1.GetComponent<blacksmith_item>().item_image.sprite=slot1.GetComponent<blacksmith_item>().this_item.item_image;
                    slot2.GetComponent<blacksmith_item>().blacksmith_tag=2;
                    slot2.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
                    slot2.GetComponent<blacksmith_item>().this_item=player_scripts.makings[4];
                    slot2.GetComponent<blacksmith_item>().item_image.sprite=slot2.GetComponent<blacksmith_item>().this_item.item_image;
                    break;
            }
            // These steps run whatever the case. slot1 gets the background sprite and hidden
            // digits, and its own role 2 FixedUpdate keeps the digits hidden as well.
            slot1.GetComponent<Image>().sprite=player_scripts.accessory_metrial_background_sprite;
            slot1.GetComponent<blacksmith_item>().ge_num.color=new Color(1,1,1,0);
            slot1.GetComponent<blacksmith_item>().shi_num.color=new Color(1,1,1,0);

            //必需材料底板
            for(int nn=3;nn<6;nn++){
                slot1.transform.GetChild(nn).gameObject.SetActive(true);
            }
            // The owned count is drawn as the sprite numbers[num], so a making's num must be a
            // valid index into numbers; a making with num 2 shows numbers[2].
            slot1.transform.GetChild(4).GetComponent<Image>().sprite=this_playerscript.numbers[slot1.GetComponent<blacksmith_item>().this_item.num];//数量
            
            //检查是否为空
            if(slot2!=null){
                slot2.GetComponent<Image>().sprite=player_scripts.accessory_metrial_background_sprite;
                slot2.GetComponent<blacksmith_item>().ge_num.color=new Color(1,1,1,0);
                slot2.GetComponent<blacksmith_item>().shi_num.color=new Color(1,1,1,0);

                //必需材料底板
                for(int nn=3;nn<6;nn++){
                    slot2.transform.GetChild(nn).gameObject.SetActive(true);
                }
                slot2.transform.GetChild(4).GetComponent<Image>().sprite=this_playerscript.numbers[slot2.GetComponent<blacksmith_item>().this_item.num];//数量
            }
        }else if(blacksmith_tag==3){//武器打造栏
            //先清理材料栏
            this_playerscript.clear_arm_metrial();

            //创建三个物体
            GameObject slot1=GameObject.Instantiate(this_playerscript.black_smith_item,GameObject.Find("派生武器材料").transform);
            GameObject slot2=GameObject.Instantiate(this_playerscript.black_smith_item,GameObject.Find("派生武器材料").transform);
            GameObject slot3=GameObject.Instantiate(this_playerscript.black_smith_item,GameObject.Find("派生武器材料").transform);

            //设置材料栏
            this_playerscript.click_arm=this_armobject.id;
            // The two numbers are accessorys indices for the two accessory slots, for example
            // (4,3) for ids 15, 44 and 68. An id with no case leaves slot1 and slot2 as blank prefab
            // clones.
            switch (this_armobject.id){
                case 2:
                case 3:
                case 4:
                case 5:
                case 13:
                case 14:
                case 31:
                case 32:
                case 34:
                case 37:
                case 43:
                case 48:
                case 66:
                case 75:
                case 76:
                case 78:
                case 81:
                case 83:
                case 90:
                case 91:
                case 92:
                // Most ids ask for two of the same accessory, here accessorys[3] twice.
                // display_update_arm_accessory counts pieces already socketed in the current
                // weapon as owned, so with both sockets holding 3, each slot shows num+1.
                case 93: display_update_arm_accessory(slot1,slot2, 3,3);break;
                case 6:
                case 7:
                case 8:
                case 11: display_update_arm_accessory(slot1,slot2, 1,1);break;
                case 9:
                case 10:
                case 17:
                case 49:
                case 82:
                case 84: display_update_arm_accessory(slot1,slot2, 2,2);break;
                case 15:
                case 44:
                case 68:display_update_arm_accessory(slot1,slot2, 4,3);break;
                case 18:display_update_arm_accessory(slot1,slot2, 5,2);break;
                case 19:display_update_arm_accessory(slot1,slot2, 3,1);break;
                case 69:display_update_arm_accessory(slot1,slot2, 4,7);break;
                case 20:
                case 22:
                case 24:
                case 26:
                case 28:
                case 30:
                case 40:
                case 42:
                case 67:
                case 70:
                case 73:
                case 74: display_update_arm_accessory(slot1,slot2, 4,4);break;
                case 21:
                case 23:
                case 25:
                case 27: display_update_arm_accessory(slot1,slot2, 3,1);break;
                case 16:
                case 33:
                case 35:
                case 47:
                case 86:
                case 87:
                case 88:
                case 89: display_update_arm_accessory(slot1,slot2, 3,5);break;
                case 38:display_update_arm_accessory(slot1,slot2, 3,7);break;
                case 77:
                case 79:
                case 94:display_update_arm_accessory(slot1,slot2, 6,6);break;
                case 39:display_update_arm_accessory(slot1,slot2, 7,7);break;
                case 41:display_update_arm_accessory(slot1,slot2, 2,4);break;
                case 45:
                case 46:
                case 85:display_update_arm_accessory(slot1,slot2, 5,5);break;
                case 71:display_update_arm_accessory(slot1,slot2, 4,5);break;
                case 72:display_update_arm_accessory(slot1,slot2, 1,2);break;
            }
            // Runs for every id: all three slots get the background sprite and hidden digits.
            slot1.GetComponent<Image>().sprite=this_playerscript.accessory_metrial_background_sprite;
            slot1.GetComponent<blacksmith_item>().ge_num.color=new Color(1,1,1,0);
            slot1.GetComponent<blacksmith_item>().shi_num.color=new Color(1,1,1,0);
            slot2.GetComponent<Image>().sprite=this_playerscript.accessory_metrial_background_sprite;
            slot2.GetComponent<blacksmith_item>().ge_num.color=new Color(1,1,1,0);
            slot2.GetComponent<blacksmith_item>().shi_num.color=new Color(1,1,1,0);
            slot3.GetComponent<Image>().sprite=this_playerscript.accessory_metrial_background_sprite;
            slot3.GetComponent<blacksmith_item>().ge_num.color=new Color(1,1,1,0);
            slot3.GetComponent<blacksmith_item>().shi_num.color=new Color(1,1,1,0);

            //第三个物品
            slot3.GetComponent<blacksmith_item>().blacksmith_tag=2;
            slot3.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
            // The third slot asks for makings[5] whatever the weapon.
            slot3.GetComponent<blacksmith_item>().this_item=this_playerscript.makings[5];
            slot3.GetComponent<blacksmith_item>().item_image.sprite=this_playerscript.makings[5].item_image;
            for(int nn=3;nn<6;nn++){
                slot3.transform.GetChild(nn).gameObject.SetActive(true);
            }
            // Adds up the num amounts of the red-rank making entries in the bag. The total must
            // stay within the length of numbers.
            int red_making_num=0;
            foreach(item i in this_playerscript.real_bag.bag_item){//获取红色材料数量
                if(i.itemtype==item_type.making&&i.item_rank==ranks.red){
                    red_making_num+=i.num;
                }
            }
            // The red total is shown as one numbers sprite; red entries with num 1, 2 and 1 give
            // numbers[4].
            slot3.transform.GetChild(4).GetComponent<Image>().sprite=this_playerscript.numbers[red_making_num];//数量
        }
            
    }
    /// <summary>
    /// Splits the count into two bold digits, for example 37 gives 3 and 7. The tens digit is
    /// hidden below 10 and shown like the ones digit from 10 on. Counts of 100 or more index past
    /// a ten-digit table.
    /// </summary>
    void display_num(){
        int num=this_item.num;
        // In the step where the count reaches 0, FixedUpdate still calls this after its deferred
        // Destroy, so digit 0 is shown until the object goes.
        if(num-10<0){
            shi_num.color=new Color(1,1,1,0);
            ge_num.sprite=this_playerscript.blod_numbers[num];
        }else{
            // Copying ge_num's colour, rather than setting a fixed opaque one, makes the tens
            // digit follow whatever alpha the ones digit has.
            shi_num.color=ge_num.color;//十位和个位一样显示
            shi_num.sprite=this_playerscript.blod_numbers[(num/10)];
            // Integer division removes the tens: for 37, 37-(37/10)*10 = 37-30 = 7.
            ge_num.sprite=this_playerscript.blod_numbers[num-(num/10)*10];
        }
    }
    /// <summary>
    /// Writes the pressed entry's description into the player's shared black_smith_info label,
    /// which is looked up on every call.
    /// </summary>
    private void display_info(int type){
        my_text info=GameObject.Find("player").GetComponent<player_s>().black_smith_info;
        // Stays null for type -1, which clears the label.
        string this_info=null;
        switch(type){
            case 0:
                this_info=this_item.infomation;
                break;
            case 1:
                if(blacksmith_tag==3){//强化界面显示强化信息
                    this_info=this_armobject.update_text+"\n"+this_armobject.infomation;
                }else{//其余的显示原信息
                    this_info=this_armobject.infomation;
                }
                break;
            case 2:
                this_info=this_accessory.infomation;
                break;
        }
        info.text=this_info;
    }
    /// <summary>
    /// Colours the shared name label by the entry's rank, then sets its name. Both switches must
    /// cover the same types, and type -1 leaves the colour of rank white and a null name.
    /// </summary>
    private void display_name(int type){
        my_text name_label=GameObject.Find("player").GetComponent<player_s>().black_smith_name;
        ranks rank=ranks.white;
        switch(type){
            case 0:
                rank=this_item.item_rank;
                break;
            case 1:
                rank=this_armobject.rank;
                break;
            case 2:
                rank=this_accessory.item_rank;
                break;
        }
        name_label.color=rank_color.get_rank_color(rank);
        string this_name=null;
        switch(type){
            case 0:
                this_name=this_item.itemname;
                break;
            case 1:
                this_name=this_armobject.arm_name;
                break;
            case 2:
                this_name=this_accessory.itemname;
                break;
        }
        name_label.text=this_name;
    }
    /// <summary>
    /// Fills two slot clones with accessorys[c1] and accessorys[c2] and shows for each how many the
    /// player has. A piece already socketed in the weapon, read from the scene object named arm, is
    /// counted as owned.
    /// </summary>
    void display_update_arm_accessory(GameObject a1,GameObject a2,int c1,int c2){
        a1.GetComponent<blacksmith_item>().blacksmith_tag=2;
        a1.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
        a1.GetComponent<blacksmith_item>().this_accessory=this_playerscript.accessorys[c1];
        a1.GetComponent<blacksmith_item>().item_image.sprite=a1.GetComponent<blacksmith_item>().this_accessory.item_image;
        a2.GetComponent<blacksmith_item>().blacksmith_tag=2;
        a2.GetComponent<blacksmith_item>().item_image.color=new Color(1,1,1,1);
        a2.GetComponent<blacksmith_item>().this_accessory=this_playerscript.accessorys[c2];
        a2.GetComponent<blacksmith_item>().item_image.sprite=a2.GetComponent<blacksmith_item>().this_accessory.item_image;

        //必需材料底板
        for(int nn=3;nn<6;nn++){
            a1.transform.GetChild(nn).gameObject.SetActive(true);
            a2.transform.GetChild(nn).gameObject.SetActive(true);
        }
        //数量
        int accessory1_id=GameObject.Find("arm").GetComponent<arm>().accessory1;
        int accessory2_id=GameObject.Find("arm").GetComponent<arm>().accessory2;
        // With only accessory1 holding 3 and c1=c2=3, a1 shows num+1 and zeroes accessory1_id, so
        // a2 finds no match and shows num. With both sockets holding 3, both slots show num+1.
        if(c1==accessory1_id||c1==accessory2_id){//武器已经镶嵌了这种配件
            // When both sockets match c1, accessory1 is the one used, which leaves accessory2 for
            // the c2 check.
            if(c1==accessory1_id){
                accessory1_id=0;
                a1.transform.GetChild(4).GetComponent<Image>().sprite=this_playerscript.numbers[
                    this_playerscript.accessorys[c1].num+1];//数量
            }else if(c1==accessory2_id){
                accessory2_id=0;
                a1.transform.GetChild(4).GetComponent<Image>().sprite=this_playerscript.numbers[
                    this_playerscript.accessorys[c1].num+1];//数量
            }
            
        }else{
            a1.transform.GetChild(4).GetComponent<Image>().sprite=this_playerscript.numbers[
                this_playerscript.accessorys[c1].num];//数量
        }

        //检查第二个是否已经装备了两件配件中的一个
        if(c2==accessory1_id||c2==accessory2_id){//武器已经镶嵌了这种配件
            if(c2==accessory1_id){
                accessory1_id=0;
                a2.transform.GetChild(4).GetComponent<Image>().sprite=this_playerscript.numbers[
                    this_playerscript.accessorys[c2].num+1];//数量
            }else if(c2==accessory2_id){
                accessory2_id=0;
                a2.transform.GetChild(4).GetComponent<Image>().sprite=this_playerscript.numbers[
                    this_playerscript.accessorys[c2].num+1];//数量
            }
            
        }else{
            a2.transform.GetChild(4).GetComponent<Image>().sprite=this_playerscript.numbers[
                this_playerscript.accessorys[c2].num];//数量
        }
    }
}
