/*
 * Builds the whole level in code. It first resets the engine and the scripts' static fields, then
 * creates every object at its position with its colliders, bodies and game scripts. It then wires
 * the scripts' public fields to one another. The inventory canvas gets a title, eight slot buttons
 * with images, eight icons, a description image and a delete button, and then starts hidden.
 * Public readonly fields keep handles on the objects so that Runner can print them and the tests
 * can check them.
 */
using UnityEngine;
using UnityEngine.UI;

// The host's part: builds the level in code as the scene would hold it, every public field wired as the inspector would.
public class Level
{
    public readonly GameObject Hero, Camera, Projectile, Inventory, Hint, Bread, Torch, Key, Barrel, Body, Creature, Barrier,
        Fireplace, Fire, Cannon, Hole, Side, Dual, Gate, Prigr, PrigPik, Box, Grate, Reshetk;
    public readonly menu Menu;
    public readonly QuestController Quest;
    public readonly Text Title, HintText;
    public readonly Image[] Icons = new Image[8], SlotImages = new Image[8];
    public readonly Image Description;
    public readonly Sprite Selekt = new Sprite("selekt"), Cler = new Sprite("cler");

    public Level()
    {
        // Has to come first: each GameObject constructor adds the object to the engine's list,
        // which Reset empties, so an object made before this call would never be updated.
        Engine.Reset();
        // A new run starts the scripts' shared state afresh.
        hero.mouse = hero.kastui = hero.strelat = false;
        hero.snarad_end = hero.pos_her = new Vector3(0, 0, 0);
        menu.artefakt_blizn = null;

        Camera = Make("camera", 0, 0);
        Camera.transform.position = new Vector3(0, 0, -10);
        Projectile = Make("snarad", 0, 0);
        Projectile.AddComponent<snarad>();
        // Out of the frame loop, this template's snarad never gets Start or Update; the hero gets
        // it below as projektile, and the flying copies show up in the tests as snarad(Clone).
        Engine.KeepOut(Projectile);

        Hint = Make("interfece", 0, 0);
        HintText = Hint.AddComponent<Text>();
        Hint.AddComponent<interfece>().hintText = HintText;

        Hero = Make("hero", 0, 0, "Player");
        Rigidbody2D body = Hero.AddComponent<Rigidbody2D>();
        body.mass = 0.12f; // one frame of walking moves about 0.1
        body.constraints = RigidbodyConstraints2D.FreezeRotation;
        // The default capsule counts as a circle of reach 0.5 here, centred 0.24 below the hero.
        // Against a trigger circle of 0.5, an overlap starts when the centres are under 1 apart,
        // so the bread at (2, 0) is entered once the hero passes about x 1.03.
        Hero.AddComponent<CapsuleCollider2D>().offset = new Vector2(0, -0.24f);
        Hero.AddComponent<Animator>();
        hero player = Hero.AddComponent<hero>();

        Inventory = Make("inventory", 0, 0);
        Canvas canvas = Inventory.AddComponent<Canvas>();
        Menu = Inventory.AddComponent<menu>();
        Title = Child(Inventory, "title").AddComponent<Text>();
        Title.text = "ЗАКЛИНАНИЯ";
        for (int i = 0; i < 8; i++)
        {
            GameObject slot = Child(Inventory, "slot" + (i + 1));
            // Fills menu's fields slotButton1 to slotButton8 by name; GetField gives null for a
            // name that menu lacks, and SetValue on that null throws.
            typeof(menu).GetField("slotButton" + (i + 1)).SetValue(Menu, slot.AddComponent<Button>());
            SlotImages[i] = slot.AddComponent<Image>();
            // Runner reads Cler on an icon as empty and Selekt on a slot image as the selection,
            // so menu must get these same two sprites below.
            SlotImages[i].sprite = Cler;
            Icons[i] = Child(Inventory, "icon" + (i + 1)).AddComponent<Image>();
            Icons[i].sprite = Cler;
        }
        Description = Child(Inventory, "opisanie").AddComponent<Image>();
        GameObject delete = Child(Inventory, "delete");
        Menu.delete_item = delete.AddComponent<Button>();
        delete.AddComponent<Image>();
        delete.SetActive(false);
        Menu.titleText = Title;
        Menu.opisanie = Description;
        Menu.selekt = Selekt;
        Menu.cler = Cler;
        Menu.slot123 = Icons;
        Menu.heroi = Hero;
        // While the inventory is inactive, the menu script on it gets neither Start nor Update,
        // and Runner refuses clicks until Tab opens it.
        Inventory.SetActive(false);

        player.projektile = Projectile;
        player.camera = Camera;
        player.menu = canvas;
        player.klass_inwentar = Menu;

        Bread = Trigger("bread", 2, 0, "USE");
        Bread.AddComponent<Bread>().Icon = new Sprite("Bread");
        Torch = Trigger("torch", -2, 0, "USE");
        Torch.AddComponent<факел>().Icon = new Sprite("факел");
        Key = Trigger("key", 0, -5, "USE");
        Key.AddComponent<key>().Icon = new Sprite("key");
        Barrel = Trigger("barrel", -4, -7, "GRAP");
        Barrel.AddComponent<бочка>().ik = new Sprite("бочка");
        Body = Trigger("body", 0, 2, "BODY");
        Body.AddComponent<body>().Icon = new Sprite("body");

        Creature = Make("mouse", 0, 7);
        Creature.AddComponent<CircleCollider2D>();
        Barrier = Make("преграда", 0, -3);
        Barrier.AddComponent<CircleCollider2D>();
        Fireplace = Trigger("kamin_trig", -4, -2);
        Fire = Make("kamin", -5, -2);
        Cannon = Trigger("cannon", 4, -2);
        Hole = Trigger("hole", 4, -4);
        Hole.AddComponent<Teleporter>();
        Side = Trigger("SideTeleporter", 6, 2);
        Side.AddComponent<SideTeleporter>();
        Dual = Trigger("DualTeleporter", 6, 5);
        Dual.AddComponent<DualTeleporter>();
        Gate = Trigger("PassageGate", -8, 0);
        PassageGate gate = Gate.AddComponent<PassageGate>();
        // One assignment stores each obstacle both in the PassageGate and here, so the tests can
        // see the gate switch them off.
        gate.prigr = Prigr = Make("prigr", -8, 1);
        gate.prig_pik = PrigPik = Make("prig_pik", -8, -1);
        // East of DualTeleporter, so that a push west sends it out beside the gate.
        Box = Make("box", 7.5f, 5, "box");
        // The body and the solid circle let Engine.Step pass the hero's velocity to the box when
        // the hero walks into it.
        Box.AddComponent<Rigidbody2D>();
        Box.AddComponent<CircleCollider2D>();
        Box.AddComponent<sunduk>();
        Grate = Trigger("grate", 2, 4);
        Grate.AddComponent<NewBehaviourScript>().reshetk = Reshetk = Make("reshetk", 2, 5);

        Quest = Make("quest", 0, 0).AddComponent<QuestController>();
        Quest.inventoryMenu = Menu;
        // The creature's wandering script is created here and handed straight to the quest.
        Quest.wanderer = Creature.AddComponent<mouse_II>();
        Quest.player = Hero;
        Quest.PREGRADA = Barrier;
        Quest.key = Key;
        Quest.body = Body;
        Quest.kamin = Fire;
        Quest.kamin_trig = Fireplace;
        Quest.бочка = Barrel;
        Quest.дыра_на_2_уровень = Hole;
        Menu.quest = Quest;
        Fireplace.AddComponent<камин>().quest = Quest;
        Cannon.AddComponent<пушка>().quest = Quest;
    }

    static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static GameObject Child(GameObject parent, string name)
    {
        // The child is made at the origin, and SetParent keeps that world position. The inventory
        // also sits at the origin, so each child's offset is zero.
        GameObject o = Make(name, 0, 0);
        o.transform.SetParent(parent.transform);
        return o;
    }

    static GameObject Trigger(string name, float x, float y, string tag = "Untagged")
    {
        GameObject o = Make(name, x, y, tag);
        // Every trigger is a circle of radius 0.5. The engine pairs it only with colliders that
        // move with a body, such as the hero's.
        o.AddComponent<CircleCollider2D>().isTrigger = true;
        return o;
    }
}
