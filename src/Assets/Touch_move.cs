/*
 * Drives a tap-to-walk player and object interactions: a single tap raycasts into the scene,
 * stores the hit object and walks the player to a point two units short of it, while a double tap
 * only walks faster. Once the player stands exactly at that target, FixedUpdate picks a message by
 * the object's name and starts PlayText. PlayText types the message out, then picks up items into
 * the four inventory Images of item1 or uses the slot highlighted in select on a painting or door.
 * Three seconds later delete_text hides the frame and clears the target so input can start again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Touch_move : MonoBehaviour
{
    /// <summary>
    /// Transform that is moved toward pos every physics step and flipped horizontally to face the
    /// walk direction.
    /// </summary>
    public GameObject player;
    /// <summary>
    /// Walk target; only its x changes on a tap, and dialogue starts only when the player's x
    /// equals pos.x exactly.
    /// </summary>
    public Vector3 pos;
    /// <summary>
    /// Maximum distance moved per FixedUpdate step; a single tap sets 0.06 and a double tap 0.16.
    /// </summary>
    public float speed;
    /// <summary>
    /// Object last hit by a single tap; its name selects both the message and the action taken
    /// after typing.
    /// </summary>
    public GameObject object1;
    public GameObject text_frame;
    /// <summary>
    /// Message being typed by PlayText, chosen in FixedUpdate from object1's name.
    /// </summary>
    public string st;
    public Text txt;
    /// <summary>
    /// Set once a message has started for object1, so FixedUpdate does not restart PlayText every
    /// step; delete_text clears it.
    /// </summary>
    public bool a;
    /// <summary>
    /// Blocks touch input while a message is typing; PlayText clears it as soon as the last
    /// character is shown.
    /// </summary>
    public bool pause;
    public item1 Item1;
    public select SELECT;
    public Animator animdoor;





    // Use this for initialization
    void Start()
    {
        // Starting the target at the player's own position keeps MoveTowards from moving the
        // player before the first tap.
        pos = player.transform.position;
    }

    /// <summary>
    /// Appends one character of st every 0.2 seconds, so a 14-character message takes 2.8 seconds,
    /// then runs the action for object1.
    /// </summary>
    IEnumerator PlayText()
    {
        foreach (char c in st)
        {
            txt.text += c;
            yield return new WaitForSeconds(0.2f);
        }
        // txt was emptied before the coroutine started, so after the loop its length equals st's
        // length.
        if (txt.text.Length == st.Length)
        {
            pause = false;
            if (object1.name == "hand")
            {
                // The object is destroyed even when all four slots are full, in which case the
                // loop below adds nothing.
                Destroy(object1);
                // Puts the picked-up sprite into the first disabled inventory slot; for slots [on,
                // on, off, off] it lands in slot 2.
                for (int i = 0; i < 4; i++)
                {
                    if (Item1.item[i].enabled == false)
                    {
                        Item1.item[i].enabled = true;
                        Item1.item[i].sprite = Item1.item_sprite[0];
                        break;
                    }
                }

            }
            else if (object1.name == "hud_keyBlue")
            {
                Destroy(object1);
                for (int i = 0; i < 4; i++)
                {
                    if (Item1.item[i].enabled == false)
                    {
                        Item1.item[i].enabled = true;
                        Item1.item[i].sprite = Item1.item_sprite[3];
                        break;
                    }
                }
            }
            else if (object1.name == "planeRed3")
            {
                Destroy(object1);
                for (int i = 0; i < 4; i++)
                {
                    if (Item1.item[i].enabled == false)
                    {
                        Item1.item[i].enabled = true;
                        Item1.item[i].sprite = Item1.item_sprite[1];
                        break;
                    }
                }
            }
            else if (object1.name == "playerShip1_red")
            {
                Destroy(object1);
                for (int i = 0; i < 4; i++)
                {
                    if (Item1.item[i].enabled == false)
                    {
                        Item1.item[i].enabled = true;
                        Item1.item[i].sprite = Item1.item_sprite[2];
                        break;
                    }
                }
            }
            else if (object1.name == "painting")
            {
                // Only acts when the highlighted slot holds the sprite named hand; otherwise the
                // painting keeps its sprite and the item stays.
                if (SELECT.select_item[SELECT.number].enabled == true && Item1.item[SELECT.number].sprite.name == "hand")
                {

                    object1.GetComponent<SpriteRenderer>().sprite = Item1.item[SELECT.number].sprite;
                    // Removing the item and shifting later slots left keeps the inventory packed;
                    // for number 1 with [A, hand, B, C] the slots become [A, B, C, empty].
                    Item1.item[SELECT.number].sprite = null;
                    if (SELECT.number == 0)
                    {
                        Item1.item[0].sprite = Item1.item[1].sprite;
                        Item1.item[1].sprite = Item1.item[2].sprite;
                        Item1.item[2].sprite = Item1.item[3].sprite;
                        Item1.item[3].sprite = null;
                    }
                    else if (SELECT.number == 1)
                    {
                        Item1.item[1].sprite = Item1.item[2].sprite;
                        Item1.item[2].sprite = Item1.item[3].sprite;
                        Item1.item[3].sprite = null;
                    }
                    else if (SELECT.number == 2)
                    {
                        Item1.item[2].sprite = Item1.item[3].sprite;
                        Item1.item[3].sprite = null;
                    }
                    else if (SELECT.number == 3)
                    {

                    }
                    // Any slot left without a sprite is hidden, and every highlight is cleared so
                    // no slot stays selected after the item is used.
                    for (int i = 0; i < 4; i++)
                    {
                        if (Item1.item[i].sprite == null)
                        {
                            Item1.item[i].enabled = false;
                        }
                        SELECT.select_item[i].enabled = false;
                    }
                }
            }
            else if (object1.name == "door_opening0001@3x")
            {
                if (SELECT.select_item[SELECT.number].enabled == true && Item1.item[SELECT.number].sprite.name == "hud_keyBlue")
                {
                    // Starts this door's animation with the blue key selected; the key stays in
                    // the inventory.
                    object1.GetComponent<Animator>().enabled = true;
                }
            }
            else if (object1.name == "door1")
            {
                // Also requires animdoor to be enabled already, and unlike the door above it
                // consumes the key with the same shift-left steps.
                if (SELECT.select_item[SELECT.number].enabled == true && Item1.item[SELECT.number].sprite.name == "hud_keyBlue" && animdoor.enabled==true)
                {
                    object1.GetComponent<Animator>().enabled = true;
                    Item1.item[SELECT.number].sprite = null;
                    if (SELECT.number == 0)
                    {
                        Item1.item[0].sprite = Item1.item[1].sprite;
                        Item1.item[1].sprite = Item1.item[2].sprite;
                        Item1.item[2].sprite = Item1.item[3].sprite;
                        Item1.item[3].sprite = null;
                    }
                    else if (SELECT.number == 1)
                    {
                        Item1.item[1].sprite = Item1.item[2].sprite;
                        Item1.item[2].sprite = Item1.item[3].sprite;
                        Item1.item[3].sprite = null;
                    }
                    else if (SELECT.number == 2)
                    {
                        Item1.item[2].sprite = Item1.item[3].sprite;
                        Item1.item[3].sprite = null;
                    }
                    else if (SELECT.number == 3)
                    {

                    }
                    for (int i = 0; i < 4; i++)
                    {
                        if (Item1.item[i].sprite == null)
                        {
                            Item1.item[i].enabled = false;
                        }
                        SELECT.select_item[i].enabled = false;
                    }
                }
            }
            // Leaves the finished text on screen for three seconds before delete_text hides it.
            Invoke("delete_text", 3);
        }

        print("pribemex");

    }

    /// <summary>
    /// Resetting a and object1 together ends the interaction, so FixedUpdate will not start a
    /// message again until a new single tap sets object1.
    /// </summary>
    void delete_text()
    {
        a = false;
        object1 = null;
        txt.text = string.Empty;
        text_frame.SetActive(false);
    }

    void FixedUpdate()
    {
        



        // Runs every physics step while a target exists but no message has begun; the message is
        // reassigned each step until the player arrives.
        if (object1 && a == false)
        {
            if (object1.name == "zombie_frame")
            {
                st = "hello pribemex";
                txt.text = string.Empty;
                // Exact float comparison works because MoveTowards lands exactly on the target
                // once the remaining distance is within one step.
                if (player.transform.position.x == pos.x)
                {
                    text_frame.SetActive(true);
                    StartCoroutine("PlayText");
                    a = true;
                    pause = true;
                }
            }
            else if (object1.name == "hand")
            {
                st = "this is a one hand photo";
                txt.text = string.Empty;
                if (player.transform.position.x == pos.x)
                {
                    text_frame.SetActive(true);
                    StartCoroutine("PlayText");
                    a = true;
                    pause = true;
                }
            }
            else if (object1.name == "hud_keyBlue")
            {
                st = "this is a one key photo";
                txt.text = string.Empty;
                if (player.transform.position.x == pos.x)
                {
                    text_frame.SetActive(true);
                    StartCoroutine("PlayText");
                    a = true;
                    pause = true;
                }
            }
            else if (object1.name == "planeRed3")
            {
                st = "this is a one planeRed3 photo";
                txt.text = string.Empty;
                if (player.transform.position.x == pos.x)
                {
                    text_frame.SetActive(true);
                    StartCoroutine("PlayText");
                    a = true;
                    pause = true;
                }
            }
            else if (object1.name == "playerShip1_red")
            {
                st = "this is a one playerShip1\n_red photo";
                txt.text = string.Empty;
                if (player.transform.position.x == pos.x)
                {
                    text_frame.SetActive(true);
                    StartCoroutine("PlayText");
                    a = true;
                    pause = true;
                }
            }
            else if (object1.name == "painting")
            {
                st = "install the painting";
                txt.text = string.Empty;
                if (player.transform.position.x == pos.x)
                {
                    text_frame.SetActive(true);
                    StartCoroutine("PlayText");
                    a = true;
                    pause = true;
                }
            }
            else if (object1.name == "door_opening0001@3x")
            {
                st = "the door is locked";
                txt.text = string.Empty;
                if (player.transform.position.x == pos.x)
                {
                    text_frame.SetActive(true);
                    StartCoroutine("PlayText");
                    a = true;
                    pause = true;
                }
            }
            else if (object1.name == "door1")
            {
                st = "the door is locked";
                txt.text = string.Empty;
                if (player.transform.position.x == pos.x)
                {
                    text_frame.SetActive(true);
                    StartCoroutine("PlayText");
                    a = true;
                    pause = true;
                }
            }
        }
        // Only one-finger touches count, and none while a message is typing; while the finger is
        // down this block raycasts again every step.
        if ((Input.touchCount == 1) && pause == false)
        {

            if ((Input.GetTouch(0).tapCount == 1))
            {

                speed = 0.06f;
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    // Only the single-tap branch records the hit object, so interaction needs a
                    // single tap.
                    object1 = hit.collider.gameObject;
                    // Stopping two units on the near side keeps the player beside the object; with
                    // the player at x 0, a hit at x 5 gives a target of 3 and a hit at -4 gives
                    // -2.
                    if (hit.point.x < player.transform.position.x)
                    {
                        pos = new Vector3(hit.point.x + 2, pos.y, pos.z);


                    }

                    else
                    {
                        pos = new Vector3(hit.point.x - 2, pos.y, pos.z);
                    }
                    // A negative x scale mirrors the sprite to face left when the target lies to
                    // the player's left.
                    if (player.transform.position.x > pos.x)
                    {
                        player.transform.localScale = new Vector3(-1.597f, player.transform.localScale.y, player.transform.localScale.z);

                    }
                    else
                    {
                        player.transform.localScale = new Vector3(1.597f, player.transform.localScale.y, player.transform.localScale.z);
                    }


                }





            }
            // A double tap walks at 0.16 per step to the same two-unit offset but leaves object1
            // unchanged.
            if ((Input.GetTouch(0).tapCount == 2))
            {

                speed = 0.16f;
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    print(hit.point);
                    if (hit.point.x < player.transform.position.x)
                    {
                        pos = new Vector3(hit.point.x + 2, pos.y, pos.z);
                    }
                    else
                    {
                        pos = new Vector3(hit.point.x - 2, pos.y, pos.z);
                    }
                    if (player.transform.position.x > pos.x)
                    {
                        player.transform.localScale = new Vector3(-1.597f, player.transform.localScale.y, player.transform.localScale.z);

                    }
                    else
                    {
                        player.transform.localScale = new Vector3(1.597f, player.transform.localScale.y, player.transform.localScale.z);
                    }



                }

            }

        }

        // Runs every physics step, moving at most speed units toward pos and stopping exactly on
        // it.
        player.transform.position = Vector3.MoveTowards(player.transform.position, pos, speed);

    }
}
