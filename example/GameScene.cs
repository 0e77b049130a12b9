// The scene "Game", built in code as Unity would load it from the scene file: the objects that
// GameManager reads, each named after the field it fills; art is blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the scene "Game" in code: an EventSystem, a GameManager with the main camera, 100 levels
/// with per-level value tables, the level picker, the jelly shop and the mechanics of some levels.
/// Fill uses reflection to give each still-null public field of a script an object named after that
/// field, so any field set by hand first is kept. Script, Contact and Child are the building steps
/// beneath, and Build ends by deactivating the panels and every level.
/// </summary>
public static class GameScene
{
    /// <summary>The shop's colours in page order.</summary>
    public static readonly string[] Colours = { "red", "blue", "green", "orange", "purple" };

    public static void Build()
    {
        new GameObject("EventSystem").AddComponent<EventSystem>();
        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        // Tagged before any Fill runs, because Make answers every Camera field with Camera.main,
        // which is found by this tag, so all scripts share this camera.
        gm.cam = new GameObject("cam") { tag = "MainCamera" }.AddComponent<Camera>();

        // Levelselectonstart reads index n+1 for levels[n].
        gm.levels = Enumerable.Range(1, 100).Select(n => new GameObject("Level" + n)).ToArray();
        // Index i gives 5 + i / 10, e.g. index 3 gives 5.3 and index 100 gives 15; at index 3 the
        // next two tables give -0.3 and 1.03, and 101 entries let index n + 1 exist for each of
        // the 100 levels.
        gm.sizecamera = Enumerable.Range(0, 101).Select(i => 5 + i / 10f).ToArray();
        gm.y_value = Enumerable.Range(0, 101).Select(i => -i / 10f).ToArray();
        gm.size_parchyan = Enumerable.Range(0, 101).Select(i => 1 + i / 100f).ToArray();

        // The level picker: containerimages > card > button (Button, Image) > label (Text).
        gm.Level_selectionPnale = new GameObject("Level_selectionPnale");
        Transform picker = gm.Level_selectionPnale.transform;
        // These children hide with the picker: tapToStartPanel.activeInHierarchy, which Program.Do
        // tests for start, is false while Level_selectionPnale is inactive.
        gm.tapToStartPanel = Child("tapToStartPanel", picker);
        gm.unlock_btn_selection = Child("unlock_btn_selection", picker);
        gm.unlocktextselection = Child("unlocktextselection", picker);
        gm.taptostarttextselection = Child("taptostarttextselection", picker);
        gm.taptostarttextselection.AddComponent<Text>();
        gm.containerimages = Child("containerimages", picker);
        // Card, button and label each sit first under their parent, which is the chain
        // Program.Label follows by calling GetChild(0) three times.
        GameObject button = Child("button", Child("card", gm.containerimages.transform).transform);
        button.AddComponent<Button>();
        button.AddComponent<Image>();
        Child("label", button.transform).AddComponent<Text>().text = "1";
        gm.scrolpanel = new GameObject("scrolpanel");
        for (int n = 1; n <= 100; n++) Child(n.ToString(), gm.scrolpanel.transform);

        // The jelly shop: a colour not owned yet is named after its price.
        (gm.redprice, gm.blueprice, gm.greenprice, gm.orangeprice, gm.purpleprice) = (100, 100, 200, 300, 500);
        int[] prices = { gm.redprice, gm.blueprice, gm.greenprice, gm.orangeprice, gm.purpleprice };
        // One array serves both fields, so an element replaced through one field shows through the
        // other; the objects start named 100, 100, 200, 300 and 500, so red and blue share a name.
        gm.jelliesobject = gm.jelliesfortag = prices.Select(price => new GameObject(price.ToString())).ToArray();
        (gm.red_jellies_object, gm.blue_jellies_object, gm.green_jellies_object, gm.orange_jellies_object, gm.purple_jellies_object) =
            (gm.jelliesobject[0], gm.jelliesobject[1], gm.jelliesobject[2], gm.jelliesobject[3], gm.jelliesobject[4]);
        // Set by hand to one object with a SpriteRenderer, which Program.Show reads; Fill would
        // make three objects without one.
        gm.objectitself = new[] { new GameObject("objectitself0").AddComponent<SpriteRenderer>().gameObject };
        gm.FirstChild = new[] { new GameObject("FirstChild0") };
        Child("sprite", gm.FirstChild[0].transform).AddComponent<SpriteRenderer>();

        Levels(gm.levels);
        Fill(gm, null);
        // PlayerLoop runs Awake, Start and Update only for objects active in hierarchy, so every
        // level's scripts, and the objects Fill hung under the level, wait until that level is
        // activated.
        foreach (GameObject hidden in new[] { gm.Level_selectionPnale, gm.jellypanel, gm.inappapnel, gm.purchasepanell,
            gm.Gameoverpanel, gm.levelCompletePanel, gm.pausepanel, gm.ExitPanel, gm.NocashPanel, gm.rewardpanel }.Concat(gm.levels))
            hidden.SetActive(false);
    }

    /// <summary>Each level's mechanic as a child of its level (levels[n - 1] is LevelN), with the
    /// objects that it meets only by contact or tag.</summary>
    static void Levels(GameObject[] level)
    {
        // Script names the child after the type, here rotater under Level1. Fill never sets value
        // fields such as speed, since a boxed 0 is not null, so they are set here.
        Script<rotater>(level[0]).speed = 90;
        Script<Glassscript>(level[1]).gameObject.AddComponent<Animator>();

        var glass = Script<fourglases>(level[2]);
        glass.transform.position = new Vector3(1, -2);
        glass.jelly.AddComponent<BoxCollider2D>();
        glass.anim.enabled = false;

        var planes = Script<planecolliders>(level[3], "hello");
        planes.jelly.SetActive(false);
        Contact(level[3], "plane", "plane").transform.position = new Vector3(-2, 1);
        Contact(level[3], "final").transform.position = new Vector3(2, -3);

        var timer = Script<simpleinstantiatescript>(level[4]);
        timer.time = 3;
        timer.jelly.SetActive(false);

        Script<camerasize>(level[5]);

        Script<Color22>(level[21]).col = new Color(0.2f, 0.6f, 0.9f);
        var rain = Script<instaiaefor22>(level[21]);
        (rain.RandommaxFromzero, rain.random_toactivat_real_ejelly_min_val, rain.random_toactivat_real_ejelly_maxval) = (0.5f, 3, 5);
        rain.jelly.SetActive(false);
        for (int i = 0; i < rain.points.Length; i++) rain.points[i].position = new Vector3(i - 1, 4);

        var fish = Script<fish24level>(level[23]);
        fish.gameObject.AddComponent<Rigidbody2D>();
        fish.player.transform.position = new Vector3(3, 4);

        Script<knifehitjar_51>(level[50], "knife").transform.position = new Vector3(0, 2);
        Contact(level[50], "jar", "jar");
        Contact(level[50], "instantscript", "instantscript");

        var slides = Script<level54>(level[53]);
        (slides.righttime, slides.Lefttime, slides.surfactimetime) = (1, 2, 3);
        slides.right.enabled = slides.left.enabled = slides.effector2D.enabled = false;

        var drops = Script<level55>(level[54]);
        (drops.jelly1_time, drops.jelly2_time, drops.jelly3_time, drops.jelly4_time) = (1, 2, 3, 4);
        foreach (GameObject jelly in new[] { drops.orig_jelluy, drops.jelly_1, drops.jelly_2, drops.jelly_3, drops.jelly_4 }) jelly.SetActive(false);
        for (int i = 0; i < drops.points.Length; i++) drops.points[i].position = new Vector3(i - 1, 3);

        Script<level56>(level[55], "knife");
        GameObject jar = Contact(level[55], "jar", "jar");
        for (int i = 0; i < 3; i++) Child("part" + i, jar.transform).transform.position = new Vector3(i, 1);

        var bubbles = Script<level60>(level[59]);
        bubbles.extrajar = true;
        foreach (GameObject jelly in bubbles.jellies) jelly.SetActive(false);
        (bubbles.point1.position, bubbles.point2.position, bubbles.point3.position) = (new Vector3(-2, 0), new Vector3(0, 0), new Vector3(2, 0));
        Contact(level[59], "bubble", "bubble").transform.position = new Vector3(0, 3);

        var ball = Script<level66>(level[65], "ball");
        ball.gameObject.AddComponent<SpriteRenderer>();
        ball.time = 3;
        ball.animator.enabled = false;
        Contact(level[65], "bubble", "bubble");

        var glasses = Script<level80>(level[79]);
        glasses.time = 3;
        glasses.jelly.SetActive(false);
        (glasses.jar.transform.position, glasses.glass1.transform.position, glasses.glass4.transform.position) = (new Vector3(-1, 0), new Vector3(-3, -2), new Vector3(3, -2));

        var swap = Script<level87>(level[86]);
        swap.text.SetActive(false);
        swap.realjelly.SetActive(false);
        swap.fakewjelly.transform.position = new Vector3(1, 2);

        var slide = Script<level94>(level[93]);
        slide.time = 3;
        slide.animator.enabled = false;
        slide.jelly.SetActive(false);
    }

    /// <summary>The script on a child of the level, with a collider, its fields filled.</summary>
    static T Script<T>(GameObject level, string name = null) where T : MonoBehaviour
    {
        // Contact adds a BoxCollider2D and the Untagged tag. Fill then takes the level as parent,
        // so the objects made for the script's fields hide and show with the level.
        T script = Contact(level, name ?? typeof(T).Name).AddComponent<T>();
        Fill(script, level.transform);
        return script;
    }

    static GameObject Contact(GameObject level, string name, string tag = "Untagged")
    {
        GameObject contact = Child(name, level.transform);
        contact.tag = tag;
        contact.AddComponent<BoxCollider2D>();
        return contact;
    }

    /// <summary>
    /// Reads the field named colour + "_jellies_object", e.g. "green" gives green_jellies_object;
    /// an unknown colour finds no field and gives null.
    /// </summary>
    public static GameObject ShopObject(GameManager gm, string colour) =>
        (GameObject)typeof(GameManager).GetField(colour + "_jellies_object")?.GetValue(gm);

    /// <summary>Gives each unset public field of the script an object named after it, with the
    /// component that the field's type asks for (a Camera field, the main camera); an array gets
    /// three, numbered; prefabs are left out of the scene.</summary>
    public static void Fill(MonoBehaviour script, Transform parent)
    {
        // Only public instance fields are read, inherited ones included. The null test skips
        // fields already set and all value-type fields, whose boxed value is never null.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (field.GetValue(script) == null)
                field.SetValue(script, Make(field.FieldType, field.Name, parent));
    }

    static object Make(Type type, string name, Transform parent)
    {
        if (type.IsArray)
        {
            Array items = Array.CreateInstance(type.GetElementType(), 3);
            // Each element is made by this method with its index appended, so a GameObject[] field
            // named jellies gets jellies0, jellies1 and jellies2.
            for (int i = 0; i < items.Length; i++) items.SetValue(Make(type.GetElementType(), name + i, parent), i);
            return items;
        }
        if (!typeof(UnityEngine.Object).IsAssignableFrom(type)) return Activator.CreateInstance(type);
        if (type == typeof(Sprite)) return new Sprite(name);
        if (type == typeof(Camera)) return Camera.main;
        // A name such as prefjelly or jellypreab gives an object outside the scene, which Step,
        // Find and Show never reach.
        GameObject made = name.StartsWith("pref") || name.EndsWith("preab") ? GameObject.Prefab(name) : Child(name, parent);
        // A GameObject field takes the object, a Transform field takes its transform, and any
        // other component type gets a new component on it, e.g. an Animator field anim gives a
        // child anim holding an Animator.
        return type == typeof(GameObject) ? made : type == typeof(Transform) ? made.transform : made.AddComponent(type);
    }

    public static GameObject Child(string name, Transform parent)
    {
        var child = new GameObject(name);
        if (parent != null) child.transform.parent = parent;
        return child;
    }
}
