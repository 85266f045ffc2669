/*
 * Runs a study-room decorating scene with eight furniture slots (floor, wall, chair, table, book,
 * lamp, painting, plant), filled in a fixed chain where placing one reveals the sign for the next.
 * Picking a sprite from a category panel calls the matching *_change method. That method flies the
 * item in with a DOTween move and stores an unlocked flag and the sprite's name in PlayerPrefs,
 * which Start reads back to rebuild the room on the next load. panel_open and close_all_col share
 * the list_on_check flag and turn item colliders off while a panel is open, and OK and ok1 turn
 * them back on. Locked choices go through LockIcon, then Coin or a reward callback, which store a
 * key named after the lock object that locks() reads to unlock Sign entries; coins live in the
 * "revenue" PlayerPrefs int.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using DG.Tweening;

public class Studyroom : MonoBehaviour {
    /// <summary>
    /// One open/closed flag shared by all eight category panels, so a second panel_open call with
    /// any index closes whatever is open instead of switching to another panel.
    /// </summary>
    bool list_on_check;
    /// <summary>
    /// Counts OK calls to rotate through three cheer sounds; it goes back to 0 after the third.
    /// </summary>
    int cheer_count;
    public GameObject Coin_text;
    public Sprite[] table_list, chair_list, floor_list, book_list, wall_list, lamp_list, painting_list, plant_list;
    public GameObject table_panel, chair_panel, floor_panel, book_panel, wall_panel, lamp_panel, painting_panel, plant_panel;
    public GameObject table_sign, chair_sign, floor_sign, book_sign, wall_sign, lamp_sign, painting_sign, plant_sign;
    /// <summary>
    /// Indexed in step with the "lockIcon_st" + index PlayerPrefs keys, and each entry's child at
    /// index 2 is treated as its lock overlay by locks().
    /// </summary>
    public GameObject[] Sign;
    /// <summary>
    /// Coin_purchazed's text doubles as the current price: LockIcon writes it and Coin parses it
    /// back with int.Parse, so it must hold only digits.
    /// </summary>
    public GameObject Purchaze_Pannel, Coin_purchazed,  Not_Purched, Purched_text;
    public GameObject table, chair, Floor, Book, wall, Lamp, painting, Plant,girl,pop,text;
    /// <summary>
    /// Keys zeroed by restat; the _icon keys are the per-slot unlocked flags and the _change keys
    /// hold the sprite names written by the *_change methods.
    /// </summary>
    string[] prefnames = { "floor_icon7", "floor_change7", "wall_icon8", "wall_change8", "chair_icon8", "chair_change8", "table_icon9", "table_change9", "book_icon9", "book_change9", "lamp_icon9", "lamp_change9", "painting_icon9", "painting_change9" , "plant_change9" , "plant_icon9" };
    void Start() {
        // Coins exist only as the "revenue" PlayerPrefs int; GetInt returns 0 for a key that was
        // never set, so a first run shows 0.
        Coin_text.GetComponent<tk2dTextMesh>().text = PlayerPrefs.GetInt("revenue").ToString();
        // Written on every load, so locks() always unlocks Sign[0].
        PlayerPrefs.SetInt("lockIcon_st0",1);
        GameObject.Find("bg_sound").GetComponent<AudioSource>().mute = false;
        // Until a floor has been chosen once, the floor sign's button and the floor collider stay
        // off; ok() is what turns them back on.
        if (PlayerPrefs.GetInt("floor_icon7") != 1) {     
            floor_sign.GetComponent<tk2dButton>().enabled = false;
            Floor.GetComponent<BoxCollider>().enabled = false;
        }

        // Each block below restores one slot from its saved flag and then shows the next slot's
        // sign, in the order floor, wall, chair, table, book, lamp, painting, plant, so a set flag
        // reveals the following sign even when that later slot was never filled.
        if (PlayerPrefs.GetInt("floor_icon7") == 1){
            Helper.Instance.enable_disable_objects(floor_sign, false, 0);
            Helper.Instance.enable_disable_objects(wall_sign, true, 0);
            Floor.GetComponent<BoxCollider>().enabled = true;
            if (PlayerPrefs.GetString("floor_change7") != null){
                // Restoring matches by sprite name, so names within one list must be unique.
                for (int i = 0; i < floor_list.Length; i++){
                    if (PlayerPrefs.GetString("floor_change7") == floor_list[i].name){
                        // When no saved name matches, the object's sprite and active state stay as
                        // the scene set them.
                        Floor.GetComponent<SpriteRenderer>().sprite = floor_list[i];
                        Floor.SetActive(true);
                        Debug.Log(Floor.GetComponent<SpriteRenderer>().sprite.name);
                    }
                }
            }
        }

        if (PlayerPrefs.GetInt("wall_icon8") == 1){           
            Helper.Instance.enable_disable_objects(wall_sign, false, 0);
            Helper.Instance.enable_disable_objects(chair_sign, true, 0);
            wall.GetComponent<BoxCollider>().enabled = true;
            if (PlayerPrefs.GetString("wall_change8") != null){
                for (int i = 0; i < wall_list.Length; i++){
                    if (PlayerPrefs.GetString("wall_change8") == wall_list[i].name){
                        wall.GetComponent<SpriteRenderer>().sprite = wall_list[i];
                        wall.SetActive(true);
                        Debug.Log(wall.GetComponent<SpriteRenderer>().sprite.name);
                    }
                }              
            }
        }

        if (PlayerPrefs.GetInt("chair_icon8") == 1){        
            Helper.Instance.enable_disable_objects(chair_sign, false, 0);
            Helper.Instance.enable_disable_objects(table_sign, true, 0);
            chair.GetComponent<BoxCollider>().enabled = true;
            if (PlayerPrefs.GetString("chair_change8") != null){
                for (int i = 0; i < chair_list.Length; i++){
                    if (PlayerPrefs.GetString("chair_change8") == chair_list[i].name){
                        chair.GetComponent<SpriteRenderer>().sprite = chair_list[i];
                        chair.SetActive(true);
                        Debug.Log(chair.GetComponent<SpriteRenderer>().sprite.name);
                    }
                }            
            }
        }

        if (PlayerPrefs.GetInt("table_icon9") == 1){
            Helper.Instance.enable_disable_objects(table_sign, false, 0);
            Helper.Instance.enable_disable_objects(book_sign, true, 0);
            table.GetComponent<BoxCollider>().enabled = true;
            if (PlayerPrefs.GetString("table_change9") != null){
                for (int i = 0; i < table_list.Length; i++){
                    if (PlayerPrefs.GetString("table_change9") == table_list[i].name){
                        table.GetComponent<SpriteRenderer>().sprite = table_list[i];
                        table.SetActive(true);
                        Debug.Log(table.GetComponent<SpriteRenderer>().sprite.name);
                    }
                }
            }
        }

        if (PlayerPrefs.GetInt("book_icon9") == 1){
            Helper.Instance.enable_disable_objects(book_sign, false, 0);
            Helper.Instance.enable_disable_objects(lamp_sign, true, 0);
            Book.GetComponent<BoxCollider>().enabled = true;
            if (PlayerPrefs.GetString("book_change9") != null){
                for (int i = 0; i < book_list.Length; i++){
                    if (PlayerPrefs.GetString("book_change9") == book_list[i].name){
                        Book.GetComponent<SpriteRenderer>().sprite = book_list[i];
                        Book.SetActive(true);
                        Debug.Log(table.GetComponent<SpriteRenderer>().sprite.name);
                    }
                }
            }
        }

        if (PlayerPrefs.GetInt("lamp_icon9") == 1){
            Helper.Instance.enable_disable_objects(lamp_sign, false, 0);
            Helper.Instance.enable_disable_objects(painting_sign, true, 0);
            Lamp.GetComponent<BoxCollider>().enabled = true;
            if (PlayerPrefs.GetString("lamp_change9") != null){
                for (int i = 0; i < lamp_list.Length; i++){
                    if (PlayerPrefs.GetString("lamp_change9") == lamp_list[i].name){
                        Lamp.GetComponent<SpriteRenderer>().sprite = lamp_list[i];
                        Lamp.SetActive(true);
                        Debug.Log(Lamp.GetComponent<SpriteRenderer>().sprite.name);
                    }
                }             
            }
        }

        if (PlayerPrefs.GetInt("painting_icon9") == 1){               
            Helper.Instance.enable_disable_objects(painting_sign, false, 0);
            Helper.Instance.enable_disable_objects(plant_sign, true, 0);
            painting.GetComponent<BoxCollider>().enabled = true;
            if (PlayerPrefs.GetString("painting_change9") != null){
                for (int i = 0; i < painting_list.Length; i++){
                    if (PlayerPrefs.GetString("painting_change9") == painting_list[i].name){
                        painting.GetComponent<SpriteRenderer>().sprite = painting_list[i];
                        painting.SetActive(true);
                        Debug.Log(painting.GetComponent<SpriteRenderer>().sprite.name);
                    }
                }
            }
        }

        // Plant is last in the chain, so its block reveals no further sign.
        if (PlayerPrefs.GetInt("plant_icon9") == 1){                    
            Helper.Instance.enable_disable_objects(plant_sign, false, 0);
            Plant.GetComponent<BoxCollider>().enabled = true;
            if (PlayerPrefs.GetString("plant_change9") != null){
                for (int i = 0; i < plant_list.Length; i++){
                    if (PlayerPrefs.GetString("plant_change9") == plant_list[i].name){
                        Plant.GetComponent<SpriteRenderer>().sprite = plant_list[i];
                        Plant.SetActive(true);
                        Debug.Log(Plant.GetComponent<SpriteRenderer>().sprite.name);
                    }
                }
            }
    }
        // Started by name, so the string must match the locks coroutine exactly.
        StartCoroutine("locks");
    }


    /// <summary>
    /// Runs once, 0.2 s after Start. For each index whose key is 1 it hides the lock child's
    /// button, renderer and collider and enables the Sign's own button. Example: after Coin stores
    /// "lockIcon_st3" = 1, the next load unlocks Sign[3].
    /// </summary>
    IEnumerator locks(){
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < Sign.Length; i++)
        {
            // Reads the "lockIcon_st" + index keys that a purchase stores under the lock object's
            // own name, see Coin().
            if (PlayerPrefs.GetInt("lockIcon_st" + i) == 1){
                // GetChild(2) throws if a Sign has fewer than three children.
                Sign[i].transform.GetChild(2).GetComponent<tk2dButton>().enabled = false;
                Sign[i].transform.GetChild(2).GetComponent<SpriteRenderer>().enabled = false;
                Sign[i].transform.GetChild(2).GetComponent<BoxCollider>().enabled = false;
                // The parent of that child is Sign[i] itself, so this enables the Sign's own
                // button.
                Sign[i].transform.GetChild(2).parent.GetComponent<tk2dButton>().enabled = true;
            }   
        }
    }

    /// <summary>
    /// Undoes the lock that Start puts on the floor sign and the floor collider, 0.2 s after being
    /// started.
    /// </summary>
    IEnumerator ok() {
        yield return new WaitForSeconds(0.2f);
        floor_sign.GetComponent<tk2dButton>().enabled = true;
        Floor.GetComponent<BoxCollider>().enabled = true;
    }
	void Update()
    {
        // On Android the system back button arrives as Escape. GetKeyDown is true only on the
        // frame it is pressed, so a held key goes back once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Application.LoadLevel loads by scene name, so "selection" must be in the build's
            // scene list.
            Application.LoadLevel("selection");
        }
    }

    /// <summary>
    /// Plays one of three cheer sounds in turn. It then waits 0.5 s, re-enables all eight item
    /// colliders that close_all_col turned off, and 0.2 s later clears list_on_check and hides
    /// every panel. Example: the first three calls play the three clips and reset the count, so a
    /// fourth call plays the first clip again.
    /// </summary>
    IEnumerator OK()
    {
        cheer_count = cheer_count + 1;
        if (cheer_count == 1)
        {
            GameObject.Find("amazing (1)").GetComponent<AudioSource>().Play();
        }        

        if (cheer_count == 2)
        {
            GameObject.Find("cool (1)").GetComponent<AudioSource>().Play();
        }

        if (cheer_count == 3)
        {
            GameObject.Find("perfect_02 (1)").GetComponent<AudioSource>().Play();
            cheer_count = 0;
        }
        yield return new WaitForSeconds(0.5f);
        Floor.GetComponent<BoxCollider>().enabled = true;
        wall.GetComponent<BoxCollider>().enabled = true;
        chair.GetComponent<BoxCollider>().enabled = true;
        table.GetComponent<BoxCollider>().enabled = true;
        Book.GetComponent<BoxCollider>().enabled = true;
        Plant.GetComponent<BoxCollider>().enabled = true;
        Lamp.GetComponent<BoxCollider>().enabled = true;
        painting.GetComponent<BoxCollider>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        // The flag is cleared last, so a panel_open call during the waits still sees a panel as
        // open and closes instead of opening.
        list_on_check = false;
        close_all_panel();
    }

    /// <summary>
    /// Toggles one category panel: 1 to 8 map to floor, wall, chair, table, book, lamp, painting
    /// and plant, and 9 opens the painting panel. Opening first closes every panel and every item
    /// collider. Closing hides all panels but leaves colliders off until OK or ok1 re-enables them.
    /// Any other index does nothing.
    /// </summary>
    public void panel_open(int x) {
        if (x == 1) {
            if (!list_on_check) {
                close_all_panel();
                // Colliders go off so taps on the room items do not reach them while a choice list
                // is shown.
                close_all_col();       
                floor_panel.SetActive(true);
                list_on_check = true;
            }
            else {
                close_all_panel();          
                floor_panel.SetActive(false);
                list_on_check = false;
            }
            return;
        }
        if (x == 2)
        {
            if (!list_on_check)
            {
                close_all_panel();
                close_all_col();
                wall_panel.SetActive(true);
                list_on_check = true;
            }
            else
            {
                close_all_panel();            
                wall_panel.SetActive(false);
                list_on_check = false;
            }
            return;
        }
        if (x == 3)
        {
            if (!list_on_check)
            {
                close_all_panel();
                close_all_col();
                chair_panel.SetActive(true);
                list_on_check = true;
            }
            else
            {
                close_all_panel();              
                chair_panel.SetActive(false);
                list_on_check = false;
            }
            return;
        }

        if (x == 4)
        {
            if (!list_on_check)
            {
                close_all_panel();
                close_all_col();
                table_panel.SetActive(true);
                list_on_check = true;
            }
            else
            {
                close_all_panel();
                table_panel.SetActive(false);
                list_on_check = false;
            }
            return;
        }

        if (x == 5)
        {
            if (!list_on_check)
            {
                close_all_panel();
                close_all_col();
                book_panel.SetActive(true);
                list_on_check = true;
            }
            else
            {
                close_all_panel();
                book_panel.SetActive(false);
                list_on_check = false;
            }
            return;
        }

        if (x == 6)
        {
            if (!list_on_check)
            {
                close_all_panel();
                close_all_col();
                lamp_panel.SetActive(true);
                list_on_check = true;
            }
            else
            {
                close_all_panel();
                lamp_panel.SetActive(false);
                list_on_check = false;
            }
            return;
        }

        if (x == 7)
        {
            if (!list_on_check)
            {
                close_all_panel();
                close_all_col();
                painting_panel.SetActive(true);
                list_on_check = true;
            }
            else
            {
                close_all_panel();
                painting_panel.SetActive(false);
                list_on_check = false;
            }
            return;
        }
        if (x == 8)
        {
            if (!list_on_check)
            {
                close_all_panel();
                close_all_col();
                plant_panel.SetActive(true);
                list_on_check = true;
            }
            else
            {
                close_all_panel();
                plant_panel.SetActive(false);
                list_on_check = false;
            }
            return;
        }
        if (x == 9)
        {
            if (!list_on_check)
            {
                close_all_panel();
                close_all_col();
                painting_panel.SetActive(true);
                list_on_check = true;
            }
            else
            {
                close_all_panel();
                list_on_check = false;
            }
            return;
        }
    }

    /// <summary>
    /// Turns off the colliders of all eight items; nothing in this method turns them back on.
    /// </summary>
    void close_all_col()
    {
        Floor.GetComponent<BoxCollider>().enabled = false;
        wall.GetComponent<BoxCollider>().enabled = false;
        chair.GetComponent<BoxCollider>().enabled = false;
        table.GetComponent<BoxCollider>().enabled = false;
        Book.GetComponent<BoxCollider>().enabled = false;
        Lamp.GetComponent<BoxCollider>().enabled = false;
        painting.GetComponent<BoxCollider>().enabled = false;
        Plant.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Hides every category panel without touching list_on_check, so callers set the flag
    /// themselves.
    /// </summary>
    void close_all_panel(){
        floor_panel.SetActive(false);
        wall_panel.SetActive(false);
        chair_panel.SetActive(false);
        table_panel.SetActive(false);
        book_panel.SetActive(false);
        lamp_panel.SetActive(false);
        painting_panel.SetActive(false);
        plant_panel.SetActive(false);
    }

    /// <summary>
    /// Places floor sprite i with a fly-in. Random.Range(1, 4) on ints returns 1, 2 or 3 because
    /// the upper bound is exclusive, and that picks a left, top or right start point. DOLocalMove
    /// then tweens to the fixed slot over 0.5 s. Example: a = 3 starts at (10, 0) and moves to
    /// (-0.3, -2.51). i must be a valid index into floor_list.
    /// </summary>
    public void Floor_change(int i){
        int a = UnityEngine.Random.Range(1, 4);
        Floor.SetActive(true);
        floor_sign.SetActive(false);
        if (a == 1){
            Floor.transform.localPosition = new Vector2(-10.00f, 0f);
        }
        if (a == 2){
            Floor.transform.localPosition = new Vector2(-0.2887959f, 2.00f);
        }
        if (a == 3){
            Floor.transform.localPosition = new Vector2(10.00f, 0f);
        }
        // The sprite swap below happens in the same frame the tween starts, so the new sprite is
        // what moves.
        Floor.transform.DOLocalMove(new Vector2(-0.3f, -2.51f), 0.5f);
        Floor.GetComponent<SpriteRenderer>().sprite = floor_list[i];
        // Saves the flag and the sprite's name that Start reads back; the name is stored rather
        // than i, so reordering floor_list does not change a saved choice.
        PlayerPrefs.SetInt("floor_icon7", 1);
        PlayerPrefs.SetString("floor_change7", Floor.GetComponent<SpriteRenderer>().sprite.name);
        Debug.Log(Floor.GetComponent<SpriteRenderer>().sprite.name);  
        // GameObject.Find returns only active objects, so the sparkle object must be active in the
        // scene or GetComponent is called on null and throws.
        GameObject.Find("floor_sparkle").GetComponent<ParticleSystem>().Play();
        // The next sign appears only while the wall has no sprite, so choosing a floor again after
        // the wall is placed does not bring the wall sign back.
        if (wall.GetComponent<SpriteRenderer>().sprite == null){
            Helper.Instance.enable_disable_objects(wall_sign, true, 1.5f);
        }
    }


    /// <summary>
    /// Runs the same fly-in and save steps as Floor_change for the wall slot, ending at (-0.3,
    /// 0.36), then checks whether the chair is still empty.
    /// </summary>
    public void Wall_change(int i){
        int a = UnityEngine.Random.Range(1, 4);
        wall.SetActive(true);
        wall_sign.SetActive(false);
        if (a == 1)
        {
            wall.transform.localPosition = new Vector2(-10.00f, 0f);
        }
        if (a == 2)
        {
            wall.transform.localPosition = new Vector2(-0.2887959f, 2.00f);
        }
        if (a == 3)
        {
            wall.transform.localPosition = new Vector2(10.00f, 0f);
        }
        wall.transform.DOLocalMove(new Vector2(-0.3f, 0.36f), 0.5f);
        wall.GetComponent<SpriteRenderer>().sprite = wall_list[i];
        PlayerPrefs.SetInt("wall_icon8", 1);
        PlayerPrefs.SetString("wall_change8", wall.GetComponent<SpriteRenderer>().sprite.name);
        Debug.Log(wall.GetComponent<SpriteRenderer>().sprite.name);       
        GameObject.Find("wall_sparkle").GetComponent<ParticleSystem>().Play();
        if (chair.GetComponent<SpriteRenderer>().sprite == null){
            Helper.Instance.enable_disable_objects(chair_sign, true, 1.5f);
        }
    }
    /// <summary>
    /// Chair version of the same steps, ending at (-1.44, -1.86). It plays the "sofa_sparkle"
    /// particles and reveals the table sign while the table has no sprite.
    /// </summary>
    public void Chair_change(int i) {
        int a = UnityEngine.Random.Range(1, 4);
        chair.SetActive(true);
        chair_sign.SetActive(false);
        if (a == 1)
        {
            chair.transform.localPosition = new Vector2(-10.00f, 0f);
        }
        if (a == 2)
        {
            chair.transform.localPosition = new Vector2(-0.2887959f, 2.00f);
        }
        if (a == 3)
        {
            chair.transform.localPosition = new Vector2(10.00f, 0f);
        }
        chair.transform.DOLocalMove(new Vector2(-1.44f, -1.86f), 0.5f);
        chair.GetComponent<SpriteRenderer>().sprite = chair_list[i];
        PlayerPrefs.SetInt("chair_icon8", 1);
        PlayerPrefs.SetString("chair_change8", chair.GetComponent<SpriteRenderer>().sprite.name);
        Debug.Log(chair.GetComponent<SpriteRenderer>().sprite.name);
        GameObject.Find("sofa_sparkle").GetComponent<ParticleSystem>().Play();
        if (table.GetComponent<SpriteRenderer>().sprite == null)
        {
            Helper.Instance.enable_disable_objects(table_sign, true, 1.5f);
        }
    }

    /// <summary>
    /// Table version of the same steps, ending at (-1.59, -1.05) and revealing the book sign while
    /// the book has no sprite.
    /// </summary>
    public void Table_change(int i)
    {
        int a = UnityEngine.Random.Range(1, 4);
        table.SetActive(true);
        table_sign.SetActive(false);
        if (a == 1)
        {
            table.transform.localPosition = new Vector2(-10.00f, 0f);
        }
        if (a == 2)
        {
            table.transform.localPosition = new Vector2(-0.2887959f, 2.00f);
        }
        if (a == 3)
        {
            table.transform.localPosition = new Vector2(10.00f, 0f);
        }
        table.transform.DOLocalMove(new Vector2(-1.59f, -1.05f), 0.5f);
        table.GetComponent<SpriteRenderer>().sprite = table_list[i];
        PlayerPrefs.SetInt("table_icon9", 1);
        PlayerPrefs.SetString("table_change9", table.GetComponent<SpriteRenderer>().sprite.name);
        Debug.Log(table.GetComponent<SpriteRenderer>().sprite.name);
        GameObject.Find("table_sparkle").GetComponent<ParticleSystem>().Play();
       
        if (Book.GetComponent<SpriteRenderer>().sprite == null){
            Helper.Instance.enable_disable_objects(book_sign, true, 1.5f);
        }
    }

    /// <summary>
    /// Book version of the same steps. Its start points sit low, near y = -4.8, and it ends at
    /// (2.04, 0.41), then reveals the lamp sign while the lamp is empty.
    /// </summary>
    public void Book_change(int i)
    {
        int a = UnityEngine.Random.Range(1, 4);
        Book.SetActive(true);
        book_sign.SetActive(false);
        if (a == 1)
        {
            Book.transform.localPosition = new Vector2(-10.17f, -4.81f);
        }
        if (a == 2)
        {
            Book.transform.localPosition = new Vector2(-0.2887959f, -4.61f);
        }
        if (a == 3)
        {
            Book.transform.localPosition = new Vector2(10.00f, -4.81f);
        }
        Book.transform.DOLocalMove(new Vector2(2.04f, 0.41f), 0.5f);
        Book.GetComponent<SpriteRenderer>().sprite = book_list[i];
        PlayerPrefs.SetInt("book_icon9", 1);
        PlayerPrefs.SetString("book_change9", Book.GetComponent<SpriteRenderer>().sprite.name);
        Debug.Log(Book.GetComponent<SpriteRenderer>().sprite.name);
        GameObject.Find("tv_sparkle").GetComponent<ParticleSystem>().Play();
        if (Lamp.GetComponent<SpriteRenderer>().sprite == null){
            Helper.Instance.enable_disable_objects(lamp_sign, true, 1.5f);
        }
    }

    /// <summary>
    /// Lamp version of the same steps with its own start points, ending at (-4.24, -1.03) and
    /// revealing the painting sign while the painting is empty.
    /// </summary>
    public void Lamp_change(int i)
    {
        int a = UnityEngine.Random.Range(1, 4);
        Lamp.SetActive(true);
        lamp_sign.SetActive(false);
        if (a == 1)
        {
            Lamp.transform.localPosition = new Vector2(1.68f, -1.74f);
        }
        if (a == 2)
        {
            Lamp.transform.localPosition = new Vector2(0.00f, -4.61f);
        }
        if (a == 3)
        {
            Lamp.transform.localPosition = new Vector2(10.00f, -4.81f);
        }
        Lamp.transform.DOLocalMove(new Vector2(-4.24f, -1.03f), 0.5f);
        Lamp.GetComponent<SpriteRenderer>().sprite = lamp_list[i];
        PlayerPrefs.SetInt("lamp_icon9", 1);
        PlayerPrefs.SetString("lamp_change9", Lamp.GetComponent<SpriteRenderer>().sprite.name);
        Debug.Log(Lamp.GetComponent<SpriteRenderer>().sprite.name);
        GameObject.Find("vase_sparkle").GetComponent<ParticleSystem>().Play();
        if (painting.GetComponent<SpriteRenderer>().sprite == null){
            Helper.Instance.enable_disable_objects(painting_sign, true, 1.5f);
        }
    }

    /// <summary>
    /// Painting version of the same steps. Two of its start points are high at y = 4.09, it ends at
    /// (-3.38, 1.2) and reveals the plant sign while the plant is empty.
    /// </summary>
    public void painting_change(int i)
    {
        int a = UnityEngine.Random.Range(1, 4);
        painting.SetActive(true);
        painting_sign.SetActive(false);
        if (a == 1)
        {
            painting.transform.localPosition = new Vector2(-10.00f, 4.09f);
        }
        if (a == 2)
        {
            painting.transform.localPosition = new Vector2(-0.2887959f, -4.61f);
        }
        if (a == 3)
        {
            painting.transform.localPosition = new Vector2(10.00f, 4.09f);
        }
        painting.transform.DOLocalMove(new Vector2(-3.38f, 1.2f), 0.5f);
        painting.GetComponent<SpriteRenderer>().sprite = painting_list[i];
        PlayerPrefs.SetInt("painting_icon9", 1);
        PlayerPrefs.SetString("painting_change9", painting.GetComponent<SpriteRenderer>().sprite.name);
        Debug.Log(painting.GetComponent<SpriteRenderer>().sprite.name);
        GameObject.Find("painting_sparkle").GetComponent<ParticleSystem>().Play();
        if (Plant.GetComponent<SpriteRenderer>().sprite == null){
            Helper.Instance.enable_disable_objects(plant_sign, true, 1.5f);
        }
    }
    /// <summary>
    /// Last slot in the chain: the same steps as the others, ending at (1.34, -1.57), with no next
    /// sign to reveal.
    /// </summary>
    public void Plant_change(int i)
    {
        int a = UnityEngine.Random.Range(1, 4);
        Plant.SetActive(true);
        plant_sign.SetActive(false);
        if (a == 1)
        {
            Plant.transform.localPosition = new Vector2(-10.00f, 4.09f);
        }
        if (a == 2)
        {
            Plant.transform.localPosition = new Vector2(-0.2887959f, -4.61f);
        }
        if (a == 3)
        {
            Plant.transform.localPosition = new Vector2(10.00f, 4.09f);
        }
        Plant.transform.DOLocalMove(new Vector2(1.34f, -1.57f), 0.5f);
        Plant.GetComponent<SpriteRenderer>().sprite = plant_list[i];
        PlayerPrefs.SetInt("plant_icon9", 1);
        PlayerPrefs.SetString("plant_change9", Plant.GetComponent<SpriteRenderer>().sprite.name);
        Debug.Log(Plant.GetComponent<SpriteRenderer>().sprite.name);
        GameObject.Find("plant_sparkle").GetComponent<ParticleSystem>().Play();  
    }

    /// <summary>
    /// Writes 0 to every key in prefnames with SetInt and logs each value read back.
    /// </summary>
    void restat()
    {
        for (int i = 0; i < prefnames.Length; i++)
        {
            PlayerPrefs.SetInt(prefnames[i], 0);
            Debug.Log(PlayerPrefs.GetInt(prefnames[i]));
            Debug.Log(PlayerPrefs.GetString(prefnames[i] + "player pref name"));
        }
    }   

    /// <summary>
    /// Cancels a purchase: after 0.3 s it hides the panel and re-enables the button and collider
    /// that LockIcon disabled on the lock named by GetName._currentObj, which must still be active
    /// for Find to return it.
    /// </summary>
    IEnumerator Close()
    {
        yield return new WaitForSeconds(0.3f);
        Purchaze_Pannel.SetActive(false);
        GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled = true;
        GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled = true;
    }
    /// <summary>
    /// Stores 13 in UIData.viewstate before calling ShowAdXX, then waits 0.3 s.
    /// </summary>
    IEnumerator getcoin() {
        print("看视频");
        UIData.viewstate = 13;
        UIData._Instance.ShowAdXX();
        yield return new WaitForSeconds(0.3f);
    }
    /// <summary>
    /// Each call adds 1000 coins to "revenue" and refreshes the label, for example 250 becomes
    /// 1250.
    /// </summary>
    public void viewsuccesss() {
        PlayerPrefs.SetInt("revenue", PlayerPrefs.GetInt("revenue") + 1000);
        Coin_text.GetComponent<tk2dTextMesh>().text = PlayerPrefs.GetInt("revenue").ToString();
    }
    /// <summary>
    /// Buys the lock named by GetName._currentObj at the price LockIcon wrote into Coin_purchazed.
    /// Example: with revenue 1200 and price 1000, revenue becomes 200 and the label updates. The
    /// key is set to 1, the parent button is enabled and the lock is hidden; after 0.3 s the panel
    /// closes and "done" plays. With revenue 150 and price 200, the panel closes and Not_Purched is
    /// shown instead.
    /// </summary>
    IEnumerator Coin(){
        print("金幣==========="+ PlayerPrefs.GetInt("revenue"));
        if (PlayerPrefs.GetInt("revenue") < int.Parse(Coin_purchazed.GetComponent<tk2dTextMesh>().text)){
            yield return new WaitForSeconds(0.3f);
            Purchaze_Pannel.SetActive(false);
            Not_Purched.SetActive(true);
        }
        if (PlayerPrefs.GetInt("revenue") >= int.Parse(Coin_purchazed.GetComponent<tk2dTextMesh>().text)){
            PlayerPrefs.SetInt("revenue", PlayerPrefs.GetInt("revenue") - int.Parse(Coin_purchazed.GetComponent<tk2dTextMesh>().text));
            Coin_text.GetComponent<tk2dTextMesh>().text = PlayerPrefs.GetInt("revenue").ToString();
            // The key is the lock object's own name, which is what locks() reads on the next load.
            PlayerPrefs.SetInt(GetName._currentObj, 1);
            // Find only returns active objects, so the parent's button is enabled before the lock
            // is deactivated; after SetActive(false) the same Find would return null.
            GameObject.Find(GetName._currentObj).transform.parent.GetComponent<tk2dButton>().enabled = true;
            GameObject.Find(GetName._currentObj).SetActive(false);
            yield return new WaitForSeconds(0.3f);
            Purchaze_Pannel.SetActive(false);           
            GameObject.Find("done").GetComponent<AudioSource>().Play();
        }
        yield return new WaitForSeconds(0.3f);

    }
    /// <summary>
    /// Same as getcoin but stores 14 in UIData.viewstate.
    /// </summary>
    IEnumerator Video()
    {
        UIData.viewstate = 14;
        UIData._Instance.ShowAdXX();
        yield return new WaitForSeconds(0.3f);
    }
    /// <summary>
    /// Unlocks the current lock without spending coins. It stores the key, enables the parent
    /// button, hides the lock and closes the panel, keeping the same find-before-deactivate order
    /// as Coin.
    /// </summary>
    public void view2success(){
        PlayerPrefs.SetInt(GetName._currentObj, 1);
        GameObject.Find(GetName._currentObj).transform.parent.GetComponent<tk2dButton>().enabled = true;
        GameObject.Find(GetName._currentObj).SetActive(false);
        Purchaze_Pannel.SetActive(false);
        GameObject.Find("done").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Records "StudyRoom" in GameManager.Instance.Scene_mini, loads the "main" scene after 0.3 s
    /// and mutes bg_sound; Start unmutes it when this scene loads again.
    /// </summary>
    IEnumerator Miniegame()
    {
        GameManager.Instance.Scene_mini = "StudyRoom";
        yield return new WaitForSeconds(0.3f);
        Application.LoadLevel("main");
        GameObject.Find("bg_sound").GetComponent<AudioSource>().mute = true;
    }


    /// <summary>
    /// Opens the purchase panel for the lock named by GetName._currentObj. After closing all panels
    /// and item colliders it writes the price: 200 for lockIcon_st1 and 1000 for lockIcon_st2 to
    /// lockIcon_st8. It then waits 0.3 s, shows the panel and disables that lock's button and
    /// collider so it cannot be tapped again while the panel is up. Any other name only closes
    /// panels and colliders.
    /// </summary>
    IEnumerator LockIcon()
    {
        close_all_panel();
        close_all_col();
        if (GetName._currentObj == "lockIcon_st1"){
            // The price is stored as text and later parsed by Coin, so it must stay a plain
            // integer.
            Coin_purchazed.GetComponent<tk2dTextMesh>().text = "200";
            yield return new WaitForSeconds(0.3f);
            Purchaze_Pannel.SetActive(true);
            GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled = false;
            GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled = false;
        }

        if (GetName._currentObj == "lockIcon_st2"){
            Coin_purchazed.GetComponent<tk2dTextMesh>().text = "1000";
            yield return new WaitForSeconds(0.3f);
            Purchaze_Pannel.SetActive(true);
            GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled = false;
            GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled = false;
        }

        if (GetName._currentObj == "lockIcon_st3"){
            Coin_purchazed.GetComponent<tk2dTextMesh>().text = "1000";
            yield return new WaitForSeconds(0.3f);
            Purchaze_Pannel.SetActive(true);
            GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled = false;
            GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled = false;
        }

        if (GetName._currentObj == "lockIcon_st4"){
            Coin_purchazed.GetComponent<tk2dTextMesh>().text = "1000";
            yield return new WaitForSeconds(0.3f);
            Purchaze_Pannel.SetActive(true);
            GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled = false;
            GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled = false;
        }        

        if (GetName._currentObj == "lockIcon_st5"){
            Coin_purchazed.GetComponent<tk2dTextMesh>().text = "1000";
            yield return new WaitForSeconds(0.3f);
            Purchaze_Pannel.SetActive(true);
            GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled = false;
            GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled = false;
        }

        if (GetName._currentObj == "lockIcon_st6"){
            Coin_purchazed.GetComponent<tk2dTextMesh>().text = "1000";
            yield return new WaitForSeconds(0.3f);
            Purchaze_Pannel.SetActive(true);
            GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled = false;
            GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled = false;
        }

        if (GetName._currentObj == "lockIcon_st7"){
            Coin_purchazed.GetComponent<tk2dTextMesh>().text = "1000";
            yield return new WaitForSeconds(0.3f);
            Purchaze_Pannel.SetActive(true);
            GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled = false;
            GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled = false;
        }

        if (GetName._currentObj == "lockIcon_st8"){
            Coin_purchazed.GetComponent<tk2dTextMesh>().text = "1000";
            yield return new WaitForSeconds(0.3f);
            Purchaze_Pannel.SetActive(true);
            GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled = false;
            GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled = false;
        }
    }
    /// <summary>
    /// Dismisses Not_Purched after 0.2 s and re-enables the eight item colliders 0.5 s later. After
    /// another 0.2 s it clears list_on_check, hides all panels and re-enables the lock's button and
    /// collider that LockIcon turned off.
    /// </summary>
    IEnumerator ok1()
    {
        yield return new WaitForSeconds(0.2f);
        Not_Purched.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        Floor.GetComponent<BoxCollider>().enabled = true;
        wall.GetComponent<BoxCollider>().enabled = true;
        chair.GetComponent<BoxCollider>().enabled = true;
        table.GetComponent<BoxCollider>().enabled = true;
        Book.GetComponent<BoxCollider>().enabled = true;
        Plant.GetComponent<BoxCollider>().enabled = true;
        Lamp.GetComponent<BoxCollider>().enabled = true;
        painting.GetComponent<BoxCollider>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        list_on_check = false;
        close_all_panel();
        // GetName._currentObj is read after 0.9 s of waits, so it must still name the same lock,
        // and that lock must still be active for Find to return it.
        GameObject.Find(GetName._currentObj).GetComponent<tk2dButton>().enabled = true;
        GameObject.Find(GetName._currentObj).GetComponent<BoxCollider>().enabled = true;
    }
}
