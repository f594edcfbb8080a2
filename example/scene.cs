// In Unity's place: lays out the objects that the scripts name, sets their fields as the scene's
// inspector would, and plays the touches that a user types, with a line of state after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class scene
{
    /// <summary>
    /// Order matters: the constructor gives index 5 a SpriteRenderer and indexes 6 and 7 Animators,
    /// and state() reads those same indexes, so reordering this list swaps which objects are the
    /// painting and the doors.
    /// </summary>
    public static readonly string[] names = { "zombie_frame", "hand", "hud_keyBlue", "planeRed3", "playerShip1_red", "painting", "door_opening0001@3x", "door1" };
    public GameObject[] objects;
    public GameObject player, text_frame;
    public Text txt;
    public item1 Item1;
    public select SELECT;

    public scene()
    {
        // Host keeps static lists, so they are emptied first, or an earlier scene's objects,
        // scripts and timers would linger.
        Host.NewScene();
        // At x 0, with the stub's 100 pixels a unit, screen x 1500 lands on world x 15, the hand;
        // z -10 lies in front of every collider.
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        // zombie_frame at x 5, left of the player; the rest from x 15 to 45, 5 apart.
        objects = names.Select(name => new GameObject(name)).ToArray();
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].transform.position = new Vector3(i == 0 ? 5 : 10 + 5 * i, 0, 0);
            // Size 1, so a touch hits only within 50 pixels of a centre; the player and slots have
            // no collider and are never hit.
            objects[i].AddComponent<BoxCollider>();
        }
        objects[5].AddComponent<SpriteRenderer>();
        // Both doors start disabled; state() shows a door as opening only once its Animator is
        // enabled.
        objects[6].AddComponent<Animator>().enabled = false;
        objects[7].AddComponent<Animator>().enabled = false;
        player = new GameObject("player");
        player.transform.position = new Vector3(10, 0, 0);
        text_frame = new GameObject("text_frame");
        txt = text_frame.AddComponent<Text>();
        text_frame.SetActive(false);
        GameObject inventory = new GameObject("inventory");
        Item1 = inventory.AddComponent<item1>();
        Item1.item = slots();
        Item1.item_sprite = new[] { "hand", "planeRed3", "playerShip1_red", "hud_keyBlue" }.Select(n => new Sprite { name = n }).ToArray();
        SELECT = inventory.AddComponent<select>();
        SELECT.select_item = slots();
        // These fields are wired before the first Host.Step, which is when Start runs, so Start
        // already sees them.
        Touch_move touch_move = new GameObject("game").AddComponent<Touch_move>();
        touch_move.player = player;
        touch_move.text_frame = text_frame;
        touch_move.txt = txt;
        touch_move.Item1 = Item1;
        touch_move.SELECT = SELECT;
        touch_move.animdoor = objects[6].GetComponent<Animator>();
    }

    static Image[] slots()
    {
        return Enumerable.Range(0, 4).Select(i => { Image image = new GameObject("slot").AddComponent<Image>(); image.enabled = false; return image; }).ToArray();
    }

    public void tap(float x, float y) { touch(x, y, 1); }

    /// <summary>
    /// Two fixed steps: the scripts get tapCount 1 on the first and 2 on the second.
    /// </summary>
    public void doubletap(float x, float y) { touch(x, y, 1); touch(x, y, 2); }

    // One finger down for one fixed step.
    void touch(float x, float y, int tapCount)
    {
        Input.touches = new[] { new Touch { position = new Vector3(x, y, 0), tapCount = tapCount } };
        Host.Step();
        Input.touches = new Touch[0];
    }

    public string state()
    {
        Transform p = player.transform;
        // A * marks a selected slot, followed by the sprite name, or - when the image is disabled
        // or has no sprite; a selected key reads *hud_keyBlue.
        string slot = string.Join(" ", Enumerable.Range(0, 4).Select(i => (SELECT.select_item[i].enabled ? "*" : "")
            + ((Item1.item[i].enabled ? Item1.item[i].sprite?.name : null) ?? "-")));
        return string.Format(CultureInfo.InvariantCulture, "x {0:F2} facing {1} | frame {2} | slots {3} | painting {4} | door_opening0001@3x {5} | door1 {6}",
            p.position.x, p.localScale.x < 0 ? "left" : "right", text_frame.activeSelf ? "\"" + txt.text.Replace("\n", "\\n") + "\"" : "hidden",
            slot, objects[5].GetComponent<SpriteRenderer>().sprite?.name ?? "-", door(6), door(7));
    }

    string door(int i) { return objects[i].GetComponent<Animator>().enabled ? "opening" : "shut"; }

    static void Main()
    {
        scene s = new scene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                // A non-number throws FormatException, and a missing argument or an empty line
                // throws IndexOutOfRangeException; both print the usage line. select truncates, so
                // 1.7 picks slot 1.
                float[] n = w.Skip(1).Select(t => float.Parse(t, CultureInfo.InvariantCulture)).ToArray();
                switch (w[0])
                {
                    case "tap": s.tap(n[0], n[1]); break;
                    case "doubletap": s.doubletap(n[0], n[1]); break;
                    case "select": s.SELECT.selected((int)n[0]); break;
                    // Rounded to 0.02 s steps, so wait 1 runs 50 steps.
                    case "wait": Host.Play(n[0]); break;
                    default: throw new FormatException();
                }
                Console.WriteLine(s.state());
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("tap X Y | doubletap X Y | select N | wait S");
            }
        }
    }
}
