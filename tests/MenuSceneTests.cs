// The menu scene.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuSceneTests : GameTest
{
    /// <summary>
    /// Returns the room entries under content_transform in child order, which is the order the list
    /// shows them.
    /// </summary>
    static GameObject[] ListedRooms()
    {
        Transform list = Obj("content_transform").transform;
        return Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).gameObject).ToArray();
    }

    /// <summary>
    /// Collects every Text in the entry, depth first. The tests treat index 1 as the room name and
    /// index 2 as the mode and player count.
    /// </summary>
    static string[] Texts(GameObject entry) => entry.GetComponentsInChildren<Text>().Select(t => t.text).ToArray();

    [Fact]
    public void StartUp_ConnectsLoadsAndListsRoomsPlayersAndRoomsPerMap()
    {
        // The callback adds rooms on the server before the menu starts. The arguments are name,
        // map, mode, players, maximum and password, with an empty password meaning an open room.
        Boot(() =>
        {
            GameHost.AddRoom("Alpha", "1_combat", "TDM", 3, 8, "");
            GameHost.AddRoom("Bravo", "1_combat", "FFA", 2, 8, "");
            GameHost.AddRoom("Charlie", "3_nuke", "TDM", 1, 4, "");
        });
        // At 1 s the loading panel is still up; by 3 s the client is connected and in the lobby.
        host.Wait(1);
        Assert.True(Shown("myLoadingPannel"));
        Assert.True(Shown("TextLoading"));
        host.Wait(2);

        Assert.True(PhotonNetwork.connected && PhotonNetwork.insideLobby);
        Assert.False(Shown("myLoadingPannel"));
        Assert.False(Shown("TextLoading"));
        Assert.True(Obj("LoadingBar").GetComponent<Image>().fillAmount >= 1f);
        // 7 is one more than the 3 + 2 + 1 players in the three rooms.
        Assert.Equal("7", Text("onlinePlyaerCount"));
        Assert.Equal("3", Text("txt_totalRooms"));
        // Per-map counts: two rooms on 1_combat, none on map 2, and one on 3_nuke.
        Assert.Equal("Room Count : 2", Text("odacount1"));
        Assert.Equal("Room Count : 0", Text("odacount2"));
        Assert.Equal("Room Count : 1", Text("odacount3"));
        // Before any map is picked, only map 1's rooms are listed.
        Assert.Equal(new[] { "Alpha", "Bravo" }, ListedRooms().Select(e => Texts(e)[1]));
    }

    [Fact]
    public void FirstLaunch_AsksForANameThenShowsTheTutorialOnce()
    {
        // With no saved PlayerName the first panel is shown.
        Assert.True(Shown("firstpanel"));
        Run("type iFieldPlayerNamefirst Soldier", "call ConnectMenu.changePlayerNamefirst");
        Assert.False(Shown("firstpanel"));
        Assert.True(Shown("Tutorial"));
        Assert.Equal("Soldier", Text("txtPlayerNameMainScreen"));
        Assert.Equal("Soldier", PlayerPrefs.GetString("PlayerName"));

        // Once a name is saved, a restart shows neither the first panel nor the tutorial.
        Restart();
        Assert.False(Shown("firstpanel"));
        Assert.False(Shown("Tutorial"));
        Assert.Equal("Soldier", Text("txtPlayerNameMainScreen"));
    }

    [Fact]
    public void Profile_ShowsSavedStatsAndRank_AndRenames()
    {
        PlayerPrefs.SetString("PlayerName", "Ace");
        PlayerPrefs.SetInt("my_money", 7000);
        PlayerPrefs.SetInt("mykill", 12);
        PlayerPrefs.SetInt("mydeath", 3);
        PlayerPrefs.SetInt("myrank", 2600);
        // The restart makes the menu read the values just saved.
        Restart();
        Assert.Equal("Ace", Text("txtPlayerNameMainScreen"));
        Assert.Equal("7000$", Text("mymoney"));
        Assert.Equal("12", Text("txtkillcount"));
        Assert.Equal("3", Text("txtdeathcount"));
        // 2600 lies between the limits 2500 and 4000, so the text shows the next limit, 4000, and
        // the sprite is rutbe3.
        Assert.Equal("2600/4000", Text("txtrank"));
        Assert.Equal("rutbe3", SpriteOf("imgrutbe"));

        Run("type iFieldPlayerName Neo", "call ConnectMenu.changePlayerName");
        Assert.Equal("Neo", Text("txtPlayerNameMainScreen"));
        Assert.Equal("Neo", PlayerPrefs.GetString("PlayerName"));
    }

    [Fact]
    public void DailyReward_ANewDayOpensThePanel_ClaimAdds500()
    {
        Assert.False(Shown("RewardPannel"));
        // This is the value stored on the first start; restarting on the same day leaves the panel
        // closed.
        string today = PlayerPrefs.GetString("sistemTime");
        Restart();
        Assert.False(Shown("RewardPannel"));

        // Storing a value other than today's makes the next start count as a new day. It opens the
        // panel and writes today's value back.
        PlayerPrefs.SetString("sistemTime", "200011");
        Restart();
        Assert.True(Shown("RewardPannel"));
        Assert.Equal(today, PlayerPrefs.GetString("sistemTime"));
        Run("call ConnectMenu.rewardButtonClaim");
        // The claim adds 500 to the starting 5000.
        Assert.Equal(5500, Money);
        Assert.Equal("5500$", Text("mymoney"));
        Assert.False(Shown("RewardPannel"));
    }

    [Fact]
    public void RoomsByMap_ListOnlyThatMapsRooms_LockedOnesRed()
    {
        // The "room" arguments mirror AddRoom; Bravo has a password. Picking map 2 and waiting 2.5
        // s lets the list refresh.
        Run("room Alpha 1_combat TDM 3 8", "room Bravo 2_millitary FFA 2 4 secret", "room Charlie 2_millitary TDM 5 10",
            "call ConnectMenu.MapJoin2OnclickListener", "wait 2.5");
        Assert.Equal("Millitary", Text("btn_mapsName"));
        Assert.Equal("CheckboxChecked", SpriteOf("ImgJoinTick2"));
        Assert.Equal("CheckboxEmpty", SpriteOf("ImgJoinTick1"));
        GameObject[] rooms = ListedRooms();
        Assert.Equal(2, rooms.Length);
        // After the first text, an entry shows the name and then "mode players / max".
        Assert.Equal(new[] { "Bravo", "FFA 2 / 4" }, Texts(rooms[0]).Skip(1));
        Assert.Equal(new[] { "Charlie", "TDM 5 / 10" }, Texts(rooms[1]).Skip(1));
        // A room with a password gets the kirmizijoin sprite; an open one does not.
        Assert.Equal("kirmizijoin", SpriteOf(rooms[0]));
        Assert.NotEqual("kirmizijoin", SpriteOf(rooms[1]));
    }

    [Fact]
    public void CreateRoom_PrivateFfaOnMap3_LoadsTheMapWithItsController()
    {
        // The steps set the name, map 3, four players and FFA, turn on the private option, type
        // its password and then create the room.
        Run("type roomNameCreate MyRoom", "call ConnectMenu.Map3OnclickListener", "call ConnectMenu.setPlayLimit4", "call ConnectMenu.setGameModeFFA",
            "call ConnectMenu.privateRoomControl", "type impPrivateRoom pw", "call ConnectMenu.createRoom", "wait 1");

        Assert.Equal("3_nuke", Scene);
        Room room = Assert.Single(PhotonServer.Rooms);
        Assert.Same(room, PhotonNetwork.room);
        Assert.Equal("MyRoom", room.name);
        Assert.Equal(4, room.maxPlayers);
        Assert.Equal("3_nuke", room.customProperties["MapName"]);
        Assert.Equal("FFA", room.customProperties["GameMode"]);
        // No step here sets a kill limit, yet the room carries 30.
        Assert.Equal(30, room.customProperties["KillLimit"]);
        Assert.Equal("pw", room.customProperties["passowrdforRoom"]);

        RoomController rc = Assert.Single(UnityEngine.Object.FindObjectsOfType<RoomController>());
        Assert.Equal("FFA", rc.currentGameMode);
        // Spawn points are kept in the order shown, per team.
        Assert.Equal(new[] { "TeamASpawn1", "TeamASpawn2" }, rc.teamASpawnPoints.Select(t => t.name));
        Assert.Equal(new[] { "TeamBSpawn1", "TeamBSpawn2" }, rc.teamBSpawnPoints.Select(t => t.name));
        Assert.NotNull(Obj("Ladder1").GetComponent<LadderScript>());
        Assert.NotNull(Obj("Ladder2").GetComponent<LadderScript>());
        // Creating a room writes an interstitial line to the log.
        Assert.Contains("[AdMob] interstitial shown", log.ToString());
    }

    [Fact]
    public void JoinListedRoom_OpenRoomJoinsAndLoadsItsMap()
    {
        // The listed room holds 3 players, so joining makes it 4.
        Run("room Open 4_badland TDM 3 8", "call ConnectMenu.MapJoin4OnclickListener", "wait 2.5", "click RoomEntry(Clone)", "wait 1");
        Assert.Equal("4_badland", Scene);
        Assert.Equal("Open", PhotonNetwork.room.name);
        Assert.Equal(4, PhotonNetwork.room.playerCount);
    }

    [Fact]
    public void Settings_SensitivityQualityNameFullscreenAndPanelAnimator()
    {
        Assert.Equal("3", Text("secivity"));
        // The slider value 4 shows as "4" but sets a sensitivity of 2. After the restart the
        // slider reads 4 again, from the saved 2.
        Run("set SliderSencetivity 4", "set DropDownQuality 2");
        Assert.Equal("4", Text("secivity"));
        Assert.Equal(2f, GameSettings.mouseSensitivity);
        Assert.Equal(2, QualitySettings.GetQualityLevel());

        Run("type iFieldPlayerName Neo", "call ConnectMenu.SaveChanges");
        Assert.Equal("Your change saved", Text("txtmesaj"));
        Assert.Equal("Neo", Text("txtPlayerNameMainScreen"));
        Assert.Equal("Neo", PhotonNetwork.playerName);
        Assert.Equal(2f, PlayerPrefs.GetFloat("MouseSensitivity"));
        Assert.Equal(2, PlayerPrefs.GetInt("Quality"));

        // SetFullscreen toggles the state, so the second call puts the screen back as it was.
        bool full = Screen.fullScreen;
        Run("call ConnectMenu.SetFullscreen");
        Assert.Equal(!full, Screen.fullScreen);
        Run("call ConnectMenu.SetFullscreen");

        // Opening settings also sets the message text to "SETTINGS".
        Run("call ConnectMenu.EnableBoolAnimatorSettings SettingsPanel");
        Assert.Equal("SETTINGS", Text("txtmesaj"));
        Assert.True(Bool("SettingsPanel", "IsDisPlayed"));
        Run("call ConnectMenu.DisableBoolAnimatorSettings SettingsPanel");
        Assert.False(Bool("SettingsPanel", "IsDisPlayed"));

        Restart();
        Assert.Equal(4f, Obj("SliderSencetivity").GetComponent<Slider>().value);
        Assert.Equal(2, Obj("DropDownQuality").GetComponent<Dropdown>().value);
    }

    [Fact]
    public void MenuWeaponPanel_ShowSwipeAndHide()
    {
        // The weapon panel replaces the main panel.
        Run("call ConnectMenu.showWeponPannel");
        Assert.True(Shown("wepponpannel"));
        Assert.False(Shown("MainPannel"));

        // A 200-pixel swipe from 400 to 200 moves to weapon 2. A 30-pixel swipe from 200 to 230
        // changes nothing, and a 200-pixel swipe from 200 to 400 moves back to weapon 1.
        Run("swipe 400 200");
        Assert.True(Bool("animweppon1", "isweppon1swipe"));
        Assert.True(Bool("animweppon2", "iswepponsweep"));
        Assert.Equal("sprgreycircle", SpriteOf("imgw1circle"));
        Assert.Equal("spryellowcircle", SpriteOf("imgw2circle"));
        Run("swipe 200 230"); // too short: nothing flips
        Assert.True(Bool("animweppon1", "isweppon1swipe"));
        Run("swipe 200 400");
        Assert.False(Bool("animweppon1", "isweppon1swipe"));
        Assert.False(Bool("animweppon2", "iswepponsweep"));
        Assert.Equal("spryellowcircle", SpriteOf("imgw1circle"));
        Assert.Equal("sprgreycircle", SpriteOf("imgw2circle"));

        Run("call ConnectMenu.hideWeponPannel");
        Assert.False(Shown("wepponpannel"));
        Assert.True(Shown("MainPannel"));
    }

    [Fact]
    public void Shop_RentsAWeaponFor15Minutes()
    {
        // The rental costs 300 and lasts 15 minutes, so money goes from 5000 to 4700. Both money
        // texts and the timer update at once.
        Assert.Equal("Pay $ 300 for 15min", Text("btntxt1"));
        Run("click btnsilah1");
        Assert.Equal(4700, Money);
        Assert.True(Shown("panelbuypurchedworning"));
        Assert.Equal("UMP40 Was Purchased for 300$ [15 Minute]", Text("txtpurshedoaneltext"));
        Assert.Equal("4700$", Text("txtmymoney"));
        Assert.Equal("4700$", Text("txtmain_mymoney"));
        Assert.Equal("REMAINING 15:00", Text("txttime1"));
        Assert.Equal("imgselect", SpriteOf("btnsilah1"));
        Run("click btnbuypurchedok");
        Assert.False(Shown("panelbuypurchedworning"));

        // The rental and its timer survive a restart, and the button no longer shows the buy
        // sprite.
        Restart();
        Assert.Equal("REMAINING 15:00", Text("txttime1"));
        Assert.NotEqual("imgbuy", SpriteOf("btnsilah1"));
    }

    [Fact]
    public void SocialReward_FacebookPays500AndTurnsOff_PolicyOpensItsLink()
    {
        // The button pays 500, turns itself off and opens its page, as the log shows.
        Run("call Ads.btnFace");
        Assert.Equal(5500, Money);
        Assert.False(Obj("btn_face").GetComponent<Button>().interactable);
        Assert.Contains("[OpenURL] https://www.facebook.com/", log.ToString());
        Run("call Ads.btnpolicy");
        Assert.Contains("[OpenURL] https://www.game-studio.example/privacypolicy.html", log.ToString());
    }

    [Fact]
    public void VideoAds_RewardedAdPays500_ExtraHpAdPaysNothing_PauseReachesVungle()
    {
        // A rewarded video pays 500 and shows the new total, without "$", in both money texts.
        Run("call Ads.videoadsshow");
        Assert.Equal(5500, Money);
        Assert.True(Shown("kazancpaneli"));
        Assert.Equal("EARNED 500$ SOLDIER", Text("txtmessage"));
        Assert.Equal("5500", Text("txtmymoneyana"));
        Assert.Equal("5500", Text("txtmymoneyweapons"));
        Run("call Ads.complatedbutton");
        Assert.False(Shown("kazancpaneli"));

        // The extra HP ad only hides its own button and pays nothing.
        Run("call Ads.extrahprunclick");
        Assert.Equal(5500, Money);
        Assert.False(Shown("extrahprun"));
        Assert.False(Shown("kazancpaneli"));

        // Pausing and resuming the app is passed on to Vungle's paused flag.
        Run("pause");
        Assert.True(Vungle.paused);
        Run("resume");
        Assert.False(Vungle.paused);
    }

    [Fact]
    public void CountryFlag_DrawnAtTheOffset_AndSentWithTheRankOnJoining()
    {
        // The culture is restored in finally so later tests keep theirs.
        CultureInfo before = CultureInfo.CurrentCulture;
        try
        {
            CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
            // The region is read once a process, as a machine's is: a new region clears what was read.
            CultureInfo.CurrentCulture.ClearCachedData();
            // 1500 lies between 1000 and 2500. On joining, the rank sent in "rutbe" is 1.
            PlayerPrefs.SetInt("myrank", 1500);
            Restart();
            // Exactly one texture is drawn, the TR flag, with its rectangle at (10, 10).
            var flag = Assert.Single(GUI.drawn);
            Assert.Equal("TR", flag.Value.name);
            Assert.Equal(10f, flag.Key.x);
            Assert.Equal(10f, flag.Key.y);

            CreateRoom("Flags");
            Assert.Equal("TR", PhotonNetwork.player.customProperties["bayrak"]);
            Assert.Equal(1, PhotonNetwork.player.customProperties["rutbe"]);
        }
        finally
        {
            CultureInfo.CurrentCulture = before;
        }
    }

    [Fact]
    public void RotateModel_DraggingTurnsItByTheDragAngle()
    {
        // The drag moves 100 pixels left and 100 pixels down the screen, which turns the model to
        // 90 degrees about y, within two decimal places.
        Run("drag Model 740 360 640 460");
        Assert.Equal(90f, Obj("Model").transform.rotation.eulerAngles.y, 2);
    }
}
