/*
 * Drives GameManager through the Program harness the way a player would. The constructor clears
 * the prefs and reopens the scene before each test. Each test then sends text commands through Do
 * and checks the panels, sprites, texts and PlayerPrefs values that result. Do captures whatever
 * the commands write to the console, so tests can assert on logged effects such as ads or
 * vibration, and can expect an empty string when none fires. Commands like "wait", "page" and
 * "scroll" move time or the pickers forward, so checks made after them see state that GameManager
 * recomputes as it runs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>GameManager's jobs, driven as the example drives them: host events, then frames.</summary>
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this resets shared static state each time.
    /// The prefs are cleared before Program.Open, so the open takes the first-launch path that the
    /// first test checks. Ads are set as loaded and finishing, the network as reachable, and no
    /// quit as pending.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Advertisement.loaded = true;
        Advertisement.result = ShowResult.Finished;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Application.quitRequested = false;
        Program.Open();
    }

    /// <summary>
    /// Read from GameManager.instance on every use, so after a mid-test Program.Open it refers to
    /// whatever instance that open left.
    /// </summary>
    static GameManager Gm => GameManager.instance;

    /// <summary>
    /// Commands run in order with Console.Out redirected, and the finally block restores the real
    /// writer even if a command throws. The captured text is returned, so an empty result proves
    /// that no ad or vibration line was logged.
    /// </summary>
    static string Do(params string[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { foreach (string command in commands) Program.Do(command); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Sprite of the Image on the parent of the label that Program.Label returns, which is the
    /// level card's background in the picker.
    /// </summary>
    static string CardSprite => Program.Label(Gm).transform.parent.GetComponent<UnityEngine.UI.Image>().sprite.name;

    [Fact]
    public void LaunchSeedsTheFirstRunDefaultsOnceAndAppliesThem()
    {
        // With the prefs empty, opening seeds level "1", 0 coins, the red colour owned and
        // equipped, and one unlocked level.
        Assert.Equal(("1", 0, "red", 1, 1), (PlayerPrefs.GetString("level"), PlayerPrefs.GetInt("coins"),
            PlayerPrefs.GetString("jellycol"), PlayerPrefs.GetInt("redjelly"), PlayerPrefs.GetInt("unclocklevels")));
        Assert.Equal("Level  1 / 100", Gm.leveltext.text);
        Assert.Equal("vib_on_sprite", Gm.vibratebtn.sprite.name);
        Assert.Equal("red_jellies", Gm.jellscript[0].m_Sprite.name);
        Assert.True(Gm.mainpanel.activeSelf && Gm.videobtn.activeSelf && !Gm.Level_selectionPnale.activeSelf);

        // Reopening after these edits shows that seeding leaves existing keys alone (coins stay
        // 50) and that the stored vibrate and colour values are applied to the button and jelly
        // sprites.
        PlayerPrefs.SetInt("coins", 50);
        PlayerPrefs.SetInt("vibrate", 1);
        PlayerPrefs.SetString("jellycol", "green");
        Program.Open();
        Assert.Equal(50, PlayerPrefs.GetInt("coins"));
        Assert.Equal("vib_off_sprite", Gm.vibratebtn.sprite.name);
        Assert.Equal("green_jellies", Gm.objectitself[0].GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void TheProgressIsKeptInThePrefsFileAcrossStarts()
    {
        // Three WatchVideo clicks are sent over two sessions, but only 60 coins (two 30-coin
        // rewards, as in the ad test) are expected. So the click after quitapp in the first
        // session adds nothing to the saved total. quitRequested is reset before each Main because
        // quitapp sets it.
        string file = Path.GetTempFileName();
        foreach (string session in new[] { "click WatchVideo\nclick quitapp\nclick WatchVideo\n", "click WatchVideo\n" })
        {
            Console.SetIn(new StringReader(session));
            Application.quitRequested = false;
            Program.Main(new[] { file });
        }
        PlayerPrefs.Load(file);
        Assert.Equal(60, PlayerPrefs.GetInt("coins"));
        File.Delete(file);
    }

    [Fact]
    public void ThePickerShowsTheCardsLevelAgainstTheUnlockedOneEveryFrame()
    {
        // On page 0, with only level 1 unlocked, the card shows the "equal" sprite and Tap To
        // Start.
        Do("click selection");
        Assert.Equal(("Tap To Start", "unlockedsprite_equal"), (Gm.taptostarttextselection.GetComponent<UnityEngine.UI.Text>().text, CardSprite));
        Assert.True(Gm.tapToStartPanel.activeInHierarchy && !Gm.unlock_btn_selection.activeSelf);

        // The prefs are changed directly and time is only advanced, so the picker has to reread
        // them on its own: with 3 unlocked, the page-0 card becomes plain "unlockedsprite" and the
        // coin text shows 40.
        PlayerPrefs.SetInt("unclocklevels", 3);
        PlayerPrefs.SetInt("coins", 40);
        Do("wait 0.02");
        Assert.Equal(("unlockedsprite", "40"), (CardSprite, Gm.coinstext.text));

        // Page 3 is level 4, the one just past the unlocked level 3. Its card is locked and not
        // clickable, and only the unlock button shows.
        Do("page 3");
        Assert.Equal(("lockedsprite", "Level  4 / 100"), (CardSprite, Gm.leveltext.text));
        Assert.True(Gm.unlock_btn_selection.activeSelf && !Gm.tapToStartPanel.activeSelf);
        Assert.False(Program.Label(Gm).transform.parent.GetComponent<UnityEngine.UI.Button>().interactable);

        // Page 5 (level 6) is two past the unlocked level, so it shows "Locked" and neither
        // button.
        Do("page 5");
        Assert.Equal("Locked", Gm.taptostarttextselection.GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(!Gm.unlock_btn_selection.activeSelf && !Gm.tapToStartPanel.activeSelf);
    }

    [Fact]
    public void PagingMapsTheScrollbarToAPageAndThePageToThePickerState()
    {
        // A scrollbar value of 0.5 lands on page 50, halfway through the 100 levels that the level
        // text counts.
        Do("click selection", "scroll 0.5");
        Assert.Equal(50, Gm.ssr._currentPage);

        // Setting _currentPage and calling Valuechange tests the page-to-state mapping without the
        // scrollbar. With one level unlocked, page 1 offers unlocking, page 4 is Locked and page 0
        // is tap-to-start.
        Gm.ssr._currentPage = 1;
        Gm.Valuechange();
        Assert.True(Gm.unlock_btn_selection.activeSelf && !Gm.tapToStartPanel.activeSelf);
        Gm.ssr._currentPage = 4;
        Gm.Valuechange();
        Assert.Equal("Locked", Gm.taptostarttextselection.GetComponent<UnityEngine.UI.Text>().text);
        Gm.ssr._currentPage = 0;
        Gm.Valuechange();
        Assert.True(Gm.tapToStartPanel.activeSelf && !Gm.unlock_btn_selection.activeSelf);
    }

    [Fact]
    public void StartingALevelKeepsOnlyThatLevelAndFramesIt()
    {
        PlayerPrefs.SetInt("unclocklevels", 3);
        Do("click selection", "page 2", "start");
        // Intersecting with the live objects checks that only Level3, out of all the levels, is
        // still in the loop.
        Assert.Equal(new[] { "Level3" }, PlayerLoop.Objects().Intersect(Gm.levels).Select(l => l.name));
        Assert.True(Gm.levels[2].activeSelf);
        Assert.Equal((5.3f, -0.3f, -10f, 1.03f), (Gm.cam.orthographicSize, Gm.cam.transform.position.y, Gm.cam.transform.position.z, Gm.parchyan[1].transform.localScale.x));
        Assert.False(Gm.bottom_buttons.activeSelf || Gm.Level_selectionPnale.activeSelf);
        // Starting saves the chosen level under both "level" and "currentlevel".
        Assert.Equal(("3", "3"), (PlayerPrefs.GetString("level"), PlayerPrefs.GetString("currentlevel")));
    }

    [Fact]
    public void NextOpensTheFollowingLevelAndReloadTheSameOne()
    {
        // LevelSelect 7 then Next ends on Level8, and Reload keeps that same level.
        Do("click LevelSelect 7", "click Next");
        Assert.Equal(new[] { "Level8" }, PlayerLoop.Objects().Intersect(Gm.levels).Select(l => l.name));
        Assert.False(Gm.mainpanel.activeSelf || Gm.bottom_buttons.activeSelf);
        Do("click Reload");
        Assert.Equal(new[] { "Level8" }, PlayerLoop.Objects().Intersect(Gm.levels).Select(l => l.name));
        Program.Open();
        Assert.True(Gm.mainpanel.activeSelf);
    }

    [Fact]
    public void UnlockingALevelCosts300CoinsOrShowsTheNoCashPanel()
    {
        // 299 coins is one short of the 300 price, so the no-cash panel opens and the unlocked
        // count stays 1.
        PlayerPrefs.SetInt("coins", 299);
        Do("click UnlockThisLevel");
        Assert.True(Gm.NocashPanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("unclocklevels"));

        PlayerPrefs.SetInt("coins", 350);
        Do("click UnlockThisLevel");
        // 350 − 300 leaves 50, and the unlocked count goes from 1 to 2.
        Assert.Equal((2, 50), (PlayerPrefs.GetInt("unclocklevels"), PlayerPrefs.GetInt("coins")));
        Assert.True(Gm.Level_selectionPnale.activeSelf && !Gm.mainpanel.activeSelf && !Gm.NocashPanel.activeSelf);
    }

    [Fact]
    public void TheShopBuysThenEquipsAColourAndNothingWithoutTheCoins()
    {
        // Green is not affordable with 150 coins, so coins stay at 150 and the green object keeps
        // its name "200".
        PlayerPrefs.SetInt("coins", 150);
        Do("click colorOfjelly green");
        Assert.Equal((150, "200"), (PlayerPrefs.GetInt("coins"), Gm.green_jellies_object.name));

        Do("click colorOfjelly blue");
        // Blue takes 100 of the 150 coins and is marked owned, but it is not equipped yet:
        // jellycol stays red.
        Assert.Equal((50, 1, "red", "unlocked"), (PlayerPrefs.GetInt("coins"), PlayerPrefs.GetInt("bluejelly"), PlayerPrefs.GetString("jellycol"), Gm.blue_jellies_object.name));
        Assert.Equal("Tap to Select", Gm.Jellyamounttext.text);

        // A second click on an owned colour equips it for free. The tags swap between blue and
        // red, and the scene jelly sprite changes.
        Do("click colorOfjelly blue");
        Assert.Equal(("blue", "Selected", "selected", "unselect"), (PlayerPrefs.GetString("jellycol"), Gm.Jellyamounttext.text, Gm.blue_jellies_object.tag, Gm.red_jellies_object.tag));
        Assert.Equal("blue_jellies", Gm.FirstChild[0].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(50, PlayerPrefs.GetInt("coins"));

        // The shop text follows the page: page 0 is owned but not equipped, page 1 is the equipped
        // blue, and page 4 is unowned, so it shows a price with the coin image.
        Do("jellypage 0");
        Assert.Equal("Tap to Select", Gm.Jellyamounttext.text);
        Do("jellypage 1");
        Assert.Equal("Selected", Gm.Jellyamounttext.text);
        Do("jellypage 4");
        Assert.Equal("500", Gm.Jellyamounttext.text);
        Assert.True(Gm.Coin_ImageFor_jelly.activeSelf);
    }

    [Fact]
    public void EscapePausesALevelElseGoesBackFromThePanelElsePromptsToExit()
    {
        // Escape is resolved by what is open: a running level pauses, an open sub-panel returns to
        // its parent, and otherwise the exit prompt appears.
        Do("key Escape");
        Assert.True(Gm.ExitPanel.activeSelf);

        Do("click selection", "start", "key Escape");
        Assert.True(Time.timeScale == 0 && Gm.pausepanel.activeSelf);

        Program.Open();
        Gm.jellypanel.SetActive(true);
        Do("click jellySelectpanel", "key Escape");
        Assert.True(Gm.Level_selectionPnale.activeSelf && !Gm.jellypanel.activeSelf && !Gm.mainpanel.activeSelf);

        Gm.inappapnel.SetActive(true);
        Gm.downbuttonspanel.SetActive(false);
        Do("click inapppanel", "key Escape");
        Assert.True(!Gm.inappapnel.activeSelf && Gm.downbuttonspanel.activeSelf && !Gm.ExitPanel.activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndResumeStartsIt()
    {
        Do("click Pause");
        Assert.Equal(0, Time.timeScale);
        Do("click resume");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void QuitAsksTheHostToStop()
    {
        Do("click quitapp");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void AdsPayWhenTheyFinishAndKeepTheFlagOtherwise()
    {
        // An interstitial only logs the ad. A finished rewarded video pays 30 coins and opens the
        // reward panel.
        Assert.Contains("[ad] video", Do("click showInterstitial"));
        Do("click WatchVideo");
        Assert.Equal(30, PlayerPrefs.GetInt("coins"));
        Assert.True(Gm.rewardpanel.activeSelf);

        // Skipped and failed results pay nothing. A later finished showRewardedvideo takes the
        // coins from 30 to 160.
        Do("ad Skipped", "click WatchVideo_forDoubleCoins", "ad Failed", "click WatchVideo");
        Assert.Equal(30, PlayerPrefs.GetInt("coins"));
        Do("ad Finished", "click showRewardedvideo");
        Assert.Equal(160, PlayerPrefs.GetInt("coins"));

        // With the network off, or with no ad loaded, clicks log nothing, hide the video button
        // and leave the coins alone.
        Assert.Equal("", Do("net off", "click WatchVideo", "click showInterstitial"));
        Assert.False(Gm.videobtn.activeSelf);
        Assert.Equal("", Do("net on", "ads none", "click WatchVideo", "click showInterstitial"));
        Assert.False(Gm.videobtn.activeSelf);
        Assert.Equal(160, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void VibrationTogglesAndVibratesWhenSwitchedOn()
    {
        // A vibrate pref of 1 means off: the first click turns vibration off silently, and the
        // second turns it on and vibrates once.
        Assert.Equal("", Do("click Vibrate"));
        Assert.Equal((1, "vib_off_sprite"), (PlayerPrefs.GetInt("vibrate"), Gm.vibratebtn.sprite.name));
        Assert.Contains("[vibrate]", Do("click Vibrate"));
        Assert.Equal((0, "vib_on_sprite"), (PlayerPrefs.GetInt("vibrate"), Gm.vibratebtn.sprite.name));
    }

    [Fact]
    public void SpaceDuringPlayKeepsProgressCoinsAndColours()
    {
        // Space during a level must not touch the coins, the unlocked count, the owned colours or
        // the equipped colour.
        PlayerPrefs.SetInt("coins", 500);
        PlayerPrefs.SetInt("bluejelly", 1);
        Do("click LevelSelect 1");
        Do("key Space");
        Assert.Equal((500, 1, 1, "red"), (PlayerPrefs.GetInt("coins"), PlayerPrefs.GetInt("unclocklevels"), PlayerPrefs.GetInt("bluejelly"), PlayerPrefs.GetString("jellycol")));
    }

    [Fact]
    public void SelectionAndPurchasePanelReloadIntoTheirPanelOnce()
    {
        Do("click selection");
        Assert.True(Gm.Level_selectionPnale.activeSelf && !Gm.mainpanel.activeSelf);
        Do("click purchasepanel");
        Assert.True(Gm.purchasepanell.activeSelf && !Gm.mainpanel.activeSelf && !Gm.Level_selectionPnale.activeSelf);
        // After reopening, the main panel shows again and the purchase panel does not, so the
        // panel choice lasts only until the next open.
        Program.Open();
        Assert.True(Gm.mainpanel.activeSelf && !Gm.purchasepanell.activeSelf);
    }
}
