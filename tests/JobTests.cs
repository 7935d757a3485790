/*
 * Plays the level through as typed command lines, then checks the Level's objects, the menu and
 * the hero's static throw target. The command strings build on each other: Bread, then Lure, then
 * TakeOver, while FireAndBarrel starts from the torch. xUnit makes a new instance for each test,
 * so every test gets a new Level, which empties the scene and resets the shared statics.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job as a player types it at the start command, through the example's level and command runner.
public class JobTests
{
    // From the start: take the bread, then wait for the quest's once-a-second check to allow throws.
    const string Bread = "hold D 20\npress E\nwait 60";
    // Back at x 0, facing up: a throw of range 7 lands beside the creature's home.
    const string Lure = Bread + "\nhold A 20\nhold W 1\nhold Mouse0 44\nwait 5";
    /// <summary>
    /// Holding Alpha0 for 60 frames is 1.2 s; the takeover happens only while the throw target lies
    /// within 3 of the creature.
    /// </summary>
    const string TakeOver = Lure + "\nhold Alpha0 60";
    // From the torch: light the fire, drag the barrel within 4 of it and wait for the check.
    const string FireAndBarrel = "hold A 20\nhold S 18\nwait 5\nhold S 50\npress E\nhold W 15\nwait 55";

    readonly Level l = new Level();
    readonly Runner r;

    public JobTests() => r = new Runner(l);

    /// <summary>
    /// Each line goes through Runner.Run and its screen or message is dropped; only checks of state
    /// follow.
    /// </summary>
    void Play(string commands) => Array.ForEach(commands.Split('\n'), line => r.Run(line));

    static void Near(float expected, float actual, float within = 0.1f) => Assert.InRange(actual, expected - within, expected + within);

    [Fact]
    public void Walk_moves_turns_the_hero_and_the_camera_follows_then_stops()
    {
        // 20 frames of D reach x 1.95 while the camera trails at 1.9; ten frames of S and then
        // none stop y near -0.95 with x unchanged.
        Play("hold D 20");
        Near(1.95f, l.Hero.transform.position.x);
        Assert.True(l.Hero.transform.rotation.y < -0.5f);
        Near(1.9f, l.Camera.transform.position.x);
        Play("hold S 10\nwait 20");
        Near(-0.95f, l.Hero.transform.position.y);
        Near(1.95f, l.Hero.transform.position.x);
        Play("hold A 1");
        Assert.True(l.Hero.transform.rotation.y > -0.5f);
    }

    [Fact]
    public void Nothing_moves_while_the_inventory_is_open()
    {
        Play("press Tab\nhold W 20");
        Assert.Equal(0f, l.Hero.transform.position.y);
    }

    [Fact]
    public void Tab_opens_and_hides_the_inventory_and_close_hides_it()
    {
        Play("press Tab");
        Assert.True(l.Inventory.activeSelf);
        Play("press Tab");
        Assert.False(l.Inventory.activeSelf);
        Play("press Tab\nclick close");
        Assert.False(l.Inventory.activeSelf);
    }

    [Fact]
    public void Unreadable_lines_and_clicks_on_the_hidden_inventory_get_a_message_and_the_run_goes_on()
    {
        Assert.Null(r.Run("# a comment"));
        // X is no KeyCode here and slot9 is past slot8, while page is refused because the
        // inventory is hidden; the next line still runs, and after 10 frames the hero is at 0.95.
        Assert.StartsWith("can't read", r.Run("hold W+X 5"));
        Assert.StartsWith("can't read", r.Run("click slot9"));
        Assert.StartsWith("the inventory is hidden", r.Run("click page"));
        Assert.StartsWith("hero 0.95,", r.Run("hold D 10"));
    }

    [Fact]
    public void Walking_onto_an_item_shows_its_hint_there_and_leaving_clears_it()
    {
        Play("hold D 20");
        Assert.Equal("хлеб\n взять E изучить Q", l.HintText.text);
        Assert.Equal(2f, l.Hint.transform.position.x);
        Play("hold A 20");
        Assert.Equal("", l.HintText.text);
    }

    [Fact]
    public void E_takes_an_item_into_the_first_free_slot_from_9_and_moves_it_off_scene()
    {
        // The hero goes down to the key at y -5 and back, then presses E far from it, and the key
        // stays put. The bread taken next moves to x -100 and appears on no icon of the first
        // page; after page it shows as icon 1.
        Play("hold S 50\nhold W 50\npress E");
        Assert.Equal(-5f, l.Key.transform.position.y);
        Play("hold D 20\npress E\npress Tab");
        Assert.Equal(-100f, l.Bread.transform.position.x);
        Assert.All(l.Icons, i => Assert.Same(l.Cler, i.sprite));
        Play("click page");
        Assert.Equal("Bread", l.Icons[0].sprite.name);
    }

    [Fact]
    public void E_leaves_an_item_where_it_stands_while_slots_9_to_16_are_full()
    {
        for (int i = 0; i < 8; i++)
        {
            // Eight use_art calls fill slots 9 to 16, so E leaves the bread at x 2 until
            // delit_art(15) frees a slot.
            menu.artefakt_blizn = new item { obeks = new GameObject("stone") { tag = "USE" } };
            l.Menu.use_art();
        }
        Play("hold D 20\npress E");
        Assert.Equal(2f, l.Bread.transform.position.x);
        l.Menu.delit_art(15);
        Play("press E");
        Assert.True(l.Menu.chek_nalicie("хлеб"));
    }

    [Fact]
    public void Page_select_and_delete_work_on_the_inventory()
    {
        Play("hold D 20\npress E\nhold A 10\nwait 10\npress Tab\nclick page");
        Assert.Equal("РЮКЗАК", l.Title.text);
        Play("click slot1");
        Assert.Same(l.Selekt, l.SlotImages[0].sprite);
        Assert.True(l.Description.gameObject.activeSelf);
        Assert.True(l.Menu.delete_item.gameObject.activeSelf);
        Play("click page");
        Assert.Equal("ЗАКЛИНАНИЯ", l.Title.text);
        Assert.False(l.Description.gameObject.activeSelf);
        // delete drops the selected bread at the hero's x. Taking it back with E puts it at index
        // 8, which delit_art(8) then clears.
        Play("click page\nclick delete");
        Assert.False(l.Menu.chek_nalicie("хлеб"));
        Near(l.Hero.transform.position.x, l.Bread.transform.position.x, 0.001f);
        Play("click close\nhold D 10\npress E");
        l.Menu.delit_art(8);
        Assert.False(l.Menu.chek_nalicie("хлеб"));
    }

    [Fact]
    public void E_attaches_a_GRAP_item_to_the_hero_and_the_next_E_lets_it_go()
    {
        // A 40 and S 66 reach the barrel at (-4, -7). Once dragged, it rises with the hero to
        // about -6, and after the second E it stays there.
        Play("hold A 40\nhold S 66\npress E\nhold W 10");
        Assert.Same(l.Barrel.GetComponent<бочка>(), l.Hero.GetComponentInChildren<бочка>());
        Near(-6f, l.Barrel.transform.position.y);
        Play("press E\nhold W 10");
        Assert.Null(l.Hero.GetComponentInChildren<бочка>());
        Near(-6f, l.Barrel.transform.position.y);
    }

    [Fact]
    public void A_throw_with_bread_stops_at_the_first_solid_thing_and_the_projectile_flies_there_and_vanishes()
    {
        // After Bread, W 52 brings the hero to about y 5 and D turns it right. The target stops at
        // 7.01, near the edge of the box's circle of radius 0.5 around x 7.5.
        Play(Bread + "\nhold W 52\npress D\nhold Mouse0 70");
        Near(7.01f, hero.snarad_end.x, 0.01f);
        Play("wait 40");
        Near(7.01f, Engine.Objects.Single(o => o.name == "snarad(Clone)").transform.position.x, 0.01f);
        Play("wait 62");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "snarad(Clone)");
    }

    [Fact]
    public void Throw_needs_bread_its_range_grows_with_the_hold_up_to_10_and_passes_the_barrier()
    {
        // Without bread the target keeps the 0 that Level set. With bread, 20 frames give -3.2,
        // past the barrier at y -3, and 100 more reach only -10.2.
        Play("press S\nhold Mouse0 20");
        Assert.Equal(0f, hero.snarad_end.y);
        Play(Bread + "\nhold A 20\npress S\nhold Mouse0 20");
        Near(-3.2f, hero.snarad_end.y, 0.01f);
        Play("hold Mouse0 100");
        Near(-10.2f, hero.snarad_end.y, 0.01f);
    }

    [Fact]
    public void A_throw_beside_the_creature_lures_it_there_for_about_5_s_then_it_wanders_near_home()
    {
        // After 360 frames (7.2 s) the creature is at the target. It is still there 220 frames
        // later and has left 60 frames after that; from then on it stays within 2 of (0, 7).
        Play(Lure + "\nwait 360");
        Near(hero.snarad_end.y, l.Creature.transform.position.y, 0.05f);
        Play("wait 220");
        Near(hero.snarad_end.y, l.Creature.transform.position.y, 0.05f);
        Play("wait 60");
        Assert.True(Math.Abs(hero.snarad_end.y - l.Creature.transform.position.y) > 0.05f);
        for (int i = 0; i < 10; i++)
        {
            Play("wait 30");
            Vector3 p = l.Creature.transform.position;
            Assert.True(Math.Abs(p.x) <= 2 && Math.Abs(p.y - 7) <= 2);
        }
    }

    [Fact]
    public void Holding_0_near_the_throw_target_takes_the_creature_over()
    {
        // The destroyed creature compares equal to null; the hero is tagged Mouse with MOUSE set,
        // the key becomes GRAP, and the body is shown.
        Play(TakeOver);
        Assert.True(l.Creature == null);
        Assert.Equal("Mouse", l.Hero.tag);
        Assert.True(l.Hero.GetComponent<Animator>().GetBool("MOUSE"));
        Assert.Equal("GRAP", l.Key.tag);
        Assert.True(l.Body.activeSelf);
    }

    [Fact]
    public void Holding_0_does_nothing_while_the_throw_target_is_not_within_3_of_the_creature()
    {
        Play(Bread + "\nhold A 20\npress S\nhold Mouse0 20\nhold Alpha0 60");
        Assert.False(l.Creature == null);
        Assert.Equal("Player", l.Hero.tag);
    }

    [Fact]
    public void E_at_the_body_makes_the_hero_itself_again()
    {
        Play(TakeOver + "\nhold W 15\npress E");
        Assert.Equal("Player", l.Hero.tag);
        Assert.False(l.Hero.GetComponent<Animator>().GetBool("MOUSE"));
        Assert.Equal("USE", l.Key.tag);
        Assert.False(l.Body.activeSelf);
    }

    [Fact]
    public void The_barrier_opens_for_the_creature_without_the_key_and_for_the_key_in_the_inventory()
    {
        // The barrier stays up for the hero alone and opens for the creature. Dragging the key
        // brings it back, and it opens again only once E, E has stored the key. Waiting 55 frames
        // (1.1 s) covers the once-a-second check.
        Play("wait 60");
        Assert.True(l.Barrier.activeSelf);
        Play(TakeOver);
        Assert.False(l.Barrier.activeSelf);
        Play("hold S 50\npress E\nwait 55");
        Assert.Same(l.Key.GetComponent<key>(), l.Hero.GetComponentInChildren<key>());
        Assert.True(l.Barrier.activeSelf);
        Play("hold W 68\npress E\npress E\nwait 55");
        Assert.True(l.Menu.chek_nalicie("ключ"));
        Assert.False(l.Barrier.activeSelf);
    }

    [Fact]
    public void The_torch_lights_the_fire_and_the_barrel_near_it_can_be_taken()
    {
        // Without the torch the fireplace at (-4, -2) stays dark; the torch from (-2, 0) lights it
        // and turns the barrel GRAP.
        Play("hold A 40\nhold S 18\nwait 10");
        Assert.False(l.Fire.activeSelf);
        Play("hold W 18\nhold D 20\npress E\nhold A 20\nhold S 18\nwait 5\nhold S 50");
        Assert.True(l.Fire.activeSelf);
        Assert.Equal("GRAP", l.Barrel.tag);
        Play("press E\nhold W 15\nwait 55\npress E");
        Assert.Equal("USE", l.Barrel.tag);
        Assert.Equal("бочка с порохом\n взять E изучить Q", l.HintText.text);
        Play("press E");
        Assert.True(l.Menu.chek_nalicie("порох"));
    }

    [Fact]
    public void The_cannon_does_nothing_without_gunpowder()
    {
        Play("hold D 40\nhold S 18\nwait 10");
        Assert.False(l.Hole.activeSelf);
    }

    [Fact]
    public void The_quest_plays_through_and_the_opened_hole_takes_the_hero_to_level_2()
    {
        // The quest runs in order: TakeOver, the key, the torch, FireAndBarrel, the gunpowder and
        // the walk to the cannon. The hole opens, and S 20 into it lands the hero at x 7.07, above
        // y 19.
        Play(TakeOver + "\nhold S 50\npress E\nhold W 68\npress E\npress E\nhold A 20\nhold S 18\npress E\n" + FireAndBarrel
            + "\npress E\npress E\nhold D 80\nhold W 32\nwait 5");
        Assert.True(l.Hole.activeSelf);
        Play("hold S 20");
        Near(7.07f, l.Hero.transform.position.x, 0.01f);
        Assert.True(l.Hero.transform.position.y > 19);
    }

    [Fact]
    public void Teleporters_move_the_hero_and_a_pushed_box_and_the_box_at_the_gate_clears_the_way()
    {
        // The hero ends near y 2.93 and the box is sent to y -16.78 with both gate obstacles off;
        // walking east afterwards brings the hero to y 4.31.
        Play("hold D 90\nhold W 52\nhold A 30");
        Near(2.93f, l.Hero.transform.position.y, 0.001f);
        Near(-16.78f, l.Box.transform.position.y, 0.001f);
        Assert.False(l.Prigr.activeSelf);
        Assert.False(l.PrigPik.activeSelf);
        Play("hold D 110");
        Near(4.31f, l.Hero.transform.position.y, 0.001f);
    }

    [Fact]
    public void A_hero_in_the_creature_is_not_teleported()
    {
        Play(TakeOver + "\nhold D 60\nhold W 20");
        Near(6f, l.Hero.transform.position.x);
    }

    [Fact]
    public void The_grate_shows_while_something_stands_in_it()
    {
        Play("hold D 20");
        Assert.False(l.Reshetk.activeSelf);
        Play("hold W 40");
        Assert.True(l.Reshetk.activeSelf);
        Play("hold W 20");
        Assert.False(l.Reshetk.activeSelf);
    }

    [Fact]
    public void A_pushed_box_slides_and_every_second_its_speed_drops_to_a_tenth()
    {
        // The hero walks up into the box at (7.5, 5) and passes it its velocity. The loop then
        // waits frame by frame for the first change in speed and expects a tenth of the old value.
        Play("hold D 75\nhold W 45");
        float y = l.Box.transform.position.y;
        Play("wait 5");
        Assert.True(l.Box.transform.position.y > y + 0.1f);
        Rigidbody2D box = l.Box.GetComponent<Rigidbody2D>();
        float speed = box.velocity.y;
        while (box.velocity.y == speed) Play("wait 1");
        Near(speed / 10, box.velocity.y, 0.0001f);
    }
}
