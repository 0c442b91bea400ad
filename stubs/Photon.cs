// Stand-in for Photon PUN classic (1.x API: PhotonNetwork, PhotonView, rooms, players, Hashtable):
// an in-process stand-in for this client and for the Photon cloud, which is not rebuilt. Callbacks and
// RPCs are queued and dispatched each frame by a hidden object, to active MonoBehaviours by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using ExitGames.Client.Photon;
using UnityEngine;

namespace ExitGames.Client.Photon
{
    /// <summary>A missing key gives null, as Photon's Hashtable does.</summary>
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get { object v; return TryGetValue(key, out v) ? v : null; }
            set { base[key] = value; }
        }
    }

    public class OperationResponse
    {
        public byte OperationCode;
        public short ReturnCode;
        public string DebugMessage;
    }
}

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour { }
}

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

public enum PhotonTargets { All, Others }

public class ErrorCode { public const int GameFull = 32765; }

public enum CloudRegionCode { eu, us, asia, jp, au, none }

public class ServerSettings { public CloudRegionCode PreferredRegion; }

public class RoomInfo
{
    public string name;
    public int playerCount;
    public byte maxPlayers;
    public bool open = true, visible = true;
    public Hashtable customProperties = new Hashtable();
}

public class Room : RoomInfo
{
    public string[] propertiesListedInLobby = new string[0];
}

public class RoomOptions
{
    public bool cleanupCacheOnLeave = true, isOpen = true, isVisible = true;
    public byte maxPlayers;
    public Hashtable customRoomProperties;
    public string[] customRoomPropertiesForLobby;
}

public class PhotonPlayer
{
    public string name = "";
    public Hashtable customProperties = new Hashtable();

    /// <summary>Merges the properties into the player's own.</summary>
    public void SetCustomProperties(Hashtable propertiesToSet)
    {
        foreach (KeyValuePair<object, object> p in propertiesToSet) customProperties[p.Key] = p.Value;
    }
}

public static class PhotonNetwork
{
    internal static readonly List<Room> rooms = new List<Room>();
    internal static readonly Queue<Action> queue = new Queue<Action>();
    internal static readonly List<Spawned> spawned = new List<Spawned>();
    internal static int nextViewID = 1001;
    static UnityEngine.MonoBehaviour handler;

    public static bool connected { get; internal set; }
    public static bool insideLobby { get; internal set; }
    public static Room room { get; internal set; }
    public static bool inRoom { get { return room != null; } }
    public static PhotonPlayer player { get; internal set; } = new PhotonPlayer();
    public static string playerName { get { return player.name; } set { player.name = value; } }
    /// <summary>While false, callbacks and RPCs wait in the queue, in order.</summary>
    public static bool isMessageQueueRunning = true;
    public static ServerSettings PhotonServerSettings = new ServerSettings();
    public static float BackgroundTimeout = 60f;

    public static bool ConnectUsingSettings(string gameVersion)
    {
        if (connected) return false;
        if (PhotonServer.Unreachable) { Callback("OnFailedToConnectToPhoton", null); return false; }
        connected = true;
        Callback("OnConnectedToMaster", null);
        return true;
    }

    public static bool JoinLobby()
    {
        if (!connected) return false;
        insideLobby = true;
        Callback("OnJoinedLobby", null);
        return true;
    }

    /// <summary>The open, visible rooms, each with only the properties its lobby list names.</summary>
    public static RoomInfo[] GetRoomList()
    {
        List<RoomInfo> list = new List<RoomInfo>();
        if (!insideLobby) return list.ToArray();
        foreach (Room r in rooms)
        {
            if (!r.open || !r.visible) continue;
            RoomInfo info = new RoomInfo { name = r.name, playerCount = r.playerCount, maxPlayers = r.maxPlayers };
            foreach (string key in r.propertiesListedInLobby)
                if (r.customProperties.ContainsKey(key)) info.customProperties[key] = r.customProperties[key];
            list.Add(info);
        }
        return list.ToArray();
    }

    public static int countOfPlayers
    {
        get
        {
            if (!connected) return 0;
            int n = room == null ? 1 : 0;
            foreach (Room r in rooms) n += r.playerCount;
            return n;
        }
    }

    public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, object typedLobby)
    {
        if (!connected || room != null) return false;
        Room r = rooms.Find(x => x.name == roomName);
        if (r == null)
        {
            room = PhotonServer.AddRoom(roomName, roomOptions, 1);
            insideLobby = false;
            Callback("OnCreatedRoom", null);
        }
        else if (r.maxPlayers > 0 && r.playerCount >= r.maxPlayers)
        {
            // The project's PUN copy hands a failed operation's response to ConnectMenu.erorCodlariCevap.
            Callback("erorCodlariCevap", new OperationResponse { OperationCode = 226, ReturnCode = ErrorCode.GameFull, DebugMessage = "Game full" });
            Callback("OnPhotonJoinRoomFailed", new object[] { (short)ErrorCode.GameFull, "Game full" });
            return true;
        }
        else
        {
            r.playerCount++;
            room = r;
            insideLobby = false;
        }
        Callback("OnJoinedRoom", null);
        return true;
    }

    /// <summary>Copies a Resources prefab; each of its views gets a new view id and is this player's.</summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        GameObject prefab = Resources.Load<GameObject>(prefabName);
        if (prefab == null) { Debug.LogError("PhotonNetwork.Instantiate: no prefab '" + prefabName + "' in Resources"); return null; }
        GameObject go = UnityEngine.Object.Instantiate(prefab, position, rotation);
        List<int> ids = new List<int>();
        foreach (PhotonView v in go.GetComponentsInChildren<PhotonView>(true))
        {
            v.viewID = nextViewID++;
            v.isMine = true;
            ids.Add(v.viewID);
        }
        spawned.Add(new Spawned { prefab = prefabName, position = position, rotation = rotation, go = go, ids = ids.ToArray() });
        return go;
    }

    /// <summary>Delivery is in-process: nothing waits to be sent.</summary>
    public static bool SendOutgoingCommands() { return true; }

    internal static void Callback(string name, object arg)
    {
        Enqueue(delegate { Engine.Broadcast(name, arg); });
    }

    internal static void Enqueue(Action message)
    {
        queue.Enqueue(message);
        if (handler) return;
        GameObject go = new GameObject("PhotonMono");
        UnityEngine.Object.DontDestroyOnLoad(go);
        handler = go.AddComponent<PhotonHandler>();
    }

    internal class Spawned
    {
        public string prefab;
        public Vector3 position;
        public Quaternion rotation;
        public GameObject go;
        public int[] ids;
    }
}

/// <summary>The hidden object's behaviour: each frame it dispatches what is queued, stopping when the queue is paused.</summary>
internal class PhotonHandler : UnityEngine.MonoBehaviour
{
    void Update()
    {
        while (PhotonNetwork.isMessageQueueRunning && PhotonNetwork.queue.Count > 0) PhotonNetwork.queue.Dequeue()();
    }
}

public class PhotonView : Photon.MonoBehaviour
{
    public int viewID;
    public bool isMine;

    /// <summary>Runs the [PunRPC] method on every live view with this view id (Others: all but this one).</summary>
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        int id = viewID;
        PhotonView sender = this;
        PhotonNetwork.Enqueue(delegate
        {
            foreach (PhotonView v in FindObjectsOfType<PhotonView>())
            {
                if (v.viewID != id || (target == PhotonTargets.Others && ReferenceEquals(v, sender))) continue;
                foreach (UnityEngine.MonoBehaviour mb in v.GetComponents<UnityEngine.MonoBehaviour>())
                    foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (m.Name != methodName || m.GetParameters().Length != parameters.Length || m.GetCustomAttribute<PunRPC>() == null) continue;
                        try { m.Invoke(mb, parameters); }
                        catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
                        break;
                    }
            }
        });
    }
}

/// <summary>On joining a room, network-instantiates each prefab of the list by name at its own position.</summary>
public class OnJoinedInstantiate : Photon.MonoBehaviour
{
    public GameObject[] PrefabsToInstantiate;

    public void OnJoinedRoom()
    {
        if (PrefabsToInstantiate == null) return;
        foreach (GameObject o in PrefabsToInstantiate)
            if (o != null) PhotonNetwork.Instantiate(o.name, o.transform.position, Quaternion.identity, 0);
    }
}

/// <summary>Not PUN API: the host's and the tests' hooks into the stand-in's server (other players, switches).</summary>
public static class PhotonServer
{
    /// <summary>Only tests set it: connecting fails with OnFailedToConnectToPhoton.</summary>
    public static bool Unreachable;

    public static IList<Room> Rooms { get { return PhotonNetwork.rooms.AsReadOnly(); } }

    /// <summary>A fresh server and client: no rooms, disconnected, a new nameless player, view ids from 1001, nothing queued.</summary>
    public static void Reset()
    {
        PhotonNetwork.rooms.Clear();
        PhotonNetwork.queue.Clear();
        PhotonNetwork.spawned.Clear();
        PhotonNetwork.connected = PhotonNetwork.insideLobby = Unreachable = false;
        PhotonNetwork.room = null;
        PhotonNetwork.player = new PhotonPlayer();
        PhotonNetwork.nextViewID = 1001;
        PhotonNetwork.isMessageQueueRunning = true;
        PhotonNetwork.PhotonServerSettings = new ServerSettings();
    }

    /// <summary>A room on the server, made from the options, that playerCount other players hold.</summary>
    public static Room AddRoom(string name, RoomOptions options, int playerCount)
    {
        Room r = new Room { name = name, playerCount = playerCount, maxPlayers = options.maxPlayers, open = options.isOpen, visible = options.isVisible };
        if (options.customRoomProperties != null)
            foreach (KeyValuePair<object, object> p in options.customRoomProperties) r.customProperties[p.Key] = p.Value;
        if (options.customRoomPropertiesForLobby != null) r.propertiesListedInLobby = (string[])options.customRoomPropertiesForLobby.Clone();
        PhotonNetwork.rooms.Add(r);
        return r;
    }

    /// <summary>Another player's copy of each object this client network-instantiated that still exists: same view ids, not mine.</summary>
    public static GameObject[] MakePeerCopies()
    {
        List<GameObject> copies = new List<GameObject>();
        foreach (PhotonNetwork.Spawned s in PhotonNetwork.spawned.ToArray())
        {
            if (!s.go) continue;
            GameObject copy = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(s.prefab), s.position, s.rotation);
            PhotonView[] views = copy.GetComponentsInChildren<PhotonView>(true);
            for (int i = 0; i < views.Length; i++)
            {
                views[i].viewID = i < s.ids.Length ? s.ids[i] : 0;
                views[i].isMine = false;
            }
            copies.Add(copy);
        }
        return copies.ToArray();
    }
}
