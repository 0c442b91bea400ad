// The rules, branches and error paths that the menu and the map rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void Rank_EachThresholdStartsTheNextRankAndItsSprite()
    {
        // Each rank threshold is checked from one point below to the threshold itself. Below 1000,
        // negatives included, the sprite is rutbe1. Reaching limit i gives sprite i + 2 and shows
        // the next limit, and the last limit shows "/ ~". So 2499 gives "2499/2500" and rutbe2,
        // 2500 gives "2500/4000" and rutbe3, and 65000 gives "65000/ ~" and rutbe15.
        int[] limits = { 1000, 2500, 4000, 6000, 9000, 12000, 16000, 21000, 26000, 31000, 38000, 46000, 55000, 65000 };
        Action<int, string, int> check = (rank, text, sprite) =>
        {
            PlayerPrefs.SetInt("myrank", rank);
            Restart();
            Assert.Equal(text, Text("txtrank"));
            Assert.Equal("rutbe" + sprite, SpriteOf("imgrutbe"));
        };
        check(0, "0/1000", 1);
        check(-5, "-5/1000", 1);
        for (int i = 0; i < limits.Length; i++)
        {
            check(limits[i] - 1, (limits[i] - 1) + "/" + limits[i], i + 1);
            check(limits[i], limits[i] + (i + 1 < limits.Length ? "/" + limits[i + 1] : "/ ~"), i + 2);
        }
    }

    [Fact]
    public void Messages_EmptyRoomNamePasswordAndPlayerName()
    {
        // The empty-name warning is gone within 1.5 s.
        Run("call ConnectMenu.createRoom");
        Assert.Equal("Room Name Cannot be Null!!", Text("txtWorining"));
        Assert.True(Shown("roomNameEmptWorning"));
        host.Wait(1.5f);
        Assert.False(Shown("roomNameEmptWorning"));

        // A private room with no password is refused, and no room is made.
        Run("type roomNameCreate Secret", "call ConnectMenu.privateRoomControl", "call ConnectMenu.createRoom", "wait 1");
        Assert.Equal("Room Password Cannot be Null!!", Text("txtWorining"));
        Assert.Empty(PhotonServer.Rooms);
        // Turning the private option off hides the password field. The room is then created with
        // an empty password property.
        Run("call ConnectMenu.privateRoomControl"); // off again: the room is public
        Assert.False(Shown("impPrivateRoom"));
        Run("call ConnectMenu.createRoom", "wait 1");
        Assert.Equal("", Assert.Single(PhotonServer.Rooms).customProperties["passowrdforRoom"]);

        Restart();
        // With an empty name the first panel stays open and nothing is saved.
        Run("call ConnectMenu.changePlayerNamefirst");
        Assert.Equal("Username cannot be null !!", Text("txt_firspanelmessage"));
        Assert.True(Shown("firstpanel"));
        Assert.False(PlayerPrefs.HasKey("PlayerName"));

        // "type" with no text leaves the field empty.
        Run("type iFieldPlayerName", "call ConnectMenu.SaveChanges");
        Assert.Equal("User Name Not Be Null !!", Text("txtmesaj"));
        Assert.False(PlayerPrefs.HasKey("PlayerName"));
    }

    [Fact]
    public void LockedRoom_WrongPasswordWarns_RightPasswordJoins()
    {
        // Clicking a room with a password opens the password panel instead of joining.
        Run("room Vault 1_combat TDM 2 8 sesame", "call ConnectMenu.MapJoin1OnclickListener", "wait 2.5", "click RoomEntry(Clone)");
        Assert.True(Shown("PasswordPannel"));
        // A wrong password warns and leaves the player in the menu with no room.
        Run("type roomPasswordJoin open", "call ConnectMenu.ButtonPasswordEnter", "wait 1");
        Assert.Equal("WRONG PASSWORD!", Text("txtWorining"));
        Assert.Equal("Menu", Scene);
        Assert.Null(PhotonNetwork.room);

        // The right password closes the panel at once; the map loads after the wait.
        Run("type roomPasswordJoin sesame", "call ConnectMenu.ButtonPasswordEnter");
        Assert.False(Shown("PasswordPannel"));
        Run("wait 1");
        Assert.Equal("1_combat", Scene);
        Assert.Equal("Vault", PhotonNetwork.room.name);
    }

    [Fact]
    public void FullRoom_JoiningSaysRoomIsFull_CreatingItsNameAsksForAnother()
    {
        // The room is full at 8 of 8. The join fails and the player count stays at 8.
        Run("room Crowded 1_combat TDM 8 8", "call ConnectMenu.MapJoin1OnclickListener", "wait 2.5", "click RoomEntry(Clone)", "wait 1");
        Assert.Equal("Eror: Room is Full", Text("txtWorining"));
        Assert.Equal("Unable to create / join new room, please try again", GameSettings.errorText);
        Assert.Equal("Menu", Scene);
        Assert.Null(PhotonNetwork.room);
        Assert.Equal(8, PhotonServer.Rooms.Single().playerCount);

        // Creating a room with a name already in use asks for another name and stays in the menu.
        CreateRoom("Crowded");
        Assert.Equal("Eror: Change Room Name!!!", Text("txtWorining"));
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void UnreachableServer_ReportsAConnectionProblem_AndCreatesNoRoom()
    {
        // The server is set unreachable before boot. After 3 s the error text is set, and a later
        // create makes nothing.
        Boot(() => PhotonServer.Unreachable = true);
        host.Wait(3);
        Assert.Equal("Connection problem, pelase try again", GameSettings.errorText);
        CreateRoom("Nowhere");
        Assert.Equal("Menu", Scene);
        Assert.Empty(PhotonServer.Rooms);
    }

    [Fact]
    public void Shop_TooLittleMoneyWarnsAndKeepsIt_ExactlyThePriceBuys()
    {
        // 299 is one below the price of 300. The warning shows, no money is taken and no rental
        // time is stored.
        PlayerPrefs.SetInt("my_money", 299);
        Restart();
        Run("click btnsilah1");
        Assert.True(Shown("worningpanel"));
        Assert.False(Shown("panelbuypurchedworning"));
        Assert.Equal(299, Money);
        Assert.False(PlayerPrefs.HasKey("silah1time"));
        Run("click btnclosepanel");
        Assert.False(Shown("worningpanel"));

        // The money is saved without a restart, and the purchase reads it at the click. Exactly
        // 300 buys the weapon and leaves 0. The stored time is 900 seconds, which is 15 minutes.
        PlayerPrefs.SetInt("my_money", 300);
        Run("click btnsilah1");
        Assert.Equal(0, Money);
        Assert.Equal(900, PlayerPrefs.GetInt("silah1time"));
        Assert.Equal("0$", Text("txtmymoney"));
    }

    [Fact]
    public void Shop_BuyingAgainExtendsTheRental()
    {
        // Two buys of weapon 2 take 1000, so each costs 500, and each adds 15 minutes: 30:00 in
        // total.
        Run("click btnsilah2", "click btnsilah2");
        Assert.Equal(4000, Money);
        Assert.Equal("REMAINING 30:00", Text("txttime2"));
    }

    [Fact]
    public void SocialRewards_EachPaysOnce_AndStaysOffAfterARestart()
    {
        // The four buttons pay 500 each, so 5000 becomes 7000. A second round pays nothing.
        string[] buttons = { "btn_face", "btn_twit", "btn_rate", "btn_ytub" };
        Run("call Ads.btnFace", "call Ads.btnTwitter", "call Ads.btnRate", "call Ads.btnYTube");
        Assert.Equal(7000, Money);
        Run("call Ads.btnFace", "call Ads.btnTwitter", "call Ads.btnRate", "call Ads.btnYTube");
        Assert.Equal(7000, Money);

        // After the restart every button stays disabled, and calling one still pays nothing.
        Restart();
        Assert.All(buttons, b => Assert.False(Obj(b).GetComponent<Button>().interactable));
        Run("call Ads.btnFace");
        Assert.Equal(7000, Money);
    }

    [Fact]
    public void VideoAds_UnityAdsThenVungleThenSorry()
    {
        // With Unity Ads unfilled, the extra HP ad still hides its button and pays nothing. The
        // video falls back to Vungle and pays 500.
        Advertisement.noFill = true;
        Run("call Ads.extrahprunclick");
        Assert.False(Shown("extrahprun"));
        Assert.Equal(5000, Money);
        Run("call Ads.videoadsshow");
        Assert.Equal(5500, Money);
        Assert.Equal("EARNED 500$ SOLDIER", Text("txtmessage"));

        // With both networks unfilled the video says "Sorry !!", opens no panel and pays nothing.
        // complatedbutton closes the earlier panel first.
        Vungle.noFill = true;
        Run("call Ads.complatedbutton", "call Ads.videoadsshow");
        Assert.Equal("Sorry !!", Text("txtmessage"));
        Assert.False(Shown("kazancpaneli"));
        Assert.Equal(5500, Money);
    }

    [Fact]
    public void ExtraHpAd_WithNoAdSaysSorryAndKeepsItsButton()
    {
        // With no ad from either network, the extra HP button stays visible, unlike the Vungle
        // fallback case.
        Advertisement.noFill = Vungle.noFill = true;
        Run("call Ads.extrahprunclick");
        Assert.Equal("Sorry !!", Text("txtmessage"));
        Assert.True(Shown("extrahprun"));
    }

    [Fact]
    public void Explosives_DoNothingInThirdPerson()
    {
        // In third person the same hits as the first-person test leave every part at 100.
        PlayerPrefs.SetInt("isthirdperson", 1);
        CreateRoom("War");
        Run("click btna", "hit Bomb Head", "hit Molotov Torso", "hit Pulser Legs");
        foreach (string part in new[] { "Head", "Torso", "Legs" }) Assert.Equal(100, Obj(part).GetComponent<HitBox>().health);
    }

    [Fact]
    public void Voice_ARecordingStopsAt3Seconds()
    {
        string wav = MapSceneTests.Wav(8000, 4);
        Environment.SetEnvironmentVariable("MICROPHONE_WAV", wav);
        try
        {
            CreateRoom("Talk");
            // The tone runs 4 s and so does the hold, but recording stops on its own before
            // release, so RecText is already hidden.
            Run("peer", "press WalkieTalkieButton", "wait 4");
            Assert.Equal(0f, Alpha("RecText"));
            Run("release WalkieTalkieButton", "wait 0.2");
            VoiceChatSender other = MapSceneTests.Voices().Single(v => !v.GetComponent<PhotonView>().isMine);
            // 3 s at 8000 Hz is 24000 samples; the frames' clock may stop it a sample short.
            Assert.InRange(Assert.Single(other.GetComponent<AudioSource>().played).samples, 23999, 24000);
        }
        finally
        {
            Environment.SetEnvironmentVariable("MICROPHONE_WAV", null);
            File.Delete(wav);
        }
    }

    [Fact]
    public void TeamButtons_DoNothingInFfa()
    {
        // In FFA the team buttons spawn nothing. The team panel stays, the score panel stays
        // hidden and no team is stored.
        CreateRoom("Solo", "setGameModeFFA");
        Run("click btna", "click btnb");
        Assert.False(Exists("Player(Clone)"));
        Assert.True(Shown("takim_sec"));
        Assert.False(Shown("timeskor"));
        Assert.Null(PhotonNetwork.player.customProperties["Team"]);
    }
}
