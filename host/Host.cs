// The start: plays the Unity player's part. It builds the objects the scene holds, registers what
// the game loads from Resources, loads the data sheets, runs the player loop in game time and
// turns typed lines into the calls that the scene's buttons make.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One Host owns one scene at a time. The static fields are shared by every Host in the process, so
/// Resources is registered once while each instance builds and drives its own GameManager.
/// </summary>
public class Host
{
    /// <summary>
    /// These are game seconds per PlayerLoop.Frame call, so Advance(2f) runs 40 frames and
    /// Advance(1f) runs 20.
    /// </summary>
    public const float FrameTime = 0.05f;
    static readonly string Resource = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");
    /// <summary>
    /// Set by the first Register call so that a later Host doesn't add the same prefabs to
    /// Resources twice.
    /// </summary>
    static bool registered;
    /// <summary>
    /// Filled from Art.json by Register. The effects go to the Audio prefab, and the music goes to
    /// the sound manager of each scene Build makes.
    /// </summary>
    static AudioClip[] effects, music;

    public GameManager_ControlCenter Game;
    public bool Quit;
    readonly bool adVersion;
    /// <summary>
    /// Messages from PlayerLoop, Click and Call wait here until Screen prints and empties the
    /// buffer.
    /// </summary>
    readonly StringBuilder log = new StringBuilder();

    public Host(string dataPath, bool adVersion = false)
    {
        this.adVersion = adVersion;
        Directory.CreateDirectory(dataPath);
        // Set before Build, so anything the game saves or loads during the first frame lands in
        // dataPath.
        Application.persistentDataPath = dataPath;
        Application.quitting = () => Quit = true;
        PlayerLoop.Log = message => log.AppendLine(message);
        // Any scene load, whatever its index, discards the scene and builds it again from scratch.
        SceneManager.sceneLoader = index => Build();
        Register();
        Build();
        Advance(FrameTime);
    }

    // Resources: UI prefabs in the order Game_Set indexes them, placeholder atlases and skeletons.
    static void Register()
    {
        if (registered) return;
        registered = true;
        // Art.json needs Effect and Music (arrays of objects with name and length) and Atlas and
        // Spine (arrays of names). GetProperty throws if any one of them is missing.
        var art = JsonDocument.Parse(File.ReadAllText(Path.Combine(Resource, "Art.json"))).RootElement;
        AudioClip[] Clips(string kind) => art.GetProperty(kind).EnumerateArray()
            .Select(c => new AudioClip { name = c.GetProperty("name").GetString(), length = c.GetProperty("length").GetSingle() }).ToArray();
        effects = Clips("Effect");
        music = Clips("Music");

        var quest = Prefab("Quest_Button", typeof(UIButton), typeof(UISprite));
        Make("Label", quest.transform, typeof(UILabel));
        Resources.Add("UI", quest);
        Resources.Add("UI", Prefab("News", typeof(Controller_News)));
        Resources.Add("UI", Prefab("Ending_Scene", typeof(Controller_EndingScene)));
        var audio = Prefab("Audio", typeof(Controller_Audio));
        audio.GetComponent<Controller_Audio>().m_AudioList_Effect = effects;
        Resources.Add("UI", audio);
        Resources.Add("UI", Prefab("Hint_Icon", typeof(UISprite)));
        Resources.Add("UI", Prefab("Store_Item", typeof(Controller_Infinity_Item), typeof(UIButton)));
        Resources.Add("UI", Prefab("Item_Icon", typeof(UISprite)));
        // Each atlas name becomes a parentless object with an empty UIAtlas, and each Spine name
        // becomes a SkeletonDataAsset with only its name set.
        foreach (var atlas in art.GetProperty("Atlas").EnumerateArray())
            Resources.Add("Atlas", Prefab(atlas.GetString(), typeof(UIAtlas)));
        foreach (var skel in art.GetProperty("Spine").EnumerateArray())
            Resources.Add("Spine", new SkeletonDataAsset { name = skel.GetString() });
    }

    /// <summary>
    /// Only components from the game's own assembly get their reference fields filled by Fill; NGUI
    /// and engine components are left as they are.
    /// </summary>
    static GameObject Prefab(string name, params Type[] components)
    {
        var go = Make(name, null);
        foreach (var type in components)
        {
            var c = go.AddComponent(type);
            if (type.Assembly == typeof(GameManager_ControlCenter).Assembly) Fill(c, go.transform);
        }
        return go;
    }

    // The scene: the GameManager with its UI, data and sound, the UI objects, a camera.
    void Build()
    {
        // Dropping the old roots first makes a reload replace the scene rather than add a second
        // one beside it.
        PlayerLoop.Clear();
        var gm = new GameObject("GameManager");
        var root = new GameObject("UI Root");
        var camera = new GameObject("Camera");
        camera.AddComponent<Controller_CameraShake>();
        // This order (GameManager, UI Root, Camera) is the order Objects walks, and so the order
        // Screen lists things in.
        PlayerLoop.roots.AddRange(new[] { gm, root, camera });

        Game = gm.AddComponent<GameManager_ControlCenter>();
        Game.Release_Version_Game = true;
        Game.Version_Test_Game = false;
        Game.Ad_Version = adVersion;
        Game.Version = "Ver 1.0";
        Game.m_UI = gm.AddComponent<GameManager_UI>();
        Game.m_DataLoad = gm.AddComponent<GameManager_DataLoad>();
        Game.m_Sound = gm.AddComponent<GameManager_Sound>();
        // Every reference field of GameManager_UI becomes an object under UI Root, and each
        // controller among them is filled the same way beneath its own object.
        Fill(Game.m_UI, root.transform);
        Fill(Game.m_Sound, gm.transform);
        Game.m_Sound.m_AudioList_BG = music;
        // Each public field whose type is a Sheet is loaded from Data/<field name>.json, for
        // example info_Day from Data/info_Day.json. A missing file throws and aborts the build.
        foreach (var f in typeof(GameManager_DataLoad).GetFields().Where(f => f.FieldType.Name.StartsWith("Sheet")))
        {
            var sheet = Activator.CreateInstance(f.FieldType);
            var rows = f.FieldType.GetField("dataArray");
            var json = File.ReadAllText(Path.Combine(Resource, "Data", f.Name + ".json"));
            // IncludeFields is required because the row classes expose public fields rather than
            // properties; without it every row comes back with default values.
            rows.SetValue(sheet, JsonSerializer.Deserialize(json, rows.FieldType, new JsonSerializerOptions { IncludeFields = true }));
            f.SetValue(Game.m_DataLoad, sheet);
        }
        Game.TextList = Enumerable.Range(0, 24)
            .Select(i => Make("Text_" + i, Game.m_UI.Ingame_Tutorial.Option_Page.transform, typeof(UILabel)).GetComponent<UILabel>()).ToArray();

        Active(Game.m_UI.Title.gameObject, Game.m_UI.Title.gameObject, null, null).Target_Script = Game.m_UI.Title;
        var skip = Game.m_UI.Character.m_TalkBox_Skip;
        // The skip button calls Active_GameObject on a Controller_Active placed on itself. That
        // controller is set up with m_TalkBox as its object and the GameManager's Quest_Set as its
        // message, and the delegate's first argument is fixed at 0f.
        var close = new EventDelegate(Active(skip, Game.m_UI.Character.m_TalkBox, gm, "Quest_Set"), "Active_GameObject");
        close.parameters[0].value = 0f;
        skip.AddComponent<UIButton>().onClick.Add(close);

        // Each rule reads owner:parent:children. The owner is the first object of that name
        // anywhere, and the parent is searched for inside the owner first, then in the whole
        // scene. Matching children of the owner move under the parent:
        // Character:m_TalkBox:m_TalkBox_Label m_TalkBox_Skip moves those two from Character into
        // m_TalkBox.
        foreach (var rule in Layout)
        {
            var part = rule.Split(':');
            var owner = Objects(true).First(g => g.name == part[0]).transform;
            var parent = (Objects(true, owner.gameObject).FirstOrDefault(g => g.name == part[1]) ?? Objects(true).First(g => g.name == part[1])).transform;
            // The children are copied to a list first because reparenting changes childCount and
            // the indexes during the loop. A listed name also matches array elements through
            // BaseName, so Info_Sprite moves Info_Sprite0 to Info_Sprite3.
            foreach (var child in Enumerable.Range(0, owner.childCount).Select(owner.GetChild).ToList())
                if (part[2].Split(' ').Intersect(new[] { child.name, BaseName(child.name) }).Any()) child.parent = parent;
        }
        // Pairs each label with the sprite at the same index. The Length table gives both lists 8
        // entries, and the label list must never be longer than the sprite list.
        for (int i = 0; i < Game.m_UI.Book.Info_Fly_LabelList.Length; i++)
            Game.m_UI.Book.Info_Fly_LabelList[i].transform.parent = Game.m_UI.Book.Info_Fly_SpriteList[i].transform;
        for (int i = 0; i < Game.m_UI.Confirm.Info_Label.Length; i++)
            Game.m_UI.Confirm.Info_Label[i].transform.parent = Game.m_UI.Confirm.Info_Sprite[i].transform;
        // Matching by base name hides whole arrays at once; for example, EventList hides
        // EventList0 to EventList3.
        foreach (var go in Objects(true).Where(g => Hidden.Contains(g.name) || Hidden.Contains(BaseName(g.name))).ToList())
            go.SetActive(false);

        // Each TextLabel got a TypewriterEffect from the Extra table. When its typing finishes,
        // the controller's switch method runs.
        OnTyped(Game.m_UI.Openning.TextLabel, Game.m_UI.Openning, "Openning_Button_Switch");
        OnTyped(Game.m_UI.Closing.TextLabel, Game.m_UI.Closing, "Closing_Button_Switch");
        OnTyped(Game.m_UI.GameEnd.TextLabel, Game.m_UI.GameEnd, "Button_Switch");
        OnTyped(Game.m_UI.GameOpen.TextLabel, Game.m_UI.GameOpen, "Gameopen_Button_Switch");
    }

    // Where the scene keeps objects under another (owner:parent:children), and what it starts hidden.
    static readonly string[] Layout =
    {
        "UI Root:Ingame:Door Event_Zombie_Touch Character InfoFly Timer Nature_Slider Day_Label People_Label People_Need_Label Quest_Grid Result",
        "Ingame_Tutorial:Ingame:Play_Button Supervisor_Icon Fog Lightning Rain Battery_IconList Iron_Button Iron_Door Infinity_UI Bonus_Energy_Bar Ingame_Close Tutorial_All",
        "Ingame_Tutorial:Ingame_Close:Ingame_Close_Shutter Ingame_Close_Character_Sprite Ingame_Close_Character_Talk Ingame_Close_Skip_Button",
        "Ingame_Tutorial:Tutorial_All:TutorialText TutorialText_Background TutorialPanel Tutorial_Background Tutorial_Box Tutorial_Button Tutorial_Event_00",
        "Ingame_Tutorial:Option_Page:BG_Label BG_Sprite SF_Label SF_Sprite Language Option_SaveButtonList",
        "Ingame_Tutorial:Infinity_UI:Infinity_Honor Infinity_Item_Grid",
        "UI Root:Language:LanguageList",
        "UI Root:Info_News:Info_News_Grid",
        "UI Root:GameTitle:Infinity_Play_Button",
        "Openning:Decision:Decision_ButtonList Decision_UILabelList",
        "Closing:Decision:Decision_ButtonList Decision_UILabelList",
        "Openning:EventList0:Event_00_Label Event_00_Background Event_00_Image",
        "Openning:EventList1:Event_01_Image",
        "GameOpen:GameTitle:Game_Logo New_Game_Button Continue_Game_Button Ending_Book",
        "GameOpen:GameText:Character_Name TextLabel TypeWrite_Button Next_Tutorial_Button",
        "GameOpen:GameTutorial:SpriteList",
        "GameOpen:LoadDataList:TextList Load_Title",
        "GameOpen:UI Root:LoadDataList",
        "GameOpen:Ending_Collect:Ending_Pool Ending_Right_Arrow Ending_Left_Arrow",
        "Confirm:Info:Info_Sprite",
        "Confirm:Paper:Paper_Label Paper_Sprite",
        "Confirm:Infinity_Info:Infinity_InfoIcon_Parent",
        "Confirm:Infinity_Store:Infinity_Store_Grid Infinity_Honor",
        "Book:Info_Fly:Info_Fly_SpriteList",
        "Book:Info_Zombie:Description Description_02 m_Skel m_Skel_02",
        "Result:Result_Judge:Result_Judge_Text Result_Judge_Sprite",
        "Character:m_TalkBox:m_TalkBox_Label m_TalkBox_Skip",
    };

    /// <summary>
    /// These are names or base names of objects that start inactive. Objects skips the children of
    /// an inactive object, so those children drop out of Screen and Click as well.
    /// </summary>
    static readonly string[] Hidden = ("Title Book Info_News Decision Warning Result_Character Connect_Internet Connect_Internet_Continue Continue_AD " +
        "Infinity_Score Info_Bonus LoadDataList Ending_Collect GameTutorial Background_Sprite Tutorial_All Tutorial Event_Zombie_Touch Infinity_Store " +
        "Ingame_Close Supervisor_Icon Fog Lightning Rain EventList Skip_Button Tutorial_Event_00 TutorialText_Background End_Label End_Button " +
        "Next_Button Next_Openning_Button Next_Closing_Button Next_Day_Button m_TalkBox Event_01 Info_Zombie_Button Normal_Button Infinity_Button Infinity_Store_Button").Split(' ');

    /// <summary>
    /// Strips trailing digits: Info_Sprite3 becomes Info_Sprite and LanguageList12 becomes
    /// LanguageList. A name without trailing digits stays as it is.
    /// </summary>
    static string BaseName(string name) => name.TrimEnd("0123456789".ToCharArray());

    static Controller_Active Active(GameObject on, GameObject hides, GameObject target, string message)
    {
        var active = on.AddComponent<Controller_Active>();
        active.Target_GameObject = hides;
        active.Target = target;
        active.Target_Active_functionName = message;
        return active;
    }

    static void OnTyped(UILabel label, MonoBehaviour target, string method) =>
        label.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(target, method));

    /// <summary>
    /// Components added on top of a field's own type. They are keyed by field name, so every
    /// element of an array field gets them too.
    /// </summary>
    static readonly Dictionary<string, Type[]> Extra = new Dictionary<string, Type[]>
    {
        ["TutorialText"] = new[] { typeof(UILabel) },
        ["End_Label"] = new[] { typeof(UILabel) },
        ["Infinity_Score"] = new[] { typeof(UILabel) },
        ["Ingame_Close_Character_Talk"] = new[] { typeof(UILabel) },
        ["Game_Logo"] = new[] { typeof(UISprite) },
        ["Battery_IconList"] = new[] { typeof(UISprite) },
        ["Stamp"] = new[] { typeof(UISprite) },
        ["EventList"] = new[] { typeof(UISprite), typeof(UILabel) },
        ["TutorialPanel"] = new[] { typeof(UIPanel) },
        ["TextLabel"] = new[] { typeof(TypewriterEffect) },
        ["m_TalkBox_Label"] = new[] { typeof(TypewriterEffect) },
        ["Continue_AD"] = new[] { typeof(UIButton) },
        ["Connect_Internet"] = new[] { typeof(UIButton) },
        ["Connect_Internet_Continue"] = new[] { typeof(UIButton) },
        ["Door"] = new[] { typeof(Animation) },
        ["Character"] = new[] { typeof(Animation) },
    };

    /// <summary>
    /// Array sizes by field name; any other array field gets 3 elements.
    /// </summary>
    static readonly Dictionary<string, int> Length = new Dictionary<string, int>
    {
        ["Info_Fly_SpriteList"] = 8, ["Info_Fly_LabelList"] = 8, ["EventList"] = 4, ["Info_Sprite"] = 4, ["Info_Label"] = 4,
    };

    static readonly string[] AnimationClips = { "Character_Enter", "Character_Out", "Character_In", "Character_In_C", "Door_Open", "Door_Close", "Iron_Door_Open", "Iron_Door_Close" };

    // An object for each field of a scene component, with the components the game gets from it.
    static void Fill(Component owner, Transform parent)
    {
        foreach (var f in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            // Skips fields that are already set, Behaviour fields, and anything that is neither a
            // GameObject nor a Component, such as sheets, strings or numbers.
            if (f.GetValue(owner) != null || type == typeof(Behaviour) || (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)))
                continue;
            if (!f.FieldType.IsArray)
            {
                f.SetValue(owner, Field(f.Name, f.Name, type, parent));
                continue;
            }
            // Elements are named field plus index, so LanguageList yields LanguageList0,
            // LanguageList1 and LanguageList2.
            var array = Array.CreateInstance(type, Length.TryGetValue(f.Name, out var n) ? n : 3);
            for (int i = 0; i < array.Length; i++) array.SetValue(Field(f.Name + i, f.Name, type, parent), i);
            f.SetValue(owner, array);
        }
    }

    static object Field(string name, string field, Type type, Transform parent)
    {
        // Extra is looked up by field name, not by the element's own name, so EventList0 finds the
        // EventList entry.
        var go = Make(name, parent, Extra.TryGetValue(field, out var extra) ? extra : Type.EmptyTypes);
        // Any field whose name contains Button or Arrow, such as New_Game_Button or
        // Ending_Left_Arrow, becomes clickable.
        if (field.Contains("Button") || field.Contains("Arrow")) go.AddComponent<UIButton>();
        if (field == "SpriteList") Make("Light", go.transform);
        if (type == typeof(GameObject)) return go;
        // A Transform field gets a UIGrid so its children can be laid out with Reposition.
        if (type == typeof(Transform)) { go.AddComponent<UIGrid>(); return go.transform; }
        if (type == typeof(SkeletonAnimation)) go.AddComponent<MeshRenderer>();
        // UITweener is abstract, so a TweenAlpha is added in its place.
        var c = go.AddComponent(type == typeof(UITweener) ? typeof(TweenAlpha) : type);
        // Recurses into game controllers, so Controller_Character's own fields get objects beneath
        // the Character object.
        if (type.Assembly == typeof(GameManager_ControlCenter).Assembly) Fill(c, go.transform);
        return c;
    }

    /// <summary>
    /// Every object made here also gets TweenAlpha, TweenPosition and TweenScale after its own
    /// components, so any tween the game looks up is present.
    /// </summary>
    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        foreach (var type in components.Concat(new[] { typeof(TweenAlpha), typeof(TweenPosition), typeof(TweenScale) }))
        {
            var c = go.AddComponent(type);
            if (c is Animation anim)
                foreach (var clip in AnimationClips) anim.AddClip(new AnimationClip { name = clip, length = 1f }, clip);
        }
        return go;
    }

    /// <summary>
    /// Runs one fixed frame per FrameTime until the seconds are used up or Quit is set. The 1e-4
    /// margin keeps float drift from adding a frame, so 2 seconds gives 40 frames and 0.07 gives 2.
    /// </summary>
    public void Advance(float seconds)
    {
        for (float t = 0; t < seconds - 1e-4f && !Quit; t += FrameTime)
            PlayerLoop.Frame(FrameTime);
    }

    // A typed line: `Method args`, `Field.Method args`, `click NAME [N]`, `wait N`, `quit`.
    public string Run(string line)
    {
        // An empty or blank line shows the screen without letting any time pass.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return Screen();
        switch (words[0])
        {
            case "quit": Quit = true; return "";
            // Parsed with the invariant culture, so wait 0.5 runs 10 frames whatever the locale.
            case "wait": Advance(float.Parse(words[1], CultureInfo.InvariantCulture)); return Screen();
            // N is 1-based among active buttons with the same name, and defaults to 1.
            case "click": Click(words[1], words.Length > 2 ? int.Parse(words[2]) : 1); break;
            default: Call(words[0], words.Skip(1).ToArray()); break;
        }
        // Two game seconds (40 frames) follow every click or call, so typing and coroutines
        // progress before the screen is read.
        Advance(2f);
        return Screen();
    }

    void Click(string name, int n)
    {
        // Only active objects and enabled buttons count. Skip(n - 1) picks the nth one, and an n
        // of 0 or less gives the first.
        var button = Objects().Where(g => g.name == name).Select(g => g.GetComponent<UIButton>())
            .Where(b => b != null && b.enabled).Skip(n - 1).FirstOrDefault();
        if (button == null) { log.AppendLine("no active button " + name); return; }
        try { EventDelegate.Execute(button.onClick); }
        catch (Exception e) { PlayerLoop.LogException(e); }
    }

    void Call(string command, string[] args)
    {
        MonoBehaviour target = Game;
        var dot = command.IndexOf('.');
        // In Field.Method, the prefix names a GameManager_UI field, and the call goes to the first
        // MonoBehaviour on that field's object that has a public method of that name. An unknown
        // field leaves target null, so the command is reported as unknown.
        if (dot > 0)
        {
            var value = typeof(GameManager_UI).GetField(command.Substring(0, dot))?.GetValue(Game.m_UI);
            var go = value is Component c ? c.gameObject : value as GameObject;
            command = command.Substring(dot + 1);
            target = go?.GetComponents().OfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(command) != null);
        }
        // Picks the first method with this name that has at least as many parameters as words
        // given; missing trailing arguments take the parameter's default value.
        var method = target?.GetType().GetMethods().FirstOrDefault(m => m.Name == command && m.GetParameters().Length >= args.Length);
        if (method == null) { log.AppendLine("unknown command " + command); return; }
        try
        {
            var values = method.GetParameters().Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
            // A method returning IEnumerator is run as a coroutine on its target.
            if (method.Invoke(target, values) is IEnumerator routine) target.StartCoroutine(routine);
        }
        catch (Exception e) { PlayerLoop.LogException(e); }
    }

    /// <summary>
    /// Enums are parsed by member name; other types go through ChangeType with the invariant
    /// culture, so floats are written with a dot.
    /// </summary>
    static object Convert(string text, Type type) =>
        type.IsEnum ? Enum.Parse(type, text) : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

    // The objects of the scene in hierarchy order: the active ones, or all.
    static IEnumerable<GameObject> Objects(bool all = false, GameObject from = null)
    {
        // Walks depth-first, parent before children. An inactive object and all its children are
        // left out unless all is set.
        IEnumerable<GameObject> Walk(GameObject go) => go.activeSelf || all
            ? new[] { go }.Concat(Enumerable.Range(0, go.transform.childCount).SelectMany(i => Walk(go.transform.GetChild(i).gameObject)))
            : Enumerable.Empty<GameObject>();
        return from != null ? Walk(from) : PlayerLoop.roots.ToList().SelectMany(Walk);
    }

    // What the player sees: the active labels, sprites, sliders, skeletons and buttons, and the music.
    public string Screen()
    {
        // Pending log lines come first and are then cleared, so each one is printed once.
        var screen = new StringBuilder(log.ToString());
        log.Clear();
        var sprites = new List<string>();
        var buttons = new List<string>();
        foreach (var go in Objects())
            foreach (var c in go.GetComponents())
                switch (c)
                {
                    // Empty labels are left out, and line breaks are shown as " / " so each label
                    // stays on one line.
                    case UILabel l when l.text != "": screen.AppendLine(go.name + ": " + l.text.Replace("\n", " / ")); break;
                    case UISprite s when s.spriteName != "": sprites.Add(go.name + "=" + s.spriteName); break;
                    case UISlider s: sprites.Add(go.name + "=" + s.value.ToString("0.00", CultureInfo.InvariantCulture)); break;
                    case SkeletonAnimation k when k.skeletonDataAsset != null:
                        sprites.Add(go.name + "=" + k.skeletonDataAsset.name + "/" + k.Skeleton.Skin + "/" + k.AnimationName); break;
                    // Buttons print by object name, so two active buttons with one name both
                    // appear, and click NAME 2 picks the second.
                    case UIButton b when b.enabled: buttons.Add(go.name); break;
                }
        var bg = Game.m_Sound.m_Audio_BG_Player;
        screen.AppendLine("sprites: " + string.Join(" ", sprites));
        screen.AppendLine("buttons: " + string.Join(" ", buttons));
        screen.AppendLine("music: " + (bg.isPlaying ? bg.clip.name + " volume " + bg.volume : "-"));
        return screen.ToString();
    }
}
