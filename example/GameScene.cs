// The scene "Game", built in code as Unity would load it from the scene file: the objects that
// GameManager reads, each named after the field it fills; art is blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class GameScene
{
    /// <summary>The shop's colours in page order.</summary>
    public static readonly string[] Colours = { "red", "blue", "green", "orange", "purple" };

    public static void Build()
    {
        new GameObject("EventSystem").AddComponent<EventSystem>();
        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm.cam = new GameObject("cam") { tag = "MainCamera" }.AddComponent<Camera>();

        // Levelselectonstart reads index n+1 for levels[n].
        gm.levels = Enumerable.Range(1, 100).Select(n => new GameObject("Level" + n)).ToArray();
        gm.sizecamera = Enumerable.Range(0, 101).Select(i => 5 + i / 10f).ToArray();
        gm.y_value = Enumerable.Range(0, 101).Select(i => -i / 10f).ToArray();
        gm.size_parchyan = Enumerable.Range(0, 101).Select(i => 1 + i / 100f).ToArray();

        // The level picker: containerimages > card > button (Button, Image) > label (Text).
        gm.Level_selectionPnale = new GameObject("Level_selectionPnale");
        Transform picker = gm.Level_selectionPnale.transform;
        gm.tapToStartPanel = Child("tapToStartPanel", picker);
        gm.unlock_btn_selection = Child("unlock_btn_selection", picker);
        gm.unlocktextselection = Child("unlocktextselection", picker);
        gm.taptostarttextselection = Child("taptostarttextselection", picker);
        gm.taptostarttextselection.AddComponent<Text>();
        gm.containerimages = Child("containerimages", picker);
        GameObject button = Child("button", Child("card", gm.containerimages.transform).transform);
        button.AddComponent<Button>();
        button.AddComponent<Image>();
        Child("label", button.transform).AddComponent<Text>().text = "1";
        gm.scrolpanel = new GameObject("scrolpanel");
        for (int n = 1; n <= 100; n++) Child(n.ToString(), gm.scrolpanel.transform);

        // The jelly shop: a colour not owned yet is named after its price.
        (gm.redprice, gm.blueprice, gm.greenprice, gm.orangeprice, gm.purpleprice) = (100, 100, 200, 300, 500);
        int[] prices = { gm.redprice, gm.blueprice, gm.greenprice, gm.orangeprice, gm.purpleprice };
        gm.jelliesobject = gm.jelliesfortag = prices.Select(price => new GameObject(price.ToString())).ToArray();
        (gm.red_jellies_object, gm.blue_jellies_object, gm.green_jellies_object, gm.orange_jellies_object, gm.purple_jellies_object) =
            (gm.jelliesobject[0], gm.jelliesobject[1], gm.jelliesobject[2], gm.jelliesobject[3], gm.jelliesobject[4]);
        gm.objectitself = new[] { new GameObject("objectitself0").AddComponent<SpriteRenderer>().gameObject };
        gm.FirstChild = new[] { new GameObject("FirstChild0") };
        Child("sprite", gm.FirstChild[0].transform).AddComponent<SpriteRenderer>();

        Fill(gm, null);
        foreach (GameObject hidden in new[] { gm.Level_selectionPnale, gm.jellypanel, gm.inappapnel, gm.purchasepanell,
            gm.Gameoverpanel, gm.levelCompletePanel, gm.pausepanel, gm.ExitPanel, gm.NocashPanel, gm.rewardpanel }.Concat(gm.levels))
            hidden.SetActive(false);
    }

    public static GameObject ShopObject(GameManager gm, string colour) =>
        (GameObject)typeof(GameManager).GetField(colour + "_jellies_object")?.GetValue(gm);

    /// <summary>Gives each unset public field of the script an object named after it, with the
    /// component that the field's type asks for; an array gets two, numbered.</summary>
    public static void Fill(MonoBehaviour script, Transform parent)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (field.GetValue(script) == null)
                field.SetValue(script, Make(field.FieldType, field.Name, parent));
    }

    static object Make(Type type, string name, Transform parent)
    {
        if (type.IsArray)
        {
            Array items = Array.CreateInstance(type.GetElementType(), 2);
            for (int i = 0; i < items.Length; i++) items.SetValue(Make(type.GetElementType(), name + i, parent), i);
            return items;
        }
        if (!typeof(UnityEngine.Object).IsAssignableFrom(type)) return Activator.CreateInstance(type);
        if (type == typeof(Sprite)) return new Sprite(name);
        GameObject made = name.StartsWith("pref") || name.EndsWith("preab") ? GameObject.Prefab(name) : Child(name, parent);
        return type == typeof(GameObject) ? made : type == typeof(Transform) ? made.transform : made.AddComponent(type);
    }

    public static GameObject Child(string name, Transform parent)
    {
        var child = new GameObject(name);
        if (parent != null) child.transform.parent = parent;
        return child;
    }
}
