/*
 * Builds the menu and two levels in code, giving each component the values a scene would hold:
 * public fields directly, private ones through Set by reflection. Start must run first. It
 * registers the builders with Engine in build order, loads index 0 and plays one frame, so every
 * behaviour has had its Start before the first Show. After that, Play turns a typed line into
 * frames of held keys, and Show turns the live objects into text. Each builder clears panels and
 * Panel refills it, so Show lists only the current scene's panels.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: builds the scenes in code with the values a scene's inspector would hold,
/// and plays typed lines as frames.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These are the current scene's panels in creation order, and Show prints the active ones in
    /// that order, as in "panels MenuLevel Word".
    /// </summary>
    static readonly List<GameObject> panels = new();

    /// <summary>Registers the build order and loads the menu with its first frame.</summary>
    public static void Start()
    {
        // The order of these Adds fixes the build indices: Menu 0, Level1 1, Level2 2. LoadLevel
        // finds a scene by these names, and LoadScene takes the indices.
        Engine.scenes.Add(("Menu", Menu));
        // Level1 is GameLevel index 0 with 5 techniques, scores 3 and 1 and a next entry. Its two
        // scrolls lie on the ground at x 3 and on the platform at (12, 2).
        Engine.scenes.Add(("Level1", () => Level(0, 5, 3, 1, true, new Vector3(3, 0, 0), new Vector3(12, 2, 0))));
        // Level2 has three scrolls and no next entry, so its end panel offers only Restart and
        // Menu.
        Engine.scenes.Add(("Level2", () => Level(1, 4, 3, 2, false, new Vector3(5, 0, 0), new Vector3(11, 2, 0), new Vector3(13, 2, 0))));
        // Load builds the menu and calls Awake on its active objects. The Frame after it runs each
        // Start and one Update, so Play is already selected, with its sound played, when Show
        // first runs.
        Engine.Load(0);
        Engine.Frame();
    }

    public static void Menu()
    {
        panels.Clear();
        var gameMenu = Obj("GameMenu").AddComponent<GameMenu>();
        // Only Menu starts shown. MenuLevel and Word begin inactive, and their children with them,
        // since activeInHierarchy follows the parent.
        var menu = gameMenu.Menu = Panel("Menu", true);
        var level = gameMenu.MenuLevel = Panel("MenuLevel", false);
        var word = gameMenu.Word = Panel("Word", false);
        Obj("GameManager").AddComponent<GameManager>().LevelsWord1 = 2;
        Obj("MenuStart").AddComponent<MenuStart>();
        Set(Obj("ESC").AddComponent<ESC>(), "accion", "Esc");
        Obj("UI").AddComponent<ButtomMenu>();

        // maxIndex is the highest entry index, not the count: 2 for Play 0, Level 1 and Quit 2.
        var main = Controller(menu, 2);
        string[] entries = { "Play", "Level", "Quit" };
        for (int i = 0; i < entries.Length; i++) Entry(Obj(entries[i], menu), main, i, entries[i], 0.3f);

        var wordMenu = level.AddComponent<WordMenu>();
        // The level panel has its own controller, with maxIndex 0. World1 gets a second controller
        // below for its single entry.
        Controller(level, 0);
        wordMenu.MenuLevel = level;
        wordMenu.textLevel = Obj("Progress", level).AddComponent<Text>();
        var world = wordMenu.Word = Obj("World1", level);
        Entry(world, Controller(world, 0), 0, "Level1", 0.1f);
        Arrow(level, "Level", "Esc");

        // The two level entries, indices 0 and 1, share the action PlayLevel and differ only by
        // index.
        var levels = Controller(word, 1);
        for (int i = 0; i < 2; i++)
        {
            Entry(Obj("Level" + (i + 1), word), levels, i, "PlayLevel", 0.3f);
            // Stars1 and Stars2 get ScoreLevel Index 0 and 1, and Show prints their Animator's
            // Score parameter as stars.
            var stars = Obj("Stars" + (i + 1), word);
            stars.AddComponent<Animator>();
            stars.AddComponent<ScoreLevel>().Index = i;
        }
        Arrow(word, "Level1", "PlayLevel");
    }

    /// <summary>A level: ground with a gap, a platform above it, the scrolls, the door at x 17.</summary>
    public static void Level(int index, int jutsu, int maxScore, int minScore, bool next, params Vector3[] scrolls)
    {
        panels.Clear();
        var level = Obj("GameLevel").AddComponent<GameLevel>();
        (level.Index, level.Pergaminos, level.Jutsu, level.maxScore, level.minScore) = (index, scrolls.Length, jutsu, maxScore, minScore);
        var button = Obj("Button").AddComponent<Button>();
        button.Pergamins3 = new Vector3[scrolls.Length];
        // Scroll(0, 0) makes a scroll, and Prefab takes it out of Engine.objects. Button then
        // holds a template that no frame, tag search or collision sees, and only Instantiate
        // copies of it join the scene.
        button.Perg = Engine.Prefab(Scroll(0, 0));

        var player = Obj("Player", tag: "Player");
        var controller = player.AddComponent<PlayerController>();
        (controller.speed, controller.maxSpeed, controller.sonido) = (50, 4, new AudioClip { name = "teleport" });
        // Smoke is also a template. The components added to it afterwards are cloned into each
        // Instantiate copy, and the copy's Awake runs at once.
        var smoke = controller.smoke = Engine.Prefab(Obj("Smoke"));
        smoke.AddComponent<SoundFX>().sonido = new AudioClip { name = "smoke" };
        smoke.AddComponent<TimeControl>().timeLeft = 0.5f;
        // Drag 5 scales velocity by 1 - 5 × 0.02 = 0.9 each frame, after the body has moved.
        player.AddComponent<Rigidbody2D>().drag = 5;
        player.AddComponent<Animator>();
        player.AddComponent<BoxCollider2D>();
        // Obj sets the position before parenting, so Feet sits at world (0, -0.5). Its 0.8 × 0.2
        // box overlaps the ground centred at y -1, because 0.5 < (0.2 + 1) / 2 = 0.6. The player's
        // own 1 × 1 box does not, because 1 is not below (1 + 1) / 2.
        var feet = Obj("Feet", player, 0, -0.5f);
        feet.AddComponent<GroundelControl>();
        feet.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.2f);

        // The ground runs from x -3 to 6 and from 8 to 20, leaving a gap between 6 and 8. A player
        // at y 2 has feet at 1.5, which touch the platform at y 1.
        Box("Ground", -3, 6, -1, "Ground");
        Box("Ground", 8, 20, -1, "Ground");
        Box("Platform", 10, 14, 1, "plataform");
        foreach (var s in scrolls) Scroll(s.x, s.y);
        var door = Obj("Door", null, 17, 0);
        door.AddComponent<PuertaColider>();
        door.AddComponent<Animator>();
        door.AddComponent<BoxCollider2D>();
        Obj("Tutorial", tag: "Tutorial").AddComponent<Text>().text = "arrows run, z runs faster, space and an arrow teleport";

        var end = Panel("End", false);
        Obj("EndGame").AddComponent<EndGame>().game = end;
        // The Play action's object is named Next. When there is a next entry it has index 0, and
        // Show lists it as Next.
        string[] actions = next ? new[] { "Play", "Restart", "Menu" } : new[] { "Restart", "Menu" };
        var entries = Controller(end, actions.Length - 1);
        for (int i = 0; i < actions.Length; i++) Entry(Obj(actions[i] == "Play" ? "Next" : actions[i], end), entries, i, actions[i], 0.1f);

        var hud = Obj("HUD");
        var ui = hud.AddComponent<UICodigo>();
        (ui.Pergaminos, ui.Jutsu, ui.Score) = (Obj("Scrolls", hud).AddComponent<Text>(), Obj("Techniques", hud).AddComponent<Text>(), Obj("Rating", hud).AddComponent<Text>());
        var stars = Obj("Stars", hud);
        stars.AddComponent<Animator>();
        stars.AddComponent<Score>();
        Set(Obj("ESC").AddComponent<ESC>(), "accion", "Menu");
    }

    /// <summary>
    /// Plays one typed line: the keys it names are held for its number of frames (1 when none);
    /// "click NAME" clicks, in its first frame, the UI button whose method is NAME.
    /// </summary>
    public static string Play(string line)
    {
        // Empty words are dropped, so an empty line has no words: it plays one frame with no keys.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length > 1 && words[0] == "click")
        {
            // Engine.Frame uses the click in the first frame and then clears it. The words after
            // the name are read as keys and frame counts as usual.
            Engine.click = words[1];
            words = words[2..];
        }
        // The last all-digit word gives the frame count. "right z 20" plays 20 frames with right
        // and z held, "5 10" plays 10, and a line with no number plays 1.
        int frames = words.Where(w => w.All(char.IsDigit)).Select(int.Parse).DefaultIfEmpty(1).Last();
        var keys = words.Where(w => !w.All(char.IsDigit)).Select(w => w == "esc" ? "escape" : w).ToArray();
        // The same keys are held in every frame, so GetKeyDown is true only in the first one. A
        // second press needs a frame without the key in between. The loop stops early once
        // Engine.quit is set.
        for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame(keys);
        return Show();
    }

    /// <summary>What a player would see: scene, panels, selected entries, open things, texts, stars, player.</summary>
    public static string Show()
    {
        var live = Engine.objects.Where(o => o.activeInHierarchy).ToList();
        var anims = live.Select(o => o.GetComponent<Animator>()).Where(a => a).ToList();
        // Selected lists every Animator whose selectid is true across all controllers, so World1
        // and Level2 can both appear.
        var s = $"scene {Engine.scenes[Engine.active].name} | panels {string.Join(" ", panels.Where(p => p.activeInHierarchy).Select(p => p.name))}"
            + $" | selected {string.Join(" ", anims.Where(a => a.GetBool("selectid")).Select(a => a.name))}"
            + $" | open {string.Join(" ", anims.Where(a => a.GetBool("Open")).Select(a => a.name))}";
        foreach (var t in live.Select(o => o.GetComponent<Text>()).Where(t => t)) s += $"\n  {t.name}: {t.text}";
        foreach (var a in anims.Where(a => a.parameters.ContainsKey("Score"))) s += $"\n  {a.name}: {a.parameters["Score"]} stars";
        var player = GameObject.FindWithTag("Player");
        if (player) s += $"\n  player at {player.transform.position} facing {(player.transform.localScale.x < 0 ? "left" : "right")}";
        return s;
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        // The parent setter keeps the world position, so x and y stay world coordinates even for
        // children.
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        if (parent) o.transform.parent = parent.transform;
        return o;
    }

    /// <summary>Sets a [SerializeField] private field, as Unity's serializer does.</summary>
    static void Set(object component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);

    static GameObject Panel(string name, bool shown)
    {
        var p = Obj(name);
        // Load wakes only active objects, so a panel built hidden and its children get no Awake
        // during Load.
        p.SetActive(shown);
        panels.Add(p);
        return p;
    }

    static MenuButtonController Controller(GameObject o, int maxIndex)
    {
        o.AddComponent<AudioSource>();
        var c = o.AddComponent<MenuButtonController>();
        Set(c, "maxIndex", maxIndex);
        return c;
    }

    /// <summary>A keyboard entry; its select and press animations each play a sound of their own.</summary>
    static void Entry(GameObject o, MenuButtonController controller, int index, string action, float timeStop)
    {
        var animator = o.AddComponent<Animator>();
        var functions = o.AddComponent<AnimatorFunctions>();
        var button = o.AddComponent<MenuButton>();
        Set(functions, "menuButtonController", controller);
        foreach (var (field, value) in new (string, object)[] { ("menuButtonController", controller), ("animator", animator),
            ("animatorFunctions", functions), ("thisIndex", index), ("accion", action), ("TimeStop", timeStop) })
            Set(button, field, value);
        // When selectid turns true, the stub's Animator sends PlaySound with this clip to the
        // object's behaviours. The clip prints as "sound Play select" for the Play entry, which
        // MenuTests reads.
        animator.AddEvent("selectid", "PlaySound", new AudioClip { name = o.name + " select" });
        animator.AddEvent("pressid", "PlaySound", new AudioClip { name = o.name + " press" });
    }

    static void Arrow(GameObject panel, string action, string action2)
    {
        var o = Obj(panel.name + "Arrow", panel);
        o.AddComponent<Animator>();
        var arrow = o.AddComponent<flecha>();
        (arrow.Action, arrow.Action2) = (action, action2);
    }

    /// <summary>
    /// The box is centred on the midpoint and is right - left wide and 1 high. For example, Box(8,
    /// 20) is centred at 14 and is 12 wide.
    /// </summary>
    static void Box(string name, float left, float right, float y, string tag) =>
        Obj(name, null, (left + right) / 2, y, tag).AddComponent<BoxCollider2D>().size = new Vector2(right - left, 1);

    static GameObject Scroll(float x, float y)
    {
        var o = Obj("Scroll", null, x, y, "Pergamin");
        o.AddComponent<Colaiderpergamin>().sonido = new AudioClip { name = "scroll" };
        o.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        return o;
    }
}
