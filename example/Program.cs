// The start: plays Unity's part for the scene "Game". It builds the scene (GameScene), runs the
// frames on the stand-in's player loop and turns each line of standard input into a host event.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Equal to Time.fixedDeltaTime, so each frame runs one fixed step at timeScale 1; wait 1 gives
    /// 50 frames.
    /// </summary>
    public const float FrameStep = 0.02f;
    const string Usage = "usage: click METHOD [ARG] | start | hit A B | enter A B | page N | jellypage N | scroll V | key Escape|Space | wait SECONDS"
        + " | ads ready|none | ad Finished|Skipped|Failed | net on|off | show";

    public static void Main(string[] args)
    {
        // Loaded before Open, so the stored prefs are in place when the first frames run the
        // scripts' Awake and Start. Save runs only after input ends or Application.Quit sets
        // quitRequested.
        PlayerPrefs.Load(args.Length > 0 ? args[0] : "prefs.txt");
        Open();
        for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null;)
            Do(line);
        PlayerPrefs.Save();
    }

    /// <summary>Loads the scene "Game" and runs its first frames.</summary>
    public static void Open()
    {
        SceneManager.Register("Game", GameScene.Build);
        // LoadScene only marks the scene. The first frame builds it at its end, and the second
        // frame runs the new scripts' Awake, Start and first Update.
        SceneManager.LoadScene("Game");
        Frames(2);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) PlayerLoop.Step(FrameStep);
    }

    /// <summary>One host event, then the frames run.</summary>
    public static void Do(string line)
    {
        // An empty line gives no word, so the switch reaches default and prints the usage.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        GameManager gm = GameManager.instance;
        try
        {
            switch (word.FirstOrDefault())
            {
                // GetMethod by name finds public methods only, so any other name falls through to
                // default. A missing name throws IndexOutOfRangeException, which is caught below.
                case "click" when typeof(GameManager).GetMethod(word[1]) != null:
                    // Only colorOfjelly gets a selection: the shop object of the colour in
                    // word[2], e.g. click colorOfjelly green selects green_jellies_object. Every
                    // other click clears the selection.
                    EventSystem.current.SetSelectedGameObject(word[1] == "colorOfjelly" ? GameScene.ShopObject(gm, word[2]) : null);
                    gm.gameObject.SendMessage(word[1], word.ElementAtOrDefault(2));
                    break;
                // Runs only while tapToStartPanel, and so its parent Level_selectionPnale, is
                // active; otherwise the next case ignores the command, but the frames still run.
                case "start" when gm.tapToStartPanel.activeInHierarchy:
                    gm.Level_selectionPnale.SetActive(false);
                    gm.gameObject.SendMessage("jellyBellyPanel");
                    gm.gameObject.SendMessage("LevelSelect", gm.tapToStartPanel.name);
                    break;
                case "start":
                    break;
                // Both names must find active objects, or default prints the usage. Each object
                // gets the message with the other as argument: a Collision2D for hit, or for enter
                // the other's Collider2D, which is null if it has none.
                case "hit" or "enter" when GameObject.Find(word[1]) is GameObject a && GameObject.Find(word[2]) is GameObject b:
                    bool hit = word[0] == "hit";
                    object Touching(GameObject other) => hit ? new Collision2D(other) : other.GetComponent<Collider2D>();
                    a.SendMessage(hit ? "OnCollisionEnter2D" : "OnTriggerEnter2D", Touching(b));
                    b.SendMessage(hit ? "OnCollisionEnter2D" : "OnTriggerEnter2D", Touching(a));
                    break;
                case "page":
                    gm.ssr._currentPage = int.Parse(word[1]);
                    Label(gm).text = (gm.ssr._currentPage + 1).ToString();
                    gm.gameObject.SendMessage("Valuechange");
                    break;
                case "jellypage":
                    gm.ssrforJelly._currentPage = int.Parse(word[1]);
                    gm.gameObject.SendMessage("Valuechange_forJelleis");
                    break;
                case "scroll":
                    gm.select_scrolbar.value = float.Parse(word[1], CultureInfo.InvariantCulture);
                    gm.gameObject.SendMessage("slidehorizontalselectionvalue");
                    break;
                case "key":
                    // Any other key name makes the switch expression throw
                    // SwitchExpressionException, an InvalidOperationException, so the usage is
                    // printed. The key counts as down only in the first of the two frames, because
                    // Step clears Input at each frame's end.
                    Input.Press(word[1] switch { "Escape" => KeyCode.Escape, "Space" => KeyCode.Space });
                    break;
                case "wait":
                    // Seconds become frames, e.g. wait 1.5 gives 75 frames; the return skips the
                    // two frames that every other command runs.
                    Frames((int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) / FrameStep));
                    return;
                case "ads":
                    Advertisement.loaded = word[1] switch { "ready" => true, "none" => false };
                    break;
                case "ad":
                    Advertisement.result = Enum.Parse<ShowResult>(word[1]);
                    break;
                case "net":
                    Application.internetReachability = word[1] switch
                    {
                        "on" => NetworkReachability.ReachableViaLocalAreaNetwork,
                        "off" => NetworkReachability.NotReachable,
                    };
                    break;
                case "show":
                    // Returns before Frames, so the output shows the state after the last frame.
                    Show(gm);
                    return;
                default:
                    Console.WriteLine(Usage);
                    return;
            }
        }
        catch (Exception e) when (e is FormatException or ArgumentException or IndexOutOfRangeException or InvalidOperationException)
        {
            Console.WriteLine(Usage);
            return;
        }
        Frames(2);
    }

    /// <summary>The level number on the picker's card.</summary>
    public static Text Label(GameManager gm) => gm.containerimages.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>();

    static void Show(GameManager gm)
    {
        var panels = typeof(GameManager).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(gm) is GameObject g && g.activeInHierarchy);
        Console.WriteLine("shown: " + string.Join(" ", panels.Select(f => f.Name)));
        var texts = PlayerLoop.Objects().Select(g => g.GetComponent<Text>()).Where(t => t != null);
        Console.WriteLine("texts: " + string.Join(", ", texts.Select(t => t.name + "=\"" + t.text + "\"")));
        string jellies = string.Join(",", new[] { gm.jellscript[0].m_Sprite, gm.objectitself[0].GetComponent<SpriteRenderer>().sprite,
            gm.FirstChild[0].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite }.Select(Name));
        Console.WriteLine($"sprites: vibratebtn={Name(gm.vibratebtn.sprite)} card={Name(Label(gm).transform.parent.GetComponent<Image>().sprite)} jellies={jellies}");
        Console.WriteLine("shop: " + string.Join(" ", GameScene.Colours.Select((c, i) => $"{c}={gm.jelliesobject[i].name}/{gm.jelliesobject[i].tag}")));
        Console.WriteLine($"timeScale={Time.timeScale} camera: size={gm.cam.orthographicSize:0.##} position={gm.cam.transform.position}"
            + $" background={gm.cam.backgroundColor} projection={gm.cam.projectionMatrix}");
        // Levels still in the scene: a destroyed level is removed at the end of its frame, and
        // "all 100" is printed while none has been removed.
        List<GameObject> levels = PlayerLoop.Objects().Intersect(gm.levels).ToList();
        string active = string.Join(" ", levels.Where(l => l.activeSelf).Select(l => l.name));
        Console.WriteLine($"levels: {(levels.Count < 100 ? string.Join(" ", levels.Select(l => l.name)) : "all 100")} remain; active: {(active == "" ? "none" : active)}");
        // Each active level lists its descendants and every object named ...(Clone) anywhere in
        // the scene, so a clone is printed once per active level. Each line ends with the level's
        // non-script Behaviours and whether they are on.
        foreach (GameObject level in levels.Where(l => l.activeSelf))
            foreach (GameObject g in PlayerLoop.Objects().Where(g => Under(g.transform.parent, level.transform) || g.name.EndsWith("(Clone)")))
                Console.WriteLine($"  {g.name}{(g.activeSelf ? "" : " (inactive)")} {g.transform.position} z={ZRotation(g.transform):0}"
                    + string.Concat(g.GetComponents<Behaviour>().Where(c => c is not MonoBehaviour).Select(c => " " + c.GetType().Name + (c.enabled ? ":on" : ":off"))));
        Console.WriteLine($"prefs: coins={PlayerPrefs.GetInt("coins")} unclocklevels={PlayerPrefs.GetInt("unclocklevels")} jellycol="
            + $"{PlayerPrefs.GetString("jellycol")} level={PlayerPrefs.GetString("level")} currentlevel={PlayerPrefs.GetString("currentlevel")}");
    }

    /// <summary>
    /// Called with the object's parent, so the level itself is left out and only its descendants
    /// match.
    /// </summary>
    static bool Under(Transform t, Transform level) => t != null && (t == level || Under(t.parent, level));

    /// <summary>
    /// Gives the angle of the up vector from +y, counterclockwise, in [0, 360). For example, a 90°
    /// turn about z gives up = (-1, 0); atan2(1, 0) is 90°, so the result is 90.
    /// </summary>
    static double ZRotation(Transform t) => (Math.Atan2(-t.up.x, t.up.y) * 180 / Math.PI + 360) % 360;

    static string Name(UnityEngine.Object obj) => obj == null ? "-" : obj.name;
}
