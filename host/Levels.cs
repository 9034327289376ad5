// The levels that Unity's scene files held, built from plain objects and blank placeholder textures
// that carry a name. The field is seen from above: screen point (X, Y) is world (X / 10 - 48, Z = Y / 10 - 30).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each level from plain GameObjects for the host's Engine. Build records the name in
/// loaded, which Play.Screen prints and clears, and then sends it to the title, the stage menu, an
/// ending object or a stage. Stage fills a SystemScript with unit, food, sound and screen prefabs,
/// lays out the field's walls, goal and two waypoint paths, and gives both entrances the eleven
/// enemy prefabs made from the enemies table. The helpers build on one another: Item places an
/// object and gives it a named texture, Box adds a flat collider and a tag, Child attaches an
/// object at its parent's position, and Prefab takes a finished template out of the live scene.
/// </summary>
public static class Levels
{
    // Levels built since the host last printed the screen.
    public static readonly List<string> loaded = new List<string>();

    // Life, defence, speed, money and score of enemies A to J, and of the boss K.
    static readonly float[][] enemies =
    {
        new float[] { 10, 2, 0.5f, 3, 10 }, new float[] { 20, 2, 0.5f, 4, 15 }, new float[] { 15, 2, 0.8f, 4, 15 },
        new float[] { 40, 3, 0.5f, 5, 20 }, new float[] { 60, 3, 0.5f, 6, 25 }, new float[] { 80, 4, 0.6f, 7, 30 },
        new float[] { 100, 4, 0.5f, 8, 35 }, new float[] { 140, 5, 0.5f, 9, 40 }, new float[] { 180, 5, 0.5f, 10, 45 },
        new float[] { 240, 6, 0.6f, 11, 50 }, new float[] { 3000, 10, 0.25f, 500, 1000 },
    };

    /// <summary>
    /// A name starting with "ED" becomes a lone ending object. Any name other than title or menu is
    /// read as a stage, so it must follow Stage's naming rule.
    /// </summary>
    public static void Build(string level)
    {
        // This is recorded before building, so Play.Screen lists every load since its last print,
        // reloads of the same level included.
        loaded.Add(level);
        if (level == "title") Title();
        else if (level == "menu") Menu();
        else if (level.StartsWith("ED")) Item(level, 0, 0, level).AddComponent<EndingScript>();
        else Stage(level);
    }

    static void Title()
    {
        View("Camera").AddComponent<titleScript>();
        // Through the screen mapping, Start is centred at pixel (480, 250) and End at (480, 150),
        // and each is 200 by 60 pixels.
        Box(Item("Start", 0, -5, "start"), 20, 6, "Start");
        Box(Item("End", 0, -15, "end"), 20, 6, "End");
    }

    // Stages 1-5, 11-15 and 21-25 in three rows, named after their levels.
    static void Menu()
    {
        View("Camera").AddComponent<MenuSystem>();
        // All fifteen holes share these three texture objects.
        Texture2D open = Art("open"), hover = Art("hover"), closed = Art("sealed");
        for (var set = 0; set < 3; set++)
            for (var i = 0; i < 5; i++)
            {
                // The name repeats a letter once per row. Row 0, column 0 gives "a" at (-30, 15),
                // and row 2, column 4 gives "eee" at (30, -15).
                var hole = Box(Item(new string((char) ('a' + i), set + 1), -30 + 15 * i, 15 - 15 * set, "sealed"), 8, 8, "Ana")
                    .AddComponent<anaScript>();
                hole.a = open;
                hole.b = hover;
                hole.c = closed;
                // "eee" gets 10 * 2 + 4 + 1 = 25, the same number Stage computes from that name.
                hole.stage = 10 * set + i + 1;
            }
    }

    static void Stage(string level)
    {
        var main = View("Main");
        main.AddComponent<AudioSource>();
        // This is a child of the camera, so it starts at height 20 and is then lowered to height
        // 5.
        Child(main, "Fld", 0, "range").transform.position = new Vector3(0, 5, 0);
        var cursor = Child(main, "Unit", 2, "unit"); // it reaches down to the field from height 8
        cursor.AddComponent<BoxCollider>().size = new Vector3(10, 16, 10);
        cursor.transform.localScale = new Vector3(0.3f, 1, 0.3f);
        cursor.AddComponent<UnitScript>();

        // One effect prefab is shared by every unit as its attack's Sound.
        var effect = Prefab(Item("effect", 0, 0, "effect")).AddComponent<DoubleBehaviour>().gameObject;
        var system = main.AddComponent<SystemScript>();
        // Stage inverts the menu's naming: for "eee", 10 * (3 - 1) + ('e' - 'a') + 1 = 25, and for
        // "a" it is 1.
        system.stage = 10 * (level.Length - 1) + level[0] - 'a' + 1;
        system.setup = true;
        // The arguments are attack, defAttack, speed and field range.
        system.UnitA = Unit("UnitA", effect, 10, 1, 1, 5);
        system.UnitB = UnitB(effect);
        system.UnitC = Unit("UnitC", effect, 25, 2, 1, 10);
        system.UnitD = Unit("UnitD", effect, 60, 3, 0.8f, 7);
        system.UnitE = Unit("UnitE", effect, 100, 5, 0.5f, 5);
        system.UnitAT = Art("unitA");
        system.UnitBT = Art("unitB");
        system.UnitCT = Art("unitC");
        system.UnitDT = Art("unitD");
        system.UnitET = Art("unitE");
        system.FoodA = Food("FoodA");
        system.FoodB = Food("FoodB");
        system.FoodC = Food("FoodC");
        system.FoodAT = Art("foodA");
        system.FoodBT = Art("foodB");
        system.FoodCT = Art("foodC");
        system.OnSound = Sound("OnSound");
        system.OffSound = Sound("OffSound");
        system.gameOver = Prefab(Item("gameOver", 0, 0, "gameover"));
        system.gameClear = Prefab(Item("gameClear", 0, 0, "clear"));

        // The ground spans x -48 to 48 and z -30 to 30, the whole 960 by 600 screen under the
        // mapping.
        Box(Item("Ground", 0, 0, "field"), 96, 60).transform.position = new Vector3(0, -2, 0);
        // It covers x 37 to 48 over the full depth.
        Wall(42.5f, 0, 11, 60); // under the shop's buttons
        // It covers x -48 to -38 and z -26 to -11.
        Wall(-43, -18.5f, 10, 15); // under the sound, retry and title buttons
        // The two 10 by 6 blocks here and below sit in the centre column, x -5 to 5.
        Wall(0, 15, 10, 6);
        Wall(0, -15, 10, 6);

        var goal = Box(Item("Goal", 28, 0, "hole"), 4, 4, "end");
        goal.AddComponent<HoleScript>();
        // Waypoints are built from the goal backwards, because each needs the next one's
        // transform. Path A runs (-44, 22) → (-20, 22) → (-20, 0) → goal (28, 0), while B joins at
        // (-20, 0).
        var turn2 = Waypoint("target2", -20, 0, goal);
        var turn1 = Waypoint("target1", -20, 22, turn2);
        // It has no texture and so no renderer; it shows only through its GUIText.
        var damage = Prefab(Item("damage", 0, 0));
        damage.AddComponent<GUIText>();
        damage.AddComponent<damageBehaviour>();
        var ending = Prefab(Item("ending", 0, 0)).AddComponent<endingScript>().gameObject;
        // The row index gives the letter, so the table's order sets A to K, and the eleventh row
        // is always the boss.
        var foes = enemies.Select((stats, i) => Enemy((char) ('A' + i), stats, damage, ending)).ToArray();
        Waves(Entrance("EntranceA", -44, 22, turn1).AddComponent<WaveScript>(), foes);
        Waves(Entrance("EntranceB", -20, -28, turn2).AddComponent<WaveB_Script>(), foes);

        var princess = Item("Princess", 33, 0, "princessA").AddComponent<PrincessScript>();
        // Every public Texture2D field of PrincessScript gets a texture named "princess" plus the
        // field's name, so a new field of that type is filled without further code here.
        foreach (var picture in typeof(PrincessScript).GetFields().Where(f => f.FieldType == typeof(Texture2D)))
            picture.SetValue(princess, Art("princess" + picture.Name));
        Item("Life", 33, -5, "life").AddComponent<LifeScript>();
        var sign = Item("GameOverSign", 0, 0, "gameover");
        // The sign has a renderer because it names art, and it starts hidden.
        sign.renderer.enabled = false;
        sign.AddComponent<testScript>();
    }

    // A camera 20 above the field; 10 screen pixels to a world unit.
    static GameObject View(string name)
    {
        // At 10 pixels to a unit, the half-height is Screen.height / 20. A 600-pixel screen gives
        // 30, matching the field's z range of ±30.
        var view = new GameObject(name) { tag = "MainCamera" };
        view.transform.position = new Vector3(0, 20, 0);
        view.AddComponent<Camera>().orthographicSize = Screen.height / 20f;
        return view;
    }

    /// <summary>
    /// Each call makes a new object, so textures with equal names are still distinct objects.
    /// </summary>
    static Texture2D Art(string name) => new Texture2D { name = name };

    // An object at (x, 1, z), drawn with a placeholder texture where one is named.
    static GameObject Item(string name, float x, float z, string art = null)
    {
        var item = new GameObject(name);
        item.transform.position = new Vector3(x, 1, z);
        // Objects named without art get no renderer, so Play.Screen never lists them.
        if (art != null) item.AddComponent<Renderer>().material.mainTexture = Art(art);
        return item;
    }

    /// <summary>
    /// The position is copied before parenting, and the parent setter keeps the world position, so
    /// the child sits exactly on its parent.
    /// </summary>
    static GameObject Child(GameObject parent, string name, int layer, string art = null)
    {
        var child = Item(name, 0, 0, art);
        child.transform.position = parent.transform.position;
        child.transform.parent = parent.transform;
        child.layer = layer;
        return child;
    }

    static GameObject Box(GameObject item, float width, float depth, string tag = "Untagged")
    {
        // The collider's height is fixed at 2; width runs along x and depth along z.
        item.AddComponent<BoxCollider>().size = new Vector3(width, 2, depth);
        item.tag = tag;
        return item;
    }

    static GameObject Prefab(GameObject item) => Engine.Prefab(item);

    static void Wall(float x, float z, float width, float depth) =>
        Box(Item("wall", x, z, "wall"), width, depth, "wall").AddComponent<WallNullScript>();

    static GameObject Waypoint(string name, float x, float z, GameObject next)
    {
        var waypoint = Box(Item(name, x, z), 2, 2);
        waypoint.AddComponent<targetScript>().target = next.transform;
        return waypoint;
    }

    static GameObject Entrance(string name, float x, float z, GameObject first)
    {
        var entrance = Box(Item(name, x, z, "gate"), 4, 4, "startTarget");
        entrance.AddComponent<StartTargetScript>().target = first.transform;
        return entrance;
    }

    /// <summary>
    /// Both wave types must declare public fields EnemyA to EnemyK, Tarn and Second. A missing
    /// field makes GetField return null, and then SetValue throws. Tarn and Second must also accept
    /// boxed floats.
    /// </summary>
    static void Waves(MonoBehaviour waves, Transform[] foes)
    {
        var type = waves.GetType();
        for (var i = 0; i < foes.Length; i++) type.GetField("Enemy" + (char) ('A' + i)).SetValue(waves, foes[i]);
        type.GetField("Tarn").SetValue(waves, 5f);
        type.GetField("Second").SetValue(waves, 1f);
    }

    // A unit: its range (root, layer 2), the "Player" that runs at enemies, and the "Wall" that a click reaches.
    static GameObject UnitBody(string name, out GameObject player)
    {
        // The letter after "Unit" picks the art: "UnitC"[4] is 'C', giving "unitC" and "iconC".
        var unit = Item(name, 0, 0);
        unit.layer = 2;
        unit.AddComponent<SphereCollider>();
        player = Child(unit, "Player", 2, "unit" + name[4]);
        player.AddComponent<SphereCollider>();
        var wall = Child(unit, "Wall", 0);
        wall.AddComponent<BoxCollider>().size = new Vector3(2, 4, 2);
        wall.tag = "wall";
        wall.AddComponent<wallScript>().icon = Art("icon" + name[4]);
        return unit;
    }

    static Transform Unit(string name, GameObject effect, int attack, float defAttack, float speed, int field)
    {
        var unit = UnitBody(name, out var player);
        player.AddComponent<PlayerAttack_Behaviour>().Sound = effect;
        var a = unit.AddComponent<PlayerA_Behaviour>();
        a.Attack = attack;
        a.DefAttack = defAttack;
        a.Speed = speed;
        a.Fld = field;
        // The template is finished before Prefab removes it from the scene, and SystemScript
        // stores it as a Transform.
        return Prefab(unit).transform;
    }

    static Transform UnitB(GameObject effect)
    {
        var unit = UnitBody("UnitB", out var player);
        player.AddComponent<PlayerBttack_Behaviour>().Sound = effect;
        var b = unit.AddComponent<PlayerB_Behaviour>();
        b.Attack = 8;
        b.DefAttack = 100;
        b.Speed = 1;
        b.Level = 1;
        b.Fld = 7;
        return Prefab(unit).transform;
    }

    static Transform Food(string name)
    {
        // "FoodB" gives the texture "foodB", and the tag is the name itself.
        var food = Item(name, 0, 0, "food" + name[4]);
        food.AddComponent<SphereCollider>().radius = 2;
        food.tag = name;
        food.AddComponent<FoodScript>();
        return Prefab(food).transform;
    }

    static GameObject Sound(string name)
    {
        var sound = Item(name, 0, 0);
        sound.AddComponent<AudioSource>();
        sound.AddComponent<soundScript>();
        return Prefab(sound);
    }

    // Enemies start tagged "enemynull" until an entrance sends them on; K is the boss.
    static Transform Enemy(char letter, float[] stats, GameObject damage, GameObject ending)
    {
        var enemy = Box(Item("Enemy" + letter, 0, 0, "enemy" + letter), 2, 2, "enemynull");
        Child(enemy, "LifePV", 0, "life");
        Child(enemy, "DefPV", 0, "defence");
        if (letter == 'K')
        {
            var boss = enemy.AddComponent<BossBehaviour>();
            enemy.transform.Find("LifePV").localScale = new Vector3(2, 1, 1); // the boss's bars are twice as long
            // For enemy A the stats give Life 10, Def 2, Speed 0.5, Exp 3 and hitScore 10. The int
            // casts are exact because the table holds whole numbers there.
            boss.Life = boss.LifeMax = stats[0];
            boss.Def = boss.DefMax = stats[1];
            boss.Speed = stats[2];
            boss.Exp = (int) stats[3];
            boss.hitScore = (int) stats[4];
            boss.DamageInt = damage;
            boss.ending = ending;
        }
        else
        {
            var foe = enemy.AddComponent<enemyBehaviour>();
            foe.Life = foe.LifeMax = stats[0];
            foe.Def = foe.DefMax = stats[1];
            foe.Speed = stats[2];
            foe.Exp = (int) stats[3];
            foe.hitScore = (int) stats[4];
            foe.DamageInt = damage;
        }
        return Prefab(enemy).transform;
    }
}
