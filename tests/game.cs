/*
 * xUnit facts that build a scene, drive it with taps, double taps, slot selections and Host.Play,
 * and check the player's position and facing, the text frame, the slots, the painting and the
 * doors. Screen x divided by 100 gives world x, so 500, 1500, 2000, 3500, 4000 and 4500 aim at
 * zombie_frame, hand, hud_keyBlue, the painting and the two doors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene and player loop are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class game
{
    /// <summary>
    /// xUnit makes a new instance for each fact, and scene's constructor empties Host, so each test
    /// starts from a fresh scene.
    /// </summary>
    scene s = new scene();

    float x { get { return s.player.transform.position.x; } }

    Sprite slot(int i) { return s.Item1.item[i].enabled ? s.Item1.item[i].sprite : null; }

    bool opening(int i) { return s.objects[i].GetComponent<Animator>().enabled; }

    // Runs to the object at screen x, waits out its text and the 3 s before the frame hides.
    void examine(float screenX)
    {
        s.doubletap(screenX, 0);
        Host.Play(15);
    }

    [Fact]
    public void walk()
    {
        s.tap(1540, 0);
        Assert.Equal(10.06f, x, 4);
        Assert.Equal(1.597f, s.player.transform.localScale.x);
        Host.Play(2);
        // This is the tap point 15.4 minus 2; the leftward walk likewise ends at 7, 2 units right
        // of zombie_frame at 5.
        Assert.Equal(13.4f, x, 4);
        Host.Play(10);
        s.tap(500, 0);
        Assert.Equal(13.34f, x, 4);
        Assert.Equal(-1.597f, s.player.transform.localScale.x);
        Host.Play(3);
        Assert.Equal(7f, x, 4);
    }

    [Fact]
    public void run()
    {
        s.doubletap(1500, 0);
        Host.Step();
        Assert.Equal(10.38f, x, 4);
    }

    [Fact]
    public void examine_types_the_text_then_clears_it()
    {
        s.tap(500, 0);
        Host.Play(1);
        Assert.True(s.text_frame.activeSelf);
        Assert.Equal("h", s.txt.text);
        s.tap(1500, 0);
        Host.Play(0.18f);
        Assert.Equal("he", s.txt.text);
        Assert.Equal(7f, x, 4);
        Host.Play(2.6f);
        Assert.Equal("hello pribemex", s.txt.text);
        Host.Play(2.9f);
        Assert.True(s.text_frame.activeSelf);
        Host.Play(0.2f);
        // The frame hides between 2.9 and 3.1 s after the text completes, and its text is cleared.
        Assert.False(s.text_frame.activeSelf);
        Assert.Equal("", s.txt.text);
    }

    [Fact]
    public void pick_up()
    {
        examine(2000);
        examine(1500);
        Assert.Equal("hud_keyBlue", slot(0).name);
        // Pick-ups fill the slots in order: the key first, then the hand.
        Assert.Equal("hand", slot(1).name);
        Assert.Null(slot(2));
        s.tap(2000, 0);
        Host.Play(1);
        Assert.Equal(17f, x, 4);
    }

    [Fact]
    public void select()
    {
        s.SELECT.selected(1);
        s.SELECT.selected(2);
        Assert.Equal(new[] { false, false, true, false }, s.SELECT.select_item.Select(i => i.enabled));
    }

    [Fact]
    public void install_the_painting()
    {
        examine(1500);
        examine(2000);
        SpriteRenderer painting = s.objects[5].GetComponent<SpriteRenderer>();
        s.SELECT.selected(1);
        examine(3500);
        Assert.Null(painting.sprite);
        s.SELECT.selected(0);
        examine(3500);
        // With slot 1 (the key) selected, the painting stayed empty; with slot 0 (the hand)
        // selected, it takes the hand, the key moves up to slot 0 and the selection clears.
        Assert.Equal("hand", painting.sprite.name);
        Assert.Equal("hud_keyBlue", slot(0).name);
        Assert.Null(slot(1));
        Assert.DoesNotContain(s.SELECT.select_item, i => i.enabled);
    }

    [Fact]
    public void open_the_doors()
    {
        examine(2000);
        s.SELECT.selected(0);
        examine(4500);
        // The selection from 476 is still in force; door1 stays shut until the other door has
        // opened, which keeps the key, and door1 then uses it up.
        Assert.False(opening(7));
        examine(4000);
        Assert.True(opening(6));
        Assert.Equal("hud_keyBlue", slot(0).name);
        examine(4500);
        Assert.True(opening(7));
        Assert.Null(slot(0));
    }

    [Fact]
    public void tap_on_nothing()
    {
        s.tap(100, 0);
        Host.Play(5);
        Assert.Equal(10f, x);
        Assert.False(s.text_frame.activeSelf);
    }
}
