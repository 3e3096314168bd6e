// The host's part, played in the game by the Unity editor and player: it builds the three scenes
// and the prefabs from the scripts of src/, with the serialized values set as the editor would and
// blank placeholder art named after what it stands for, and runs the frames as typed commands say.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host
{
    // Speed multiplier, duration in seconds, then the chance of each tier from Tier1 up.
    static readonly float[][] Levels =
    {
        new[] { 1f, 15, 1 },
        new[] { 1.1f, 15, .7f, .3f },
        new[] { 1.2f, 15, .5f, .3f, .2f },
        new[] { 1.3f, 15, .4f, .3f, .2f, .1f },
        new[] { 1.4f, 15, .3f, .3f, .2f, .2f },
        new[] { 1.5f, 15, .2f, .3f, .3f, .2f },
        new[] { 1.6f, 15, .1f, .3f, .3f, .3f },
        new[] { 1.7f, 15, .1f, .2f, .3f, .4f },
        new[] { 1.8f, 15, 0, .2f, .3f, .5f },
    };

    public static void Start()
    {
        Engine.Reset();
        Block("StartingTiles/InitialBlock", 12, 0);
        Block("TileBlocks/Floor/Floor", 4, 0);
        Block("TileBlocks/LevelChange/Level Change", 4, 0);
        for (int tier = 1; tier <= 4; tier++)
            Block("TileBlocks/Tier " + tier + "/Wall " + tier, 4, .3f + .3f * tier);
        Engine.AddScene("Title", Title);
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("Base", Base);
        Engine.LoadScene("Title");
    }

    // One typed command: wait S, press KEY, release KEY, down X Y, move X Y, up, click X Y, show.
    public static void Do(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float Number(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        KeyCode Key() => Enum.TryParse(w[1], out KeyCode key) ? key : throw new FormatException();
        switch (w.Length == 0 ? "" : w[0])
        {
            case "": break;
            case "wait": Engine.Run(Number(1)); break;
            case "press": Input.SetKey(Key(), true); break;
            case "release": Input.SetKey(Key(), false); break;
            case "down":
            case "move":
                Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(Number(1), Number(2), 0));
                Input.SetMouseButton(w[0] == "down" || Input.GetMouseButton(0));
                break;
            case "up": Input.SetMouseButton(false); break;
            case "click":
                Do("down " + w[1] + " " + w[2]);
                Engine.Run(Time.deltaTime);
                Do("up");
                break;
            case "show": Engine.Show(); break;
            default: throw new FormatException();
        }
    }

    static void Title()
    {
        Common();
        GameObject data = Obj("Persistent Data", 0, 0);
        data.AddComponent<AudioSource>();
        Add<PersistentData>(data, "MenuMusic", Clip("Menu Music"), "InGameMusic", Clip("In-Game Music"), "GameOverMusic", Clip("Game Over Music"));
        Clickable<TittleScreenController>("Title", 0, 0, 17.8f, 10);
    }

    static void MainMenu()
    {
        Common();
        Fade();
        var cops = new GameObject[3];
        for (int i = 0; i < cops.Length; i++)
        {
            GameObject cop = Obj("Cop " + (i + 1), -11, -2);
            Look(cop, cop.name);
            Add<MoveObjectRight>(cop, "speed", 6f).enabled = false;
            Add<CopScript>(cop, "ArrivalX", -3f);
            cops[i] = Engine.AddPrefab(cop);
        }
        Add<MenuManager>(Obj("Menu Manager", 0, 0), "Cops", cops);

        GameObject character = Obj("Character", 0, -2);
        Look(character, "Pick 1");
        Add<AudioSource>(character, "clip", Clip("Startled Sound")).enabled = false;
        GameObject run = Obj("Character Run", 0, 0, character.transform);
        Look(run, "Character Run");
        Add<MoveObjectRight>(run, "speed", 8f);
        run.SetActive(false);
        CharacterMenuIdleAnimation idle = Add<CharacterMenuIdleAnimation>(character, "RunAnimation", run, "Pick1", Art("Pick 1"),
            "Pick2", Art("Pick 2"), "LookLeft", Art("Look Left"), "LookRight", Art("Look Right"), "Startled", Art("Startled"));
        With(Clickable<OnePlayerButtonController>("One Player Button", -4, 2, 3, 1.2f), "characterAnimation", idle);
        With(Clickable<VsButtonController>("Versus Button", 4, 2, 3, 1.2f), "characterAnimation", idle);

        CreditsLetterController letter = With(Clickable<CreditsLetterController>("Credits Letter", 0, 0, 8, 6), "Priority", 1);
        Animator letterAnimator = letter.gameObject.AddComponent<Animator>();
        letterAnimator.enabled = false;
        letter.gameObject.SetActive(false);
        With(Clickable<CreditsIconController>("Credits Icon", 7.5f, 4, 1, 1), "letter", letter.gameObject);
        GameObject trigger = Obj("Credits Trigger", 6, -4);
        Add<BoxCollider2D>(trigger, "isTrigger", true);
        Add<CreditsTriggerController>(trigger, "letter", letterAnimator);
        With(Clickable<ClickableObject>("Credits Note", -6, -4, 1, 1), "DragableInXAxis", true);
    }

    static void Base()
    {
        Common();
        Fade();
        ScoreDisplay score = Text("Score", 0, 4.3f, null);
        DifficultyConfiguration levels = Difficulty(Obj("Difficulty Configuration", 0, 0), Levels);
        GameObject manager = Obj("Game Manager", 0, 0);
        Add<AudioSource>(manager, "clip", Clip("Game Over Sound"));
        Add<GameManager>(manager, "StartingGameSpeed", 6f, "DifficultyLevels", levels, "CurrentScore", score);
        GameObject generator = Obj("Tile Generator", 0, 0);
        Add<__RandomSelector>(generator).enabled = false;
        Add<TileGenerator>(generator, "GameDifficulty", levels);
        GameObject deploy = Obj("Deploy Tiles", 0, 0, generator.transform);
        Add<BoxCollider2D>(deploy, "size", new Vector2(.2f, 1.5f), "offset", new Vector2(.1f, -4.25f), "isTrigger", true);
        deploy.AddComponent<DeployTiles>();
        GameObject background = Obj("Background", 0, 0);
        Look(background, "Office Background");
        Add<BackgroundManager>(background, "Backgrounds", new[] { Art("Office Background"), Art("Warehouse Background"), Art("Rooftop Background") });

        GameObject runner = Obj("Runner", 0, 0);
        runner.tag = "Player";
        Look(runner, "Runner");
        Add<Rigidbody2D>(runner, "gravityScale", 3f);
        Add<BoxCollider2D>(runner, "size", new Vector2(.8f, 1.6f));
        runner.AddComponent<Animator>();
        InputControl input = Add<InputControl>(runner, "InputDuration", .2f);
        Add<CharacterControl>(runner, "RecoverSpeed", 3f, "MaxAirControl", .3f, "inputControl", input, "JumpImpulse", 10f,
            "GroundCheck", Checker("Ground Check", -.85f, runner), "TopChecker", Checker("Top Check", .85f, runner));
        GameObject disposal = Obj("Object Disposal", 0, 0);
        Add<BoxCollider2D>(disposal, "size", new Vector2(1, 20), "isTrigger", true);
        disposal.AddComponent<ObjectDisposal>();
        With(Clickable<ClickableAction>("Jump Button", 7.4f, -4.3f, 1.5f, 1.3f), "ActionName", "jump", "inputController", input);
        With(Clickable<ClickableAction>("Slide Button", 5.2f, -4.3f, 1.5f, 1.3f), "ActionName", "slide", "inputController", input);

        GameObject panel = Obj("Game Over Panel", 0, 15);
        Look(panel, "Game Over Panel");
        Clickable<ResetButtonController>("Replay Button", -2, -3.5f, 2, 1, panel.transform);
        Clickable<BackToMenuButtonController>("Back To Menu Button", 2, -3.5f, 2, 1, panel.transform);
        GameObject high = Text("High Score", 0, -1.2f, panel.transform).gameObject;
        high.AddComponent<HighScore>();
        GameObject versus = Obj("Versus Scores", 0, -1.2f, panel.transform);
        Add<VersusScores>(versus, "Player1", Text("Player 1 Score", -2, 0, versus.transform), "Player2", Text("Player 2 Score", 2, 0, versus.transform));
        Add<ResetController>(panel, "Score", score.transform, "ToRemoveOnSingle", new[] { versus }, "ToRemoveOnVersus", new[] { high });

        GameObject blocks = Obj("Block Panel", 0, 0);
        Look(blocks, "Light Off");
        Add<ButtonManagerController>(blocks, "LightOn", Art("Light On"), "LightOff", Art("Light Off"),
            "buttonPrefab", Engine.AddPrefab(BlockButton(0, null)), "backgroundWidth", 1.6f, "backgroundHeight", 3.2f);
        for (int i = 0; i < 3; i++)
            BlockButton(.2f + 1.3f * i, blocks.transform);
    }

    static void Common()
    {
        Obj("Main Camera", 0, 0).AddComponent<Camera>();
        Add<DragAndDropController>(Obj("Drag And Drop", 0, 0), "layer", (LayerMask)(-1), "ClickMoveThreshold", .3f);
    }

    static void Fade()
    {
        GameObject fade = Obj("Fade", 0, 0);
        Look(fade, "White").color = new Color(1, 1, 1, 0);
        fade.AddComponent<FadeController>();
    }

    // A block: a floor collider across its whole width, its origin at the left edge, and a wall to
    // jump in the tier blocks.
    static void Block(string path, int width, float wall)
    {
        string name = path.Substring(path.LastIndexOf('/') + 1);
        float units = width * TileBlockProperties.UNITS_PER_TILE;
        GameObject block = Obj(name, 0, 0);
        SpriteRenderer look = Look(block, name);
        Add<BoxCollider2D>(block, "size", new Vector2(units, 1.5f), "offset", new Vector2(units / 2, -4.25f));
        Add<TileBlockProperties>(block, "width", width, "height", 1, "miniature", Art(name + " Miniature"), "selectedMiniature", Art(name + " Selected"));
        block.AddComponent<TileMovement>();
        if (!path.Contains("LevelChange"))
            Add<ThemedTile>(block, "Renderer", look, "OfficeTheme", Art("Office Floor"), "WarehouseTheme", Art("Warehouse Floor"), "RooftopTheme", Art("Rooftop Floor"));
        if (wall > 0)
        {
            GameObject w = Obj("Wall", units / 2, -3.5f + wall / 2, block.transform);
            Look(w, "Wall");
            Add<BoxCollider2D>(w, "size", new Vector2(.8f, wall));
        }
        Engine.AddPrefab(block, path);
    }

    static GameObject BlockButton(float y, Transform panel)
    {
        TileButtonController button = Clickable<TileButtonController>("Block Button", .3f, y, 1.2f, 1.2f, panel);
        return button.gameObject;
    }

    static AreaChecker Checker(string name, float y, GameObject runner)
    {
        GameObject checker = Obj(name, 0, y, runner.transform);
        Add<BoxCollider2D>(checker, "size", new Vector2(.6f, .1f), "isTrigger", true);
        return checker.AddComponent<AreaChecker>();
    }

    static ScoreDisplay Text(string name, float x, float y, Transform parent)
    {
        GameObject text = Obj(name, x, y, parent);
        text.AddComponent<TextMesh>();
        return text.AddComponent<ScoreDisplay>();
    }

    // A clickable: its sprite and a trigger collider of its size.
    static T Clickable<T>(string name, float x, float y, float width, float height, Transform parent = null) where T : Component
    {
        GameObject o = Obj(name, x, y, parent);
        Look(o, name);
        Add<BoxCollider2D>(o, "size", new Vector2(width, height), "isTrigger", true);
        return o.AddComponent<T>();
    }

    // DifficultyConfiguration's settings, built as the editor would from the rows of a table like Levels.
    public static DifficultyConfiguration Difficulty(GameObject o, float[][] rows)
    {
        Type settings = typeof(DifficultyConfiguration).GetNestedType("DifficultySettings", BindingFlags.NonPublic);
        Type chance = typeof(DifficultyConfiguration).GetNestedType("TierChance", BindingFlags.NonPublic);
        Array levels = Array.CreateInstance(settings, rows.Length);
        for (int i = 0; i < rows.Length; i++)
        {
            Array chances = Array.CreateInstance(chance, rows[i].Length - 2);
            for (int t = 0; t < chances.Length; t++)
                chances.SetValue(With(Activator.CreateInstance(chance), "TierToPlay", (Tier)(t + 1), "Chance", rows[i][t + 2]), t);
            levels.SetValue(With(Activator.CreateInstance(settings), "Speed", rows[i][0], "Duration", rows[i][1], "TierChances", chances), i);
        }
        return Add<DifficultyConfiguration>(o, "GameDifficulty", levels);
    }

    static GameObject Obj(string name, float x, float y, Transform parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    static SpriteRenderer Look(GameObject o, string sprite)
    {
        SpriteRenderer look = o.AddComponent<SpriteRenderer>();
        look.sprite = Art(sprite);
        return look;
    }

    static Sprite Art(string name) => new Sprite { name = name };

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static T Add<T>(GameObject o, params object[] fields) where T : Component => With(o.AddComponent<T>(), fields);

    // Sets serialized fields by name, public or not, as the editor does: name, value, name, value...
    static T With<T>(T target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            Type type = target.GetType();
            FieldInfo field;
            while ((field = type.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) == null)
                type = type.BaseType;
            field.SetValue(target, fields[i + 1]);
        }
        return target;
    }
}
