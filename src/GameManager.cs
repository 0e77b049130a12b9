/*
 * Runs the Game scene's menus, level loading, ads, coin economy and jelly colour shop, and keeps
 * nearly all of its state in PlayerPrefs rather than in fields. Menu buttons set PlayerPrefs flags
 * and reload the Game scene. On the next load, Start reads those flags (selection, purchasepanel,
 * next, reload) to choose which panel or level to show, and each flag is cleared once it has been
 * read. Update polls every frame to refresh the ad button, the lock state of the first level card
 * and the coin count. The panel flags jellybelly, jellySelectpanel and inapppanel decide what
 * Escape does, and rewarded ads pay out through AdCallbackhandler according to which Watch method
 * set its flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;



public class GameManager : MonoBehaviour {
    public int playerprefvalue;
    /// <summary>
    /// Holds one sprite per jelly colour. JelleycolorOnStart picks one of them by the saved
    /// jellycol string and pushes it to jellscript, objectitself and FirstChild.
    /// </summary>
    public Sprite red_jellies, blue_jellies, green_jellies, orange_jellies, purple_jellies;
    public GameObject buttonfordoubleCOins;
    public GameObject prefabparticle;
    public GameObject prefabcell2, prefabcell1;
    public GameObject[] jelliesfortag;


    /// <summary>
    /// jell renames each *_jellies_object to "unlocked" once that jelly is owned. Update and
    /// Valuechange toggle the three selection objects to show Tap To Start, Locked or the unlock
    /// button.
    /// </summary>
    public GameObject red_jellies_object, blue_jellies_object, green_jellies_object, orange_jellies_object, purple_jellies_object,taptostarttextselection,unlock_btn_selection,unlocktextselection;


    public Text levelnogameclear, levelnogameover;


    public GameObject jellypanel, inappapnel, downbuttonspanel, tapToStartPanel;





    public ScrollSnapRect ssr;
    public Sprite lockedsprite, unlockedsprite, unlockedsprite_equal;
    public GameObject next_Button, gameendtext, morelevelstext;

    /// <summary>
    /// Holds the coin cost of each jelly colour, which colorOfjelly checks and deducts.
    /// </summary>
    public int blueprice, redprice, purpleprice, orangeprice, greenprice;

    public Scrollbar select_scrolbar;
    public UnityJellySprite[] jellscript;
    public GameObject[] objectitself;
    public GameObject[] FirstChild;
    public Sprite unlock_level_sprite;

    public Image[] imagescomponentfor_scrol_level;
    /// <summary>
    /// Each child of containerimages is a level card nested as card → child 0 (Button and Image) →
    /// child 0 (Text holding the level number). Update depends on exactly that nesting.
    /// </summary>
    public GameObject containerimages, mainpanel, purchasepanell, scrolpanel, jellyscrolpanel, Coin_ImageFor_jelly;

    /// <summary>
    /// Indexed by ssrforJelly._currentPage, so this array must follow the order of the jelly scroll
    /// pages.
    /// </summary>
    public GameObject[] jelliesobject;
    public ScrollSnapRect ssrforJelly;

    public GameObject Level_selectionPnale;
    public Text leveltext, Jellyamounttext;
    public GameObject Gameoverpanel;
    public GameObject levelCompletePanel;

    public GameObject pausebtn, videobtn;
    public Text coinstext;
    public GameObject bottom_buttons;
    public Image vibratebtn;
    public Sprite vib_on_sprite, vib_off_sprite;
    public Camera cam;

    public GameObject[] parchyan;

    /// <summary>
    /// These arrays hold the camera size, camera y and parchyan scale for each level. They are
    /// indexed by the level's position in levels plus one, so the level loaders never read element
    /// 0.
    /// </summary>
    public float[] sizecamera;
    public float[] y_value;
    public float[] size_parchyan;
    public float[] y_value_parchyan;
    public GameObject coinimage;
    public GameObject textforcoinsonlevelcomplete;
    public GameObject NocashPanel;
    public GameObject rewardpanel;
    public GameObject pausepanel;
    public GameObject ExitPanel;

    /// <summary>
    /// Set in Awake, so it is valid only after this object has woken. If several GameManagers wake,
    /// the last one wins.
    /// </summary>
    public static GameManager instance;
    /// <summary>
    /// Level roots named "Level&lt;n&gt;". The loaders keep the one that matches the saved level
    /// and destroy all the others.
    /// </summary>
    public GameObject[] levels;
 
    // Use this for initialization
    void Awake()
    {
        // timeScale persists across scene loads. A reload made while paused (by Pause or Escape)
        // would otherwise stay frozen.
        Time.timeScale = 1;
             
        JelleycolorOnStart(); 
         
        instance = this;

        // GetInt returns 0 for a missing key, so this block runs only on a first launch or after
        // PlayerPrefs are wiped. It seeds one unlocked level, zero coins and an owned, selected
        // red jelly.
        if (PlayerPrefs.GetInt("prefvalue6") == 0)
        {
            
            PlayerPrefs.SetString("level", "1");
            PlayerPrefs.SetInt("prefvalue6", 1);

            PlayerPrefs.SetString("jellycol", "red");
            PlayerPrefs.SetInt("coins", 0);
            PlayerPrefs.SetInt("redjelly", 1);
            PlayerPrefs.SetInt("unclocklevels", 1);

            
        }

        // A stored 0 means vibration is on. Vibrate flips this same key.
        if (PlayerPrefs.GetInt("vibrate") == 0)
        {

            vibratebtn.sprite = vib_on_sprite;

        }
        else
        {
            vibratebtn.sprite = vib_off_sprite;

        }

}
    // Use this for initialization
    void Start()
    {

        // The jelly and in-app panel flags are cleared for this load. jellybelly keeps whatever
        // value it last had.
        PlayerPrefs.SetInt("jellySelectpanel", 0);
        PlayerPrefs.SetInt("inapppanel", 0);
        
        // The panel's name carries the level number as text. Update overwrites it every frame with
        // the first card's number.
        tapToStartPanel.name = PlayerPrefs.GetInt("unclocklevels").ToString();
        leveltext.text = "Level  " + PlayerPrefs.GetInt("unclocklevels") + " / 100";
        string myval = "9001";

        int no;

        int.TryParse(myval, out no);
        Debug.Log(no + "    myval");


        for (int i = PlayerPrefs.GetInt("unclocklevels") + 1; i <= 100; i++)
        {
        }

        // UnlockThisLevel and selection set this flag before reloading, so the reloaded scene
        // opens straight onto level selection. Clearing it lets a later load show the main panel
        // again.
        if (PlayerPrefs.GetInt("selection") == 1)
        {
            mainpanel.SetActive(false);
            Level_selectionPnale.SetActive(true);
            PlayerPrefs.SetInt("selection", 0);
        }
        // purchasepanel sets this one-shot flag before its reload.
        if (PlayerPrefs.GetInt("purchasepanel") == 1)
        {
            mainpanel.SetActive(false);
            purchasepanell.SetActive(true);

            PlayerPrefs.SetInt("purchasepanel", 0);
        }

        // This sets only the initial state. Update re-evaluates the button every frame and also
        // requires a network connection.
        if (Advertisement.IsReady("video"))
        {
            videobtn.SetActive(true);
	
        }
        else
        {
            videobtn.SetActive(false);
        }


        // Reload_next starts a level directly when Next or Reload caused this load. jell then
        // marks owned jellies and applies the saved colour.
        Reload_next();

        jell();
 
    }

    // Update is called once per frame
    void Update()
    {
        
        // The first matching panel flag wins. During play (jellybelly) Escape pauses. From the
        // jelly or in-app panel it returns to level selection and clears that flag. Otherwise it
        // opens the exit prompt.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (PlayerPrefs.GetInt("jellybelly") == 1)
            {
                Time.timeScale = 0;
                pausepanel.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("jellySelectpanel") == 1)
            {
                mainpanel.SetActive(false);
                Level_selectionPnale.SetActive(true);
                jellypanel.SetActive(false);
                PlayerPrefs.SetInt("jellySelectpanel", 0);
            }
            else if (PlayerPrefs.GetInt("inapppanel") == 1)
            {
                mainpanel.SetActive(false);
                Level_selectionPnale.SetActive(true);
                jellypanel.SetActive(false);
                inappapnel.SetActive(false);
                downbuttonspanel.SetActive(true);
                PlayerPrefs.SetInt("inapppanel", 0);
            }
            else
            {
                ExitPanel.SetActive(true);
            }
        }


        // Space is a reset for testing in the editor; in a player build it must not wipe progress.
        if (Application.isEditor && Input.GetKey(KeyCode.Space))
        {
            PlayerPrefs.DeleteAll();
        }

        // Checked every frame, so the button hides as soon as the ad isn't loaded or the device
        // goes offline.
        if (Advertisement.IsReady("video") && Application.internetReachability != NetworkReachability.NotReachable)
        {
            videobtn.SetActive(true);
        }
        else
        { 

            videobtn.SetActive(false);
        }


        // The loop body runs only for i = 0, so only the first card's state is refreshed here.
        for (int i = 0; i <= 0; i++)
        {


            // Reads card i's level number from its nested Text. Text that fails to parse leaves p
            // at 0.
            string mystring = containerimages.transform.GetChild(i).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text;


            int p;

            int.TryParse(mystring, out p);

            // Example with unclocklevels = 5: card 3 is playable with unlockedsprite, card 5 is
            // playable with unlockedsprite_equal, card 6 shows the unlock button, and card 8 shows
            // Locked.
            if (PlayerPrefs.GetInt("unclocklevels") >= p)
            {


                taptostarttextselection.GetComponent<Text>().text = "Tap To Start";
                containerimages.transform.GetChild(i).transform.GetChild(0).GetComponent<Button>().interactable = true;
                tapToStartPanel.SetActive(true);
                unlock_btn_selection.SetActive(false);
                unlocktextselection.SetActive(false);
                taptostarttextselection.SetActive(true);

                if (PlayerPrefs.GetInt("unclocklevels") == p)
                {
                    containerimages.transform.GetChild(i).transform.GetChild(0).GetComponent<Image>().sprite = unlockedsprite_equal;

                }
                else
                {
                    containerimages.transform.GetChild(i).transform.GetChild(0).GetComponent<Image>().sprite = unlockedsprite;


                }

            }

            else if (PlayerPrefs.GetInt("unclocklevels") + 1 == p)
            {
                unlock_btn_selection.SetActive(true);
                unlocktextselection.SetActive(true);
                taptostarttextselection.SetActive(false);
                tapToStartPanel.SetActive(false);
                containerimages.transform.GetChild(i).transform.GetChild(0).GetComponent<Button>().interactable = false;
                containerimages.transform.GetChild(i).transform.GetChild(0).GetComponent<Image>().sprite = lockedsprite;

            }
            else
            {
                taptostarttextselection.GetComponent<Text>().text = "Locked";
                unlock_btn_selection.SetActive(false);
                unlocktextselection.SetActive(false);
                taptostarttextselection.SetActive(true);

                tapToStartPanel.SetActive(false);
                containerimages.transform.GetChild(i).transform.GetChild(0).GetComponent<Button>().interactable = false;

                containerimages.transform.GetChild(i).transform.GetChild(0).GetComponent<Image>().sprite = lockedsprite;

            }




        }

        // Overwrites what Start wrote, so the panel name and the heading follow the first card
        // rather than the unlocked count.
        tapToStartPanel.name = containerimages.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text;
        leveltext.text = "Level  " + containerimages.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text + " / 100";

        // Refreshed every frame, so coin changes from purchases or ad rewards show up without any
        // further calls.
        coinstext.text = "" + PlayerPrefs.GetInt("coins");



    }


    public void SelectScrolBArrValue()
    {
     
    }

    /// <summary>
    /// Each of these three panel setters raises its own flag and clears the other two, so after any
    /// one of them exactly one flag is set.
    /// </summary>
    public void jellyBellyPanel()
    {
        PlayerPrefs.SetInt("jellybelly", 1);
        PlayerPrefs.SetInt("jellySelectpanel", 0);
        PlayerPrefs.SetInt("inapppanel", 0);

    }
    public void jellySelectpanel()
    {
        PlayerPrefs.SetInt("jellybelly", 0);
        PlayerPrefs.SetInt("jellySelectpanel", 1);
        PlayerPrefs.SetInt("inapppanel", 0);

    }

    public void inapppanel()
    {
        PlayerPrefs.SetInt("jellybelly", 0);
        PlayerPrefs.SetInt("jellySelectpanel", 0);
        PlayerPrefs.SetInt("inapppanel", 1);

    }
   

    public void quitapp()
    {

        // jellybelly persists in PlayerPrefs and Start doesn't reset it. Clearing it here keeps
        // Escape on the next launch from being treated as in-play.
        PlayerPrefs.SetInt("jellybelly", 0);

        Application.Quit();

    }


    public void Pause()
    {
        // Stops time-scaled updates and physics. resume, or Awake after a scene load, sets the
        // scale back to 1.
        Time.timeScale = 0;
    }
    public void resume()
    {
        Time.timeScale = 1;
    }


    public void showInterstitial()
    {
        // Plays the "video" placement only when ads report ready and the device has a network.
        // Otherwise nothing happens.
        if (Advertisement.IsReady() && Application.internetReachability != NetworkReachability.NotReachable && Advertisement.IsReady("video"))
        {

            Advertisement.Show("video");

        }
    }

    /// <summary>
    /// The result callback is attached only here, so rewards come only from ads started by this
    /// method. If the placement isn't ready, the flag set by the caller stays at 1.
    /// </summary>
    public void showRewardedvideo()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable && Advertisement.IsReady("rewardedVideo"))
        {
           
           
            ShowOptions options = new ShowOptions();
            options.resultCallback = AdCallbackhandler;
            Advertisement.Show("rewardedVideo", options);

        }
    }


    void AdCallbackhandler(ShowResult result)
    {

        // The two payouts are checked independently. If WatchVideo set rewardvideo, a finished ad
        // adds 30 coins and opens rewardpanel (50 becomes 80). If WatchVideo_forDoubleCoins set
        // doublecoins, it adds 100. Each flag is cleared once paid.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");


                if (PlayerPrefs.GetInt("rewardvideo") == 1)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 30);
                    PlayerPrefs.SetInt("rewardvideo", 0);
                    rewardpanel.SetActive(true);

                }

                if (PlayerPrefs.GetInt("doublecoins") == 1)
                {

                    PlayerPrefs.SetInt("doublecoins", 0);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 100);

                }


                break;
            // Skipped and Failed only log. Any reward flag stays at 1, so the next finished ad
            // pays it.
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;

        }

    }
    public void WatchVideo()
    {
        PlayerPrefs.SetInt("rewardvideo", 1);
        showRewardedvideo();
    }


    public void WatchVideo_forDoubleCoins()
    {
        PlayerPrefs.SetInt("doublecoins", 1);

        showRewardedvideo();
    }
    /// <summary>
    /// name is the level number as text, for example "12". It is saved under level for
    /// Levelselectonstart and under currentlevel for Next and Reload. A non-numeric name is stored
    /// as 0 in the int copy.
    /// </summary>
    public void LevelSelect(string name)
    {

       
        bottom_buttons.SetActive(false);

        int no;
        PlayerPrefs.SetString("level", name);
       
        int.TryParse(name, out no);

        Debug.Log("no of parse  " + no);
        PlayerPrefs.SetInt("currentlevel", no);
        PlayerPrefs.SetString("currentlevel", name);

        Levelselectonstart();


    }

    /// <summary>
    /// Toggles between two states. 0 → 1 turns vibration off. 1 → 0 turns it on and vibrates once
    /// as feedback.
    /// </summary>
    public void Vibrate()
    {
        if (PlayerPrefs.GetInt("vibrate") == 0)
        {

            PlayerPrefs.SetInt("vibrate", 1);
            vibratebtn.sprite = vib_off_sprite;

        }
        else
        {
            PlayerPrefs.SetInt("vibrate", 0);
            vibratebtn.sprite = vib_on_sprite;

            Handheld.Vibrate();



        }
    }

    public void slidehorizontalselectionvalue()
    {
        // Maps the scrollbar's 0..1 value to a page by scaling by 100 and rounding, so 0.234
        // becomes page 23.
        ssr._currentPage = Mathf.RoundToInt( 100 * select_scrolbar.value);
    }

    /// <summary>
    /// Applies Update's lock rules to the page the level scroller is on; pages are 0-based and
    /// levels 1-based. With unclocklevels = 5, page 5 (level 6) shows the unlock button, page 7
    /// (level 8) shows Locked, and page 2 (level 3) shows Tap To Start.
    /// </summary>
    public void Valuechange()
    {
        int value;
        value =  ssr._currentPage + 1;
        tapToStartPanel.name = scrolpanel.transform.GetChild(49).name;
      
        // Comparing the two strings gives the same result as comparing the ints.
        if ((PlayerPrefs.GetInt("unclocklevels") + 1).ToString() == value.ToString())
        {
            unlock_btn_selection.SetActive(true);
            unlocktextselection.SetActive(true);
            tapToStartPanel.SetActive(false);

            taptostarttextselection.SetActive(false);




        }
        else if (value > PlayerPrefs.GetInt("unclocklevels") + 1)
        {
            unlock_btn_selection.SetActive(false);
            unlocktextselection.SetActive(false);
            tapToStartPanel.SetActive(false);
            taptostarttextselection.SetActive(true);

            taptostarttextselection.GetComponent<Text>().text = "Locked";
        }
        else
        {
            unlock_btn_selection.SetActive(false);
            unlocktextselection.SetActive(false);
            tapToStartPanel.SetActive(true);
            taptostarttextselection.SetActive(true);

            taptostarttextselection.GetComponent<Text>().text = "Tap To Start";
        }

    }

    public void Hor_valueChange_for_jellies()
    {
   
    }

    /// <summary>
    /// Reads the state that jell and colorOfjelly leave on the jelly objects. The name "unlocked"
    /// means owned, and the tag "selected" marks the equipped jelly. For a jelly that isn't owned,
    /// its object name is shown as the amount text beside the coin icon.
    /// </summary>
    public void Valuechange_forJelleis()
    {

        Debug.Log("value Changed for jelly");

        if (jelliesobject[ssrforJelly._currentPage].gameObject.name == "unlocked")
        {
            if (jelliesobject[ssrforJelly._currentPage].gameObject.tag == "selected")
            {
                Jellyamounttext.text = "Selected";
                Coin_ImageFor_jelly.SetActive(false);
            }
            else
            {
                Coin_ImageFor_jelly.SetActive(false);
                Jellyamounttext.text = "Tap to Select";
            }

        }
        else
        {
            Jellyamounttext.text = jelliesobject[ssrforJelly._currentPage].gameObject.name;
            Coin_ImageFor_jelly.SetActive(true);
            Jellyamounttext.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Costs 300 coins and raises the unlocked count by one, so 350 coins and 5 levels become 50
    /// coins and 6 levels. The selection flag makes the reloaded scene open on level selection. If
    /// coins are short, only NocashPanel is shown.
    /// </summary>
    public void UnlockThisLevel()
    {
        if(PlayerPrefs.GetInt("coins")>=300)
        {

            PlayerPrefs.SetInt("unclocklevels", PlayerPrefs.GetInt("unclocklevels") + 1);
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 300);
            PlayerPrefs.SetInt("selection", 1);

            SceneManager.LoadScene("Game");
        }

        else
        {
            NocashPanel.SetActive(true);
        }

    }

    /// <summary>
    /// Keeps the level named "Level" + the saved level and destroys every other one. If no level
    /// matches, all are destroyed and the camera is left unchanged.
    /// </summary>
    void Levelselectonstart()
    {
       
        string ab = "Level" + PlayerPrefs.GetString("level");
     
        // i advances only past destroyed levels, so at the match it equals the match's index plus
        // one. Example: levels Level1, Level2, Level3 with level "2". Level1 is destroyed, i
        // becomes 2, and Level2 uses sizecamera[2], y_value[2] and size_parchyan[2].
        int i = 1;
        foreach (GameObject ag in levels)
        {
            
            if (ab == ag.name)
            {
                ag.SetActive(true);
                cam.orthographicSize = sizecamera[i];
                cam.transform.position = new Vector3(0, y_value[i], -10);

                foreach (GameObject ap in parchyan)
                {

                    // Scales every parchyan object uniformly on all three axes.
                    ap.transform.localScale = new Vector3(size_parchyan[i], size_parchyan[i], size_parchyan[i]);
                }

                
            }
            else
            {
                Destroy(ag);

                i++;
            }


        }
    }

    public void Reload()
    {
        // Reload_next in the fresh scene reads this flag and restarts the level stored in
        // currentlevel.
        PlayerPrefs.SetInt("reload", 1);
        SceneManager.LoadScene("Game");
    }

    public void purchasepanel()
    {
        PlayerPrefs.SetInt("purchasepanel", 1);
        SceneManager.LoadScene("Game");
    }
    /// <summary>
    /// Advances currentlevel by one as text, so "7" becomes "8". A non-numeric value parses to 0
    /// and becomes "1". Reload_next then starts that level after the scene loads.
    /// </summary>
    public void Next()
    {
        PlayerPrefs.SetInt("next", 1);
        int i;
        string value = PlayerPrefs.GetString("currentlevel");
        int.TryParse(value, out i);
        i = i + 1;
        PlayerPrefs.SetString("currentlevel", i.ToString());
        SceneManager.LoadScene("Game");

    }

    public void home()
    {
    }

    /// <summary>
    /// Called from Start, with next taking priority over reload. Either flag hides the menus and is
    /// cleared so it fires only once. It then loads Level&lt;currentlevel&gt; using the same
    /// keep-one, destroy-the-rest, index-plus-one camera lookup as Levelselectonstart.
    /// </summary>
    void Reload_next()
    {
        if (PlayerPrefs.GetInt("next") == 1)
        {
            mainpanel.SetActive(false);
            Level_selectionPnale.SetActive(false);
            bottom_buttons.SetActive(false);


            PlayerPrefs.SetInt("next", 0);

            mainpanel.SetActive(false);


            string ab = "Level" + PlayerPrefs.GetString("currentlevel");

          

            int i = 1;
            foreach (GameObject ag in levels)
            {

                if (ab == ag.name)
                {
                    ag.SetActive(true);
                    cam.orthographicSize = sizecamera[i];
                    cam.transform.position = new Vector3(0, y_value[i], -10);

                    foreach (GameObject ap in parchyan)
                    {

                        ap.transform.localScale = new Vector3(size_parchyan[i], size_parchyan[i], size_parchyan[i]);
                    }


                }
                else
                {
                    Destroy(ag);

                    i++;
                }


            }



        }







        else if (PlayerPrefs.GetInt("reload") == 1)
        {
            mainpanel.SetActive(false);
            Level_selectionPnale.SetActive(false);

            PlayerPrefs.SetInt("reload", 0);

            bottom_buttons.SetActive(false);
            mainpanel.SetActive(false);


            string ab = "Level" + PlayerPrefs.GetString("currentlevel");

           

            int i = 1;
            foreach (GameObject ag in levels)
            {

                if (ab == ag.name)
                {
                    ag.SetActive(true);
                    cam.orthographicSize = sizecamera[i];
                    cam.transform.position = new Vector3(0, y_value[i], -10);

                    foreach (GameObject ap in parchyan)
                    {

                        ap.transform.localScale = new Vector3(size_parchyan[i], size_parchyan[i], size_parchyan[i]);
                    }


                }
                else
                {
                    Destroy(ag);

                    i++;
                }


            }



        }
    }

    /// <summary>
    /// Sets jellySelectpanel and selection before reloading. Start then opens level selection and
    /// resets jellySelectpanel to 0.
    /// </summary>
    public void selection()
    {
        PlayerPrefs.SetInt("jellybelly", 0);
        PlayerPrefs.SetInt("selection", 1);
        PlayerPrefs.SetInt("jellySelectpanel", 1);
        SceneManager.LoadScene("Game");




    }


    /// <summary>
    /// Every colour uses the same two-tap flow: an owned colour is equipped, an unowned one the
    /// coins can cover is bought but not equipped. Example: 120 coins, blueprice 100, blue not
    /// owned → blue is owned, 20 coins remain, text reads "Tap to Select", and a second tap equips
    /// blue. Too few coins and no ownership, or an unknown colour, change nothing.
    /// </summary>
    public void colorOfjelly(string col)
    {

        if (col == "blue")
        {
            if (PlayerPrefs.GetInt("coins") >= blueprice || PlayerPrefs.GetInt("bluejelly") == 1)
            {
                if (PlayerPrefs.GetInt("bluejelly") == 1)
                {
                    // Untags every jelly, so that afterwards only the newly tagged object counts
                    // as selected in Valuechange_forJelleis.
                    foreach (GameObject b in jelliesfortag)
                    {
                        b.gameObject.tag = "unselect";
                    }
                    PlayerPrefs.SetString("jellycol", col);


                    JelleycolorOnStart();
                    UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.tag = "selected";
                    Jellyamounttext.text = "Selected";
                }

                else
                {
                   
               
                    Jellyamounttext.text = "Tap to Select";

                    JelleycolorOnStart();

                    PlayerPrefs.SetInt("bluejelly", 1);
                    // Coins are deducted only in this buying branch. jellycol stays unchanged, so
                    // the JelleycolorOnStart call above reapplies the old colour.
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - blueprice);

                }

                // jell renames the newly bought jelly to "unlocked" and reapplies the saved
                // colour.
                jell();
            }
        }

        if (col == "orange")
        {

            if (PlayerPrefs.GetInt("coins") >= orangeprice || PlayerPrefs.GetInt("orangejelly") == 1)
            {
                if (PlayerPrefs.GetInt("orangejelly") == 1)
                {
                    foreach (GameObject o in jelliesfortag)
                    {
                        o.gameObject.tag = "unselect";
                    }
                    PlayerPrefs.SetString("jellycol", col);


                    JelleycolorOnStart();
                    UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.tag = "selected";
                    Jellyamounttext.text = "Selected";
                }

                else
                {
                

                    Jellyamounttext.text = "Tap to Select";

                    JelleycolorOnStart();
                    PlayerPrefs.SetInt("orangejelly", 1);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - orangeprice);

                }
                jell();
            }
        }

        if (col == "purple")
        {

            if (PlayerPrefs.GetInt("coins") >= purpleprice || PlayerPrefs.GetInt("purplejelly") == 1)
            {
                if (PlayerPrefs.GetInt("purplejelly") == 1)
                {
                    foreach (GameObject p in jelliesfortag)
                    {
                        p.gameObject.tag = "unselect";
                    }
                    PlayerPrefs.SetString("jellycol", col);


                    JelleycolorOnStart();
                    UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.tag = "selected";
                    Jellyamounttext.text = "Selected";
                }

                else
                {
                    Jellyamounttext.text = "Tap to Select";

                    JelleycolorOnStart();
                    PlayerPrefs.SetInt("purplejelly", 1);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - purpleprice);

                }
                jell();
            }
        }
        if (col == "green")
        {
            if (PlayerPrefs.GetInt("coins") >= greenprice || PlayerPrefs.GetInt("greenjelly") == 1)
            {
                if (PlayerPrefs.GetInt("greenjelly") == 1)
                {
                    foreach (GameObject o in jelliesfortag)
                    {
                        o.gameObject.tag = "unselect";
                    }
                    PlayerPrefs.SetString("jellycol", col);


                    JelleycolorOnStart();
                    UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.tag = "selected";
                    Jellyamounttext.text = "Selected";
                }

                else
                {

                
                    Jellyamounttext.text = "Tap to Select";

                    JelleycolorOnStart();
                    PlayerPrefs.SetInt("greenjelly", 1);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - greenprice);

                }
                jell();
            }
        }
        if (col == "red")
        {
            if (PlayerPrefs.GetInt("coins") >= redprice || PlayerPrefs.GetInt("redjelly") == 1)
            {
                if (PlayerPrefs.GetInt("redjelly") == 1)
                {
                    foreach (GameObject r in jelliesfortag)
                    {
                        r.gameObject.tag = "unselect";
                    }
                    PlayerPrefs.SetString("jellycol", col);


                    JelleycolorOnStart();

                    UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.tag = "selected";
                    Jellyamounttext.text = "Selected";
                }

                else
                {
                    
                
                    Jellyamounttext.text = "Tap to Select";

                    JelleycolorOnStart();
                    PlayerPrefs.SetInt("redjelly", 1);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - redprice);

                }
                jell();
            }
        }
    }



    /// <summary>
    /// Marks each owned jelly by renaming its object "unlocked", the marker Valuechange_forJelleis
    /// checks. It also hides the coin icon and reapplies the saved colour.
    /// </summary>
    void jell()
    {
        Coin_ImageFor_jelly.SetActive(false);
        if (PlayerPrefs.GetInt("bluejelly") == 1)
        {
           
            blue_jellies_object.name = "unlocked";


        }
        if (PlayerPrefs.GetInt("redjelly") == 1)
        {
           
            red_jellies_object.name = "unlocked";
        }
        if (PlayerPrefs.GetInt("greenjelly") == 1)
        {

           
            green_jellies_object.name = "unlocked";
        }
        if (PlayerPrefs.GetInt("orangejelly") == 1)
        {
           
            orange_jellies_object.name = "unlocked";
        }
        if (PlayerPrefs.GetInt("purplejelly") == 1)
        {
        
            purple_jellies_object.name = "unlocked";
        }
        JelleycolorOnStart();
    }


    /// <summary>
    /// Pushes the sprite for the saved jellycol to three groups: the m_Sprite of each
    /// UnityJellySprite, the SpriteRenderer on each objectitself entry, and the SpriteRenderer on
    /// child 0 of each FirstChild entry. A value that matches no colour leaves every sprite as it
    /// is.
    /// </summary>
    public void JelleycolorOnStart()
    {

        if (PlayerPrefs.GetString("jellycol") == "blue")
        {
            foreach (UnityJellySprite j in jellscript)
            {
                j.m_Sprite = blue_jellies;
            }
            foreach (GameObject i in objectitself)
            {
                i.GetComponent<SpriteRenderer>().sprite = blue_jellies;
            }
            foreach (GameObject k in FirstChild)
            {

                k.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = blue_jellies;

            }
        }

        if (PlayerPrefs.GetString("jellycol") == "green")
        {

            foreach (UnityJellySprite j in jellscript)
            {
                j.m_Sprite = green_jellies;
            }
            foreach (GameObject i in objectitself)
            {
                i.GetComponent<SpriteRenderer>().sprite = green_jellies;
            }
            foreach (GameObject k in FirstChild)
            {

                k.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = green_jellies;

            }
        }


        if (PlayerPrefs.GetString("jellycol") == "purple")
        {

            foreach (UnityJellySprite j in jellscript)
            {
                j.m_Sprite = purple_jellies;
            }
            foreach (GameObject i in objectitself)
            {
                i.GetComponent<SpriteRenderer>().sprite = purple_jellies;
            }
            foreach (GameObject k in FirstChild)
            {

                k.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = purple_jellies;

            }

        }
        if (PlayerPrefs.GetString("jellycol") == "orange")
        {

            foreach (UnityJellySprite j in jellscript)
            {
                j.m_Sprite = orange_jellies;
            }
            foreach (GameObject i in objectitself)
            {
                i.GetComponent<SpriteRenderer>().sprite = orange_jellies;
            }
            foreach (GameObject k in FirstChild)
            {

                k.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = orange_jellies;

            }
        }

        if (PlayerPrefs.GetString("jellycol") == "red")
        {

            foreach (UnityJellySprite j in jellscript)
            {
                j.m_Sprite = red_jellies;
            }
            foreach (GameObject i in objectitself)
            {
                i.GetComponent<SpriteRenderer>().sprite = red_jellies;
            }
            foreach (GameObject k in FirstChild)
            {

                k.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = red_jellies;

            }

        }

    }
}
