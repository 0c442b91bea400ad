// Unity's part and no more: loads the menu, runs frames and turns typed commands into what a player's
// taps and the device would do, then prints what each command changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Turns typed commands into input for the engine and reports each command's effect by comparing a
/// snapshot of the scene, network and settings taken before the command with one taken after it.
/// </summary>
public class GameHost
{
    /// <summary>
    /// The snapshot from the end of the last command (or from Start), which Run compares against
    /// and then replaces.
    /// </summary>
    Dictionary<string, string> seen = new Dictionary<string, string>();

    /// <summary>A fresh engine and server, then the menu, loaded and run until its rooms are listed.</summary>
    public void Start()
    {
        Scenes.Register();
        Engine.Reset();
        PhotonServer.Reset();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        // At the default 30 frames a second this runs 90 frames, so queued connection and lobby
        // callbacks get dispatched before the baseline snapshot is taken.
        Wait(3);
        // Taking the baseline here means the first command reports only what that command changed.
        seen = State();
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    public void Wait(float seconds)
    {
        // Rounds up, so any positive time runs at least one frame. For example, 0.5 s at the
        // fallback 30 fps runs 15 frames, and 0.01 s runs 1 frame.
        Frames((int)Math.Ceiling(seconds * (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30)));
    }

    /// <summary>Runs one command line and a frame after it; false on quit.</summary>
    public bool Run(string line)
    {
        Console.WriteLine("> " + line);
        // Splitting on spaces with empty entries dropped lets repeated spaces separate words. A
        // blank line runs no frame and prints no changes.
        string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        try
        {
            // Do returns false only for quit, and then Run returns before running a frame or
            // printing changes.
            if (!Do(w, line.Trim())) return false;
        }
        catch (Exception e)
        {
            // A method called through reflection wraps its exception in TargetInvocationException,
            // so the inner message is printed. After a failure the frame and the change report
            // still run.
            Console.WriteLine((e is TargetInvocationException ? e.InnerException : e).Message);
        }
        // One frame lets Update, and the Photon queue's dispatch, act on the command before the
        // new snapshot is taken.
        Frames(1);
        Dictionary<string, string> now = State();
        if (now["scene"] != seen["scene"])
        {
            // A new scene: its name, not the whole of both scenes.
            Console.WriteLine("  scene: " + seen["scene"] + " -> " + now["scene"]);
            seen = now;
            return true;
        }
        // Keys new since the last snapshot print with "+", and changed values print as before ->
        // after.
        foreach (KeyValuePair<string, string> p in now)
        {
            string before;
            if (!seen.TryGetValue(p.Key, out before)) Console.WriteLine("  + " + p.Key + " = " + p.Value);
            else if (before != p.Value) Console.WriteLine("  " + p.Key + ": " + before + " -> " + p.Value);
        }
        // Only the ".active" keys of vanished objects are reported, with those 7 characters cut
        // off. A destroyed "Panel" prints one line "- Panel", not one line per property.
        foreach (string gone in seen.Keys.Where(k => !now.ContainsKey(k) && k.EndsWith(".active"))) Console.WriteLine("  - " + gone.Substring(0, gone.Length - 7));
        seen = now;
        return true;
    }

    bool Do(string[] w, string line)
    {
        // Everything after the second word, with its inner spaces kept. The search starts past the
        // first word so the command word cannot match. For "type NameField my room", rest is "my
        // room". With two words or fewer, rest is empty.
        string rest = w.Length > 2 ? line.Substring(line.IndexOf(w[1], w[0].Length) + w[1].Length).Trim() : "";
        switch (w[0])
        {
            case "click": Find(w[1]).GetComponent<Button>().Press(); break;
            // With no third word the argument is null, which selects a method with no parameters.
            case "call": Call(w[1], w.Length > 2 ? rest : null); break;
            // "type X" with no further words sets the text to the empty string.
            case "type": Find(w[1]).GetComponent<InputField>().text = rest; break;
            case "set":
                GameObject target = Find(w[1]);
                // A Slider takes a float read with the invariant culture. Any other object is
                // treated as a Dropdown and takes an int.
                if (target.GetComponent<Slider>() != null) target.GetComponent<Slider>().value = float.Parse(w[2], CultureInfo.InvariantCulture);
                else target.GetComponent<Dropdown>().value = int.Parse(w[2]);
                break;
            case "press": Find(w[1]).GetComponent<EventTrigger>().OnPointerDown(new BaseEventData()); break;
            case "release": Find(w[1]).GetComponent<EventTrigger>().OnPointerUp(new BaseEventData()); break;
            case "swipe":
                // Two frames, one for each phase, at the same y of 100. "swipe 400 100" begins at
                // x 400 and ends at x 100.
                Touch(float.Parse(w[1], CultureInfo.InvariantCulture), TouchPhase.Began);
                Touch(float.Parse(w[2], CultureInfo.InvariantCulture), TouchPhase.Ended);
                // Cleared so later frames see no finger down.
                Input.touches = new Touch[0];
                break;
            case "drag":
                GameObject dragged = Find(w[1]);
                // Needs six words: the object, then the start x and y, then the end x and y. The
                // frame between the two messages lets the down press be handled before the drag.
                Input.mousePosition = new Vector3(float.Parse(w[2], CultureInfo.InvariantCulture), float.Parse(w[3], CultureInfo.InvariantCulture), 0);
                Engine.Send(dragged, "OnMouseDown", null);
                Frames(1);
                Input.mousePosition = new Vector3(float.Parse(w[4], CultureInfo.InvariantCulture), float.Parse(w[5], CultureInfo.InvariantCulture), 0);
                Engine.Send(dragged, "OnMouseDrag", null);
                break;
            case "hit":
                GameObject other = Find(w[2]);
                // The second object's Collider is the argument. If it has none, one is added, and
                // that added collider stays on the object.
                Engine.Send(Find(w[1]), "OnTriggerEnter", other.GetComponent<Collider>() ?? other.AddComponent<Collider>());
                break;
            // Format: room NAME MAP MODE PLAYERS MAX [PASSWORD]. With no password word the
            // password is the empty string.
            case "room": AddRoom(w[1], w[2], w[3], int.Parse(w[4]), int.Parse(w[5]), w.Length > 6 ? w[6] : string.Empty); break;
            case "peer": PhotonServer.MakePeerCopies(); break;
            case "pause": Engine.Broadcast("OnApplicationPause", true); break;
            case "resume": Engine.Broadcast("OnApplicationPause", false); break;
            case "wait": Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
            case "show": Console.WriteLine(Show(Find(w[1]))); break;
            case "quit": return false;
            // An unknown word still returns true, so a frame runs and changes are reported.
            default: Console.WriteLine("unknown command: " + w[0]); break;
        }
        return true;
    }

    void Touch(float x, TouchPhase phase)
    {
        // Only x varies; every touch is placed at y 100.
        Input.touches = new[] { new Touch { position = new Vector2(x, 100), phase = phase } };
        Frames(1);
    }

    /// <summary>A room that other players hold, with the properties ConnectMenu gives the rooms it creates.</summary>
    public static void AddRoom(string name, string map, string mode, int players, int max, string password)
    {
        // Every room gets a 240-second round and lists these four keys in the lobby.
        Hashtable props = new Hashtable { { "MapName", map }, { "GameMode", mode }, { "RoundDuration", 240f }, { "passowrdforRoom", password } };
        List<string> lobby = new List<string> { "MapName", "GameMode", "RoundDuration", "passowrdforRoom" };
        // Only FFA rooms carry a kill limit, set to 40 and also listed in the lobby.
        if (mode == "FFA")
        {
            props["KillLimit"] = 40;
            lobby.Add("KillLimit");
        }
        // players counts the other players already in the room.
        PhotonServer.AddRoom(name, new RoomOptions { maxPlayers = (byte)max, customRoomProperties = props, customRoomPropertiesForLobby = lobby.ToArray() }, players);
    }

    // A public method of a component on the object, as an OnClick set in the editor calls it.
    void Call(string target, string arg)
    {
        // Splits at the last dot. "ConnectMenu.createRoom" names the object "ConnectMenu" and the
        // method "createRoom". A target with no dot throws, and Run prints the message.
        int dot = target.LastIndexOf('.');
        GameObject go = Find(target.Substring(0, dot));
        string method = target.Substring(dot + 1);
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            // GetMethods returns only public methods. The first component, in component order,
            // that has the name with 0 or 1 parameters wins.
            MethodInfo m = mb.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            object[] args = null;
            if (arg != null)
            {
                Type t = m.GetParameters()[0].ParameterType;
                // Strings pass as they are. A Component parameter treats arg as an object name and
                // passes that object's component of that type. Anything else is converted with the
                // invariant culture, for example "0.5" to a float.
                args = new[] { t == typeof(string) ? arg : typeof(Component).IsAssignableFrom(t) ? Find(arg).GetComponent(t) : Convert.ChangeType(arg, t, CultureInfo.InvariantCulture) };
            }
            m.Invoke(mb, args);
            return;
        }
        throw new ArgumentException("no method " + method + " on " + go.name);
    }

    /// <summary>The object of that name, inactive ones too; NAME#2 is the second of that name.</summary>
    public static GameObject Find(string name)
    {
        // "Text#2" becomes name "Text" with index 2. A failed parse leaves index 0 and the name
        // whole, and Skip(-1) then skips nothing. A leading '#' is never split off.
        int index = 1, hash = name.LastIndexOf('#');
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out index)) name = name.Substring(0, hash);
        // Uses the same object order as State, so the "#n" names printed in changes can be typed
        // back into commands.
        GameObject found = Engine.AllObjects().Where(go => go.name == name).Skip(index - 1).FirstOrDefault();
        if (found == null) throw new ArgumentException("no object " + name);
        return found;
    }

    /// <summary>What the object shows: active, text, sprite, interactable, animator bools, audio, rotation, health.</summary>
    public static string Show(GameObject go)
    {
        return string.Join("\n", Describe(go).Select(p => go.name + "." + p.Key + " = " + p.Value));
    }

    static IEnumerable<KeyValuePair<string, string>> Describe(GameObject go)
    {
        // Values are converted with the invariant culture, so floats always print with a dot.
        Func<string, object, KeyValuePair<string, string>> kv = (k, v) => new KeyValuePair<string, string>(k, Convert.ToString(v, CultureInfo.InvariantCulture));
        // activeInHierarchy, so a child of a hidden parent reads False.
        yield return kv("active", go.activeInHierarchy);
        // Each component adds its own keys. Slider and Dropdown both use "value", so in State a
        // later component's value overwrites an earlier one's.
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Text) yield return kv("text", ((Text)c).text);
            else if (c is InputField) yield return kv("input", ((InputField)c).text);
            else if (c is Image)
            {
                Image i = (Image)c;
                yield return kv("sprite", i.sprite ? i.sprite.name : "none");
                // Fill appears only below 1, with two decimals: 0.25 prints ", fill 0.25".
                yield return kv("image", (i.enabled ? "shown" : "hidden") + (i.fillAmount < 1 ? ", fill " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "") + ", " + i.color);
            }
            else if (c is Button) yield return kv("interactable", ((Button)c).interactable);
            else if (c is Slider) yield return kv("value", ((Slider)c).value);
            else if (c is Dropdown) yield return kv("value", ((Dropdown)c).value);
            else if (c is CanvasGroup) yield return kv("alpha", ((CanvasGroup)c).alpha);
            else if (c is Animator) foreach (KeyValuePair<string, bool> b in ((Animator)c).Bools) yield return kv("animator." + b.Key, b.Value);
            else if (c is AudioSource) yield return kv("audio", (((AudioSource)c).mute ? "muted, " : "") + "played " + string.Join(", ", ((AudioSource)c).played.Select(a => a.name + " (" + a.samples + " samples)")));
            else if (c is HitBox) yield return kv("health", ((HitBox)c).health);
            else if (c is ulkegetir) yield return kv("drawn", string.Join(", ", GUI.drawn.Select(d => d.Value.name + " at " + d.Key)) + " scaled " + GUI.matrix);
            else if (c is PhotonView) yield return kv("view", ((PhotonView)c).viewID + (((PhotonView)c).isMine ? " mine" : " other player's"));
            else if (c is Transform && (c.transform.position != Vector3.zero || c.transform.rotation.w < 0.99999f)) yield return kv("transform", "at " + c.transform.position + ", rotation " + c.transform.rotation.eulerAngles);
        }
    }

    // Everything shown in the scene, and the scene, the room, the money and full screen, for the lines that tell what changed.
    static Dictionary<string, string> State()
    {
        Dictionary<string, string> state = new Dictionary<string, string>();
        state["scene"] = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        state["room"] = PhotonNetwork.room == null ? "none" : PhotonNetwork.room.name + " " + PhotonNetwork.room.playerCount + "/" + PhotonNetwork.room.maxPlayers;
        state["player"] = PhotonNetwork.player.name + " " + string.Join(", ", PhotonNetwork.player.customProperties.Select(p => p.Key + "=" + p.Value));
        // Reads 5000 when "my_money" was never saved.
        state["money"] = PlayerPrefs.GetInt("my_money", 5000).ToString();
        state["fullscreen"] = Screen.fullScreen.ToString();
        Dictionary<string, int> count = new Dictionary<string, int>();
        foreach (GameObject go in Engine.AllObjects())
        {
            int n;
            // Counts each name as it appears. Three "Text" objects get the keys "Text", "Text#2"
            // and "Text#3".
            count[go.name] = n = count.TryGetValue(go.name, out n) ? n + 1 : 1;
            string key = n > 1 ? go.name + "#" + n : go.name;
            foreach (KeyValuePair<string, string> p in Describe(go)) state[key + "." + p.Key] = p.Value;
        }
        return state;
    }
}
