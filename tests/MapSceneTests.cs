// The map scene, loaded by creating a room from the menu.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The tests drive the scene through inherited helpers. CreateRoom enters a map, Run takes text
/// commands such as click, call, press and hit, and Shown, Obj, Bool, SpriteOf and Alpha read the
/// scene back for the assertions.
/// </summary>
public class MapSceneTests : GameTest
{
    /// <summary>A 16-bit PCM mono WAV of a tone, in a temp file.</summary>
    internal static string Wav(int rate, int seconds)
    {
        MemoryStream ms = new MemoryStream();
        BinaryWriter w = new BinaryWriter(ms);
        int n = rate * seconds;
        w.Write("RIFF"u8); w.Write(36 + n * 2); w.Write("WAVEfmt "u8);
        w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
        w.Write("data"u8); w.Write(n * 2);
        // A 440 Hz sine of amplitude 8000 around an offset of 2000, so every sample lies between
        // -6000 and 10000 and stays inside the short range.
        for (int i = 0; i < n; i++) w.Write((short)(2000 + 8000 * Math.Sin(2 * Math.PI * 440 * i / rate)));
        // GetTempFileName creates the file itself, and the caller owns it: both voice tests delete
        // it in their finally blocks.
        string path = Path.GetTempFileName();
        File.WriteAllBytes(path, ms.ToArray());
        return path;
    }

    /// <summary>
    /// Finds every sender in the scene, the local one and the copy seen for the other player, so
    /// callers split them by PhotonView.isMine.
    /// </summary>
    internal static VoiceChatSender[] Voices() => UnityEngine.Object.FindObjectsOfType<VoiceChatSender>();

    /// <summary>
    /// Each row pairs a team button with the value stored in the player's "Team" property and the x
    /// coordinate of that team's spawn point.
    /// </summary>
    [Theory]
    [InlineData("btna", 1, 30f)]
    [InlineData("btnb", 2, -30f)]
    public void TeamSelect_SpawnsAtTheTeamsPointAndShowsTheMatchUi(string button, int team, float spawnX)
    {
        // In team deathmatch the team panel takim_sec comes first, and the score panel stays
        // hidden until a team is picked.
        CreateRoom("War", "setGameModeTDM");
        Assert.True(Shown("takim_sec"));
        Assert.False(Shown("timeskor"));
        Run("click " + button);

        GameObject player = Obj("Player(Clone)");
        Assert.Equal(spawnX, player.transform.position.x);
        Assert.True(player.GetComponent<PhotonView>().isMine);
        Assert.Equal(team, PhotonNetwork.player.customProperties["Team"]);
        // RoomUI on the room controller is checked as enabled only after a team is chosen and the
        // player has spawned.
        Assert.True(UnityEngine.Object.FindObjectOfType<RoomController>().GetComponent<RoomUI>().enabled);
        Assert.True(Shown("timeskor"));
        Assert.True(Shown("roomui"));
        Assert.False(Shown("takim_sec"));
    }

    [Fact]
    public void MatchWeaponPanel_OpenCloseTogglesTheMatchUi_ArrowsFlipPages()
    {
        CreateRoom("War");
        // Opening the panel hides all five match UI objects and sets the animator bools.
        Run("call WeaponPanel.EnableBoolAnimatorWepponPnalle1 WeaponPanel");
        foreach (string ui in new[] { "skortablo", "timeskor", "uiroom", "roomui", "btngurup" }) Assert.False(Shown(ui));
        Assert.True(Bool("WeaponPanel", "IsDisPannelWeppon1"));
        Assert.False(Bool("WeaponPanel", "IsDisPannelWeppon1BackButton"));

        // Closing brings back four of the five objects; the score table skortablo stays hidden.
        Run("call WeaponPanel.DisableBoolAnimatorWepponPnalle1 WeaponPanel");
        foreach (string ui in new[] { "timeskor", "uiroom", "roomui", "btngurup" }) Assert.True(Shown(ui));
        Assert.False(Shown("skortablo"));
        Assert.False(Bool("WeaponPanel", "IsDisPannelWeppon1"));
        Assert.True(Bool("WeaponPanel", "IsDisPannelWeppon1BackButton"));

        // On page 2 the right arrow shows its "Pause" sprite, and on page 1 the left arrow does,
        // so the paused arrow is the one with no page beyond it.
        Run("call WeaponPanel.wepponPannelRightArrowClcik");
        Assert.False(Shown("WepponPannel1"));
        Assert.True(Shown("WepponPannel2"));
        Assert.Equal("LeftNormal", SpriteOf("wepponArroLeft"));
        Assert.Equal("RightNormalPause", SpriteOf("wepponArroRight"));
        Run("call WeaponPanel.wepponPannelLeftArrowClcik");
        Assert.True(Shown("WepponPannel1"));
        Assert.False(Shown("WepponPannel2"));
        Assert.Equal("LeftNormalPause", SpriteOf("wepponArroLeft"));
        Assert.Equal("RightNormal", SpriteOf("wepponArroRight"));
    }

    [Fact]
    public void Hints_ShownUntilTapped_ThenNeverAgain()
    {
        CreateRoom("War");
        Assert.True(Shown("move"));
        Assert.True(Shown("rotate"));
        Run("click btnmove");
        Assert.False(Shown("move"));
        Assert.True(Shown("rotate"));

        // After the restart both hints stay hidden, though only the move hint was tapped, so the
        // tap is remembered across runs.
        Restart();
        CreateRoom("War");
        Assert.False(Shown("move"));
        Assert.False(Shown("rotate"));
    }

    [Fact]
    public void Voice_HeldButtonRecordsAndTheOtherPlayersCopyPlaysIt_KapaAcMutesAll()
    {
        // The tone is 4 s long, longer than the 1.5 s hold. The variable and the file are removed
        // in finally whatever the outcome.
        string wav = Wav(8000, 4);
        Environment.SetEnvironmentVariable("MICROPHONE_WAV", wav);
        try
        {
            CreateRoom("Talk");
            Assert.True(Assert.Single(Voices()).GetComponent<PhotonView>().isMine);
            // After "peer" the scene holds a second sender whose PhotonView is not the local one.
            Run("peer", "press WalkieTalkieButton");
            Assert.Equal(1f, Alpha("RecText"));
            Assert.Equal(Color.red, Obj("WalkieTalkieButton").GetComponent<Image>().color);
            host.Wait(1.5f);
            Run("release WalkieTalkieButton", "wait 0.2");

            Assert.Equal(0f, Alpha("RecText"));
            Assert.Equal("walkieTalkieBeep", Assert.Single(Obj("WalkieTalkieButton").GetComponent<AudioSource>().played).name);
            VoiceChatSender mine = Voices().Single(v => v.GetComponent<PhotonView>().isMine);
            VoiceChatSender other = Voices().Single(v => !v.GetComponent<PhotonView>().isMine);
            Assert.Equal(mine.GetComponent<PhotonView>().viewID, other.GetComponent<PhotonView>().viewID);
            // The sender never plays its own clip; only the other player's copy does, while the
            // button plays a single beep.
            Assert.Empty(mine.GetComponent<AudioSource>().played);
            AudioClip clip = Assert.Single(other.GetComponent<AudioSource>().played);
            Assert.Equal(8000, clip.frequency);
            Assert.InRange(clip.samples, 8000 * 1.4, 8000 * 1.7);
            // Every sample being nonzero shows the recorded tone arrived, not silence.
            Assert.All(clip.Samples, s => Assert.NotEqual(0f, s));

            // KapaAc toggles: the first click mutes every sender and shows the tick, and the
            // second undoes both.
            Run("click KapaAc");
            Assert.All(Voices(), v => Assert.True(v.GetComponent<AudioSource>().mute));
            Assert.Equal(1f, Alpha("TikImage"));
            Run("click KapaAc");
            Assert.All(Voices(), v => Assert.False(v.GetComponent<AudioSource>().mute));
            Assert.Equal(0f, Alpha("TikImage"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("MICROPHONE_WAV", null);
            File.Delete(wav);
        }
    }

    [Fact]
    public void Explosives_DamageBodyHitBoxesInFirstPerson()
    {
        CreateRoom("War");
        // Pressing btna first spawns the player whose hit boxes take the hits. From 100 health, a
        // Bomb on the Head leaves 0, a Molotov on the Torso 60, a Pulser on the Legs 80, and the
        // unhit Arms keep 100.
        Run("click btna", "hit Bomb Head", "hit Molotov Torso", "hit Pulser Legs");
        Assert.Equal(0, Obj("Head").GetComponent<HitBox>().health);
        Assert.Equal(60, Obj("Torso").GetComponent<HitBox>().health);
        Assert.Equal(80, Obj("Legs").GetComponent<HitBox>().health);
        Assert.Equal(100, Obj("Arms").GetComponent<HitBox>().health);
    }

    [Fact]
    public void Boundary_RemovesItselfWhenAnythingEntersIt()
    {
        CreateRoom("War");
        // The boundary removes itself on contact, but the object that entered it is left in the
        // scene.
        Run("hit Boundary Bomb");
        Assert.False(Exists("Boundary"));
        Assert.True(Shown("Bomb"));
    }
}
