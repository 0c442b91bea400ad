// The scenes and prefabs, built in code as the Unity editor would have laid them out.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the prefabs, the menu and the map scenes. Register must run before any scene loads,
/// because the map builder loads the VoiceChat prefab by name.
/// </summary>
public static class Scenes
{
    /// <summary>The map scenes, by the names ConnectMenu.odacount knows.</summary>
    public static readonly string[] Maps = { "1_combat", "2_millitary", "3_nuke", "4_badland", "5_cbble", "6_desert", "7_italy", "8_maze", "9_hangar", "10_train", "11_militia" };

    /// <summary>
    /// Kept across calls. A non-null roomEntry marks registration as done.
    /// </summary>
    static GameObject roomEntry, roomController;

    /// <summary>Registers the prefabs, the menu (build index 0) and the eleven maps, once.</summary>
    public static void Register()
    {
        // GameHost.Start calls this on every start, so it returns early after the first run.
        if (roomEntry != null) return;
        roomEntry = Prefab("RoomEntry");
        roomEntry.tag = "MyPrefabMaps";
        roomEntry.AddComponent<Image>();
        roomEntry.AddComponent<Button>();
        foreach (string text in new[] { "MapText", "NameText", "InfoText" })
            new GameObject(text).AddComponent<Text>().transform.SetParent(roomEntry.transform, false);

        GameObject player = Prefab("Player");
        player.AddComponent<PhotonView>();
        player.AddComponent<PlayerWeapons>();
        // One child per BodyPart value (four in all), each tagged "Body" with a Collider and a
        // HitBox for that part.
        foreach (HitBox.BodyPart part in Enum.GetValues(typeof(HitBox.BodyPart)))
        {
            GameObject box = new GameObject(part.ToString());
            box.tag = "Body";
            box.AddComponent<Collider>();
            box.AddComponent<HitBox>().bodyPart = part;
            box.transform.SetParent(player.transform, false);
        }

        roomController = Prefab("RoomController");
        roomController.AddComponent<RoomController>().playerPrefab = player;
        // Starts disabled on the prefab.
        roomController.AddComponent<RoomUI>().enabled = false;

        GameObject voice = Prefab("VoiceChat");
        voice.tag = "VoiceChat";
        voice.AddComponent<PhotonView>();
        voice.AddComponent<AudioSource>();
        voice.AddComponent<VoiceChatSender>();

        // The menu is registered before the maps, and every map is laid out by the same builder.
        Engine.RegisterScene("Menu", BuildMenu);
        foreach (string map in Maps) Engine.RegisterScene(map, BuildMap);
    }

    static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        // Adding the prefab to Resources under its name is what lets Resources.Load and
        // PhotonNetwork.Instantiate find it by that name.
        Resources.Add(name, go);
        return go;
    }

    static void BuildMenu()
    {
        Builder b = new Builder();
        ConnectMenu cm = b.Add<ConnectMenu>("ConnectMenu");
        // Same object as above, because Builder reuses an object by name.
        b.Add<OptionsSettings>("ConnectMenu");
        cm.availableMaps = new ConnectMenu.AvailableMaps[Maps.Length];
        for (int i = 0; i < Maps.Length; i++) cm.availableMaps[i] = new ConnectMenu.AvailableMaps { mapName = Maps[i] };
        cm.rutbeler = new Sprite[15];
        // Fifteen sprite assets named rutbe1 to rutbe15.
        for (int i = 0; i < cm.rutbeler.Length; i++) cm.rutbeler[i] = b.Asset<Sprite>("rutbe" + (i + 1));
        cm.odacountsss = new Text[Maps.Length];
        // One Text per map in the order of Maps, named odacount1 to odacount11.
        for (int i = 0; i < Maps.Length; i++) cm.odacountsss[i] = b.Add<Text>("odacount" + (i + 1));
        cm.myPrefab = roomEntry;
        cm.roomControllerPrefab = roomController;
        // The private-room toggle shows the field that createRoom reads the password from.
        cm.roomPassword = b.Add<InputField>("impPrivateRoom");
        cm.speddd = 60f;
        cm.minSwipeDistX = 50f;
        b.Add<shopbuygun>("Shop");
        b.Add<adscomple>("Ads");
        b.Add<ulkegetir>("Flag");
        b.Add<ScreenCtrl>("Flag");
        b.Add<ObjeDondurme>("Model");
        b.Add<Camera>("Main Camera").tag = "MainCamera";
        // The panels whose Animator the editor's OnClick hands the panel switches.
        foreach (string panel in new[] { "SettingsPanel", "SkinPanel", "JoinRoomPanel", "CreateRoomPanel" }) b.Add<Animator>(panel);
        // Runs after the explicit assignments above, so those fields are already set and are left
        // as they are.
        b.WireAll();
        b.Hide("firstpanel", "RewardPannel", "PasswordPannel", "wepponpannel", "Tutorial", "worningpanel",
            "panelbuypurchedworning", "kazancpaneli", "roomNameEmptWorning", "impPrivateRoom");
        // Must run last: objects stay inactive until here, so Awake sees wired fields.
        b.Activate();
    }

    static void BuildMap()
    {
        Builder b = new Builder();
        GameObject refs = b.Obj("_ReferencePoints");
        // Children come from Child, not Obj, so they are never recorded. They go active with
        // _ReferencePoints.
        b.Child(refs, "WelcomeCamera", new Vector3(0, 20, -20));
        GameObject ladders = b.Child(refs, "Ladders", Vector3.zero);
        b.Child(ladders, "Ladder1", new Vector3(5, 0, 5));
        b.Child(ladders, "Ladder2", new Vector3(-5, 0, 5));
        GameObject spawns = b.Child(refs, "SpawnPoints", Vector3.zero);
        b.Child(spawns, "TeamASpawn1", new Vector3(30, 0, 10));
        b.Child(spawns, "TeamASpawn2", new Vector3(30, 0, -10));
        b.Child(spawns, "TeamBSpawn1", new Vector3(-30, 0, 10));
        // Two spawn points per team, team A at x 30 and team B at x -30.
        b.Child(spawns, "TeamBSpawn2", new Vector3(-30, 0, -10));

        b.Add<Scoreboard>("roomui");
        b.Add<takimsec>("TeamSelect");
        b.Add<weapon_animator>("WeaponPanel");
        b.Add<Animator>("WeaponPanel");
        b.Add<oyunicitutorial>("Hints");

        b.Add<CanvasGroup>("RecText").alpha = 0;
        b.Add<Image>("WalkieTalkieButton");
        b.Add<Button>("WalkieTalkieButton");
        b.Add<EventTrigger>("WalkieTalkieButton");
        // The clip is 4000 samples at 8000 Hz on one channel, which is half a second.
        b.Add<AudioSource>("WalkieTalkieButton").clip = b.Asset<AudioClip>("walkieTalkieBeep");
        b.Add<Image>("RecButton");
        b.Add<Image>("KapaAc");
        b.Add<Button>("KapaAc");
        b.Add<CanvasGroup>("TikImage").alpha = 0;
        b.Add<VoiceSystemInstantiater>("VoiceSystem");
        // Loads the VoiceChat prefab that Register put in Resources.
        b.Add<sesolustur>("VoiceSystem").PrefabsToInstantiate = new[] { Resources.Load<GameObject>("VoiceChat") };

        // The colliders are added before the scripts that sit beside them.
        foreach (string explosive in new[] { "Bomb", "Molotov", "Pulser", "Boundary" }) b.Add<Collider>(explosive);
        b.Add<bombapatlat>("Bomb");
        b.Add<molotovpatlat>("Molotov");
        b.Add<pulserpatlat>("Pulser");
        b.Add<sinirdisinacikmak>("Boundary");
        b.WireAll();
        b.Hide("WepponPannel2");
        b.Activate();
    }

    /// <summary>
    /// Lays a scene out inactive, gives each unset serialized field of a Unity type an object named
    /// after it (one object a name), then makes it active, so Awake sees the fields set.
    /// </summary>
    class Builder
    {
        /// <summary>
        /// One object per name, shared by GameObjects and assets. Obj casts what it finds, so a
        /// name already used for an asset throws.
        /// </summary>
        readonly Dictionary<string, Object> named = new Dictionary<string, Object>();
        /// <summary>
        /// Only components this Builder added. WireAll walks these.
        /// </summary>
        readonly List<Component> components = new List<Component>();

        public GameObject Obj(string name)
        {
            Object o;
            if (named.TryGetValue(name, out o)) return (GameObject)o;
            GameObject go = new GameObject(name);
            // Created inactive so no Awake runs before Activate.
            go.SetActive(false);
            named[name] = go;
            return go;
        }

        public GameObject Child(GameObject parent, string name, Vector3 position)
        {
            GameObject go = new GameObject(name);
            // Parented with worldPositionStays false.
            go.transform.SetParent(parent.transform, false);
            go.transform.position = position;
            return go;
        }

        public T Add<T>(string name) where T : Component, new()
        {
            return (T)Get(name, typeof(T));
        }

        /// <summary>
        /// Cached by name, so every field asking for the same name gets the same asset.
        /// </summary>
        public T Asset<T>(string name) where T : Object
        {
            Object o;
            if (!named.TryGetValue(name, out o))
            {
                // Audio gets a half-second silent clip and textures get 1x1. Any other type must
                // have a parameterless constructor.
                o = typeof(T) == typeof(AudioClip) ? AudioClip.Create(name, 4000, 1, 8000, false, false)
                    : typeof(T) == typeof(Texture2D) ? new Texture2D(1, 1) : (Object)Activator.CreateInstance(typeof(T));
                o.name = name;
                named[name] = o;
            }
            return (T)o;
        }

        object Get(string name, Type type)
        {
            if (type == typeof(GameObject)) return Obj(name);
            if (!typeof(Component).IsAssignableFrom(type))
                return typeof(Builder).GetMethod("Asset").MakeGenericMethod(type).Invoke(this, new object[] { name });
            GameObject go = Obj(name);
            Component c = go.GetComponent(type);
            // An existing component is returned and is not added to the list, so WireAll does not
            // walk it twice.
            if (c != null) return c;
            // A Button added here first gets an Image if its object has none.
            if (type == typeof(Button) && go.GetComponent<Image>() == null) go.AddComponent<Image>();
            c = go.AddComponent(type);
            components.Add(c);
            return c;
        }

        /// <summary>Every unset public or [SerializeField] field of a Unity type, [HideInInspector] ones aside.</summary>
        public void WireAll()
        {
            // Count is read on each pass, so components that wiring adds along the way are wired
            // too. A field of type Button named "X" adds object X with a Button, and that Button
            // is then wired as well.
            for (int i = 0; i < components.Count; i++)
            {
                Component c = components[i];
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    // Only fields declared in the game's own assembly and of a UnityEngine.Object
                    // type. Unity's own inherited fields are skipped.
                    if (f.DeclaringType.Assembly != typeof(ConnectMenu).Assembly || !typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                    // Private fields without SerializeField are skipped, and so are
                    // HideInInspector fields.
                    if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetCustomAttribute<HideInInspector>() != null) continue;
                    // A GameObject field named "PasswordPannel" gets the object of that name, made
                    // inactive if it is new.
                    if ((Object)f.GetValue(c) == null) f.SetValue(c, Get(f.Name, f.FieldType));
                }
            }
        }

        /// <summary>
        /// Names kept inactive by Activate.
        /// </summary>
        readonly HashSet<string> hidden = new HashSet<string>();

        /// <summary>Objects that the scene starts with hidden.</summary>
        public void Hide(params string[] names) { hidden.UnionWith(names); }

        public void Activate()
        {
            foreach (KeyValuePair<string, Object> pair in named)
                if (pair.Value is GameObject && !hidden.Contains(pair.Key)) ((GameObject)pair.Value).SetActive(true);
        }
    }
}
