// The example host's scene: it does the part Unity's scene file does, building the objects that
// the scripts' public fields name, wiring them, and attaching each script once. Sprites are blank
// placeholders with a name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole object graph in its constructor and keeps registries of it for the host:
/// scripts by type name, buttons by "Type.Method" handler, pieces by object name, and the panels,
/// texts and images that Show prints. Program.Start builds it right after Engine.Reset.
/// </summary>
public class LudoScene
{
    /// <summary>
    /// Index order here (0 = Y, 1 = B, 2 = R, 3 = G) is the colour index that Path, StartSquare and
    /// CentrePlace all take.
    /// </summary>
    public static readonly string[] Colours = { "Y", "B", "R", "G" };   // clockwise from yellow
    /// <summary>
    /// Track indices 13 apart. Each colour's path begins on the square after its own, and the
    /// square 8 further on is replaced by that colour's star position. Example: blue, 14, gets
    /// startPosB at 14 and star2Pos at 22.
    /// </summary>
    static readonly int[] StartSquare = { 1, 14, 27, 40 };              // on the track, per colour
    /// <summary>
    /// End point of each colour's home column, in the same colour order; Path puts its last point
    /// here and spaces the five column points evenly toward it.
    /// </summary>
    static readonly Vector3[] CentrePlace = { new Vector3(0, 0), new Vector3(-0.5f, 0.5f), new Vector3(0, 1), new Vector3(0.5f, 0.5f) };

    /// <summary>
    /// Keyed by the script's type name, which is the part before the dot in a button handler;
    /// Program.Click and the "type" command look scripts up here.
    /// </summary>
    public readonly Dictionary<string, MonoBehaviour> scripts = new Dictionary<string, MonoBehaviour>();
    /// <summary>
    /// Keyed by handler string "Type.Method"; a later Button call with the same handler replaces
    /// the entry.
    /// </summary>
    public readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
    /// <summary>
    /// Keyed by object name; the "tap" command uses it for names that are not GlobalValue slots.
    /// </summary>
    public readonly Dictionary<string, GameObject> pieces = new Dictionary<string, GameObject>();
    /// <summary>
    /// Only objects made through Panel, TextOn and ImageOn, plus the images the constructor adds to
    /// buttons, appear in Show.
    /// </summary>
    readonly List<GameObject> panels = new List<GameObject>();
    readonly List<Text> texts = new List<Text>();
    readonly List<Image> images = new List<Image>();
    /// <summary>
    /// Per colour letter, 56 children of board named like pointY1 to pointY56, placed at Path's
    /// points; the move scripts receive these arrays.
    /// </summary>
    public readonly Dictionary<string, GameObject[]> paths = new Dictionary<string, GameObject[]>();
    /// <summary>
    /// Per colour letter B, R, G, Y, the four local-game pieces in number order.
    /// </summary>
    public readonly Dictionary<string, GameObject[]> colourPieces = new Dictionary<string, GameObject[]>();

    public GameObject WinPanel, board, VsCompDice, LocalMultiPlayerDice;
    public AudioSource bgMusic;
    /// <summary>
    /// Kept so Turn can read which side's Animator flag is set.
    /// </summary>
    AnimationManager turnIndicator;
    WinManager results;

    /// <summary>
    /// Reads results, so it works only after the constructor has run; true while any of the 2-, 3-
    /// or 4-player result panels is active.
    /// </summary>
    public bool ResultsShown => results.winPanel_2.activeSelf || results.winPanel_3.activeSelf || results.winPanel_4.activeSelf;

    /// <summary>
    /// Rebuilt on every call, so the start and star squares take GlobalValue's values at that
    /// moment.
    /// </summary>
    public static Vector3[] Track()
    {
        // 52 squares clockwise, from the foot of yellow's column, on a grid of 0.5 centred at (0, 0.5).
        List<Vector3> track = new List<Vector3>();
        // Appends n points from (x0, y0) stepping by (dx, dy); n = 1 with a zero step adds a
        // single corner square.
        void Line(float x0, float y0, float dx, float dy, int n)
        {
            for (int i = 0; i < n; i++)
                track.Add(new Vector3(x0 + dx * i, y0 + dy * i));
        }
        // Runs of 6, 6 and 1 per arm, four arms, make 52 squares; index 0 is (-0.5, -3) and index
        // 51 is (0, -3), the square beside it.
        Line(-0.5f, -3, 0, 0.5f, 6);
        Line(-1, 0, -0.5f, 0, 6);
        Line(-3.5f, 0.5f, 0, 0, 1);
        Line(-3.5f, 1, 0.5f, 0, 6);
        Line(-0.5f, 1.5f, 0, 0.5f, 6);
        Line(0, 4, 0, 0, 1);
        Line(0.5f, 4, 0, -0.5f, 6);
        Line(1, 1, 0.5f, 0, 6);
        Line(3.5f, 0.5f, 0, 0, 1);
        Line(3.5f, 0, -0.5f, 0, 6);
        Line(0.5f, -0.5f, 0, -0.5f, 6);
        Line(0, -3, 0, 0, 1);
        // Same colour order as Colours, so starts[c] and stars[c] line up with StartSquare[c].
        Vector3[] starts = { GlobalValue.startPosY, GlobalValue.startPosB, GlobalValue.startPosR, GlobalValue.startPosG };
        Vector3[] stars = { GlobalValue.star1Pos, GlobalValue.star2Pos, GlobalValue.star3Pos, GlobalValue.star4Pos };
        for (int c = 0; c < 4; c++)
        {
            // Overwrites the computed grid point with GlobalValue's; done after all 52 are added
            // so the indices refer to the finished list.
            track[StartSquare[c]] = starts[c];
            track[StartSquare[c] + 8] = stars[c];
        }
        return track.ToArray();
    }

    /// <summary>A colour's 56 points: 1-50 the track after its start, 51-55 its home column, 56 the centre.</summary>
    public static Vector3[] Path(int colour)
    {
        Vector3[] track = Track();
        Vector3[] path = new Vector3[56];
        // The colour's own start square is left out, and modulo 52 wraps past the end. Example for
        // green (start 40): path[0] = track[41], path[11] = track[0] since 52 % 52 = 0, path[49] =
        // track[38].
        for (int k = 1; k <= 50; k++)
            path[k - 1] = track[(StartSquare[colour] + k) % 52];
        // The same square as path[49], the last track point, from which the home column leaves.
        Vector3 entry = track[(StartSquare[colour] + 50) % 52];
        Vector3 centre = CentrePlace[colour];
        // Point k lies k/6 of the way from entry to centre, so the five points stop one step short
        // of the centre, which path[55] takes. Example for yellow: entry (0, -3), centre (0, 0); k
        // = 1 gives (0, -2.5), k = 5 gives (0, -0.5).
        for (int k = 1; k <= 5; k++)
            path[49 + k] = new Vector3(entry.x + (centre.x - entry.x) * k / 6f, entry.y + (centre.y - entry.y) * k / 6f);
        path[55] = centre;
        return path;
    }

    /// <summary>
    /// Every scene object is made here; a null parent leaves it at the root, and active sets its
    /// own active flag.
    /// </summary>
    GameObject Obj(string name, GameObject parent, bool active = true)
    {
        GameObject o = new GameObject(name);
        if (parent != null)
            o.transform.parent = parent.transform;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Panels default to inactive, unlike Obj; only MenuPanel is created active in the constructor.
    /// </summary>
    GameObject Panel(string name, GameObject parent, bool active = false)
    {
        GameObject o = Obj(name, parent, active);
        panels.Add(o);
        return o;
    }

    Text TextOn(string name, GameObject parent, bool active = true)
    {
        Text t = Obj(name, parent, active).AddComponent<Text>();
        texts.Add(t);
        return t;
    }

    /// <summary>
    /// The Image is registered for Show, which lists it only while its object is active in the
    /// hierarchy and it has a sprite.
    /// </summary>
    GameObject ImageOn(string name, GameObject parent, Sprite sprite = null, bool active = true)
    {
        GameObject o = Obj(name, parent, active);
        o.AddComponent<Image>().sprite = sprite;
        images.Add(o.GetComponent<Image>());
        return o;
    }

    /// <summary>
    /// A sprite carries only a name, which is what Show prints for an image.
    /// </summary>
    static Sprite Blank(string name) => new Sprite { name = name };

    /// <summary>
    /// Program.Click splits the handler at the dot to find the script in scripts and the method to
    /// invoke. With existing, an object already built becomes the button and parent is ignored; a
    /// Button component is added only if none is present.
    /// </summary>
    GameObject Button(string handler, GameObject parent, GameObject existing = null)
    {
        GameObject o = existing ?? Obj(handler, parent);
        if (o.GetComponent<Button>() == null)
            o.AddComponent<Button>();
        buttons[handler] = o;
        return o;
    }

    GameObject InputOn(string name, GameObject parent)
    {
        GameObject o = Obj(name, parent);
        o.AddComponent<InputField>();
        return o;
    }

    AudioSource Audio(string name, GameObject parent) => Obj(name, parent).AddComponent<AudioSource>();

    /// <summary>
    /// Tags the piece, places it in world space and registers it under its name; a later piece of
    /// the same name would replace the entry.
    /// </summary>
    GameObject Piece(string name, string tag, Vector3 at, GameObject parent, bool active = true)
    {
        GameObject o = Obj(name, parent, active);
        o.tag = tag;
        o.AddComponent<SpriteRenderer>();
        o.transform.position = at;
        pieces[name] = o;
        return o;
    }

    /// <summary>
    /// Records the script by type name, so attaching two of one type would leave only the second
    /// reachable from scripts.
    /// </summary>
    T Attach<T>(GameObject on) where T : MonoBehaviour, new()
    {
        T script = on.AddComponent<T>();
        scripts[typeof(T).Name] = script;
        return script;
    }

    /// <summary>
    /// Sounds, paths, panels and shared objects are built before the scripts that receive them, and
    /// every field is assigned before Program.Start runs the first frame.
    /// </summary>
    public LudoScene()
    {
        GameObject manager = Obj("GameManager", null);
        GameObject canvas = Obj("Canvas", null);
        board = Obj("board", null);

        // Sound
        bgMusic = Audio("bg_music", manager);
        // Each sound is its own object under GameManager; the same AudioSource instances go both
        // to SoundManager and to the move, dice and result scripts.
        AudioSource moving = Audio("moving_piece", manager), center = Audio("center_piece", manager),
            outPiece = Audio("out_piece", manager), diceSound = Audio("dice", manager), win = Audio("win", manager);

        // Boards and paths
        VsCompDice = Obj("VsCompDice", null, false);
        // The two dice roots and two piece roots start inactive and unparented; MenuManager
        // receives all four.
        GameObject VsCompPiece = Obj("VsCompPiece", null, false);
        LocalMultiPlayerDice = Obj("LocalMultiPlayerDice", null, false);
        GameObject LocalMultiPlayerPiece = Obj("LocalMultiPlayerPiece", null, false);
        // One child of board per path point, in path order; ToArray runs the lambda within the
        // same loop iteration, so c still holds that iteration's value.
        for (int c = 0; c < 4; c++)
            paths[Colours[c]] = Path(c).Select((p, i) => { GameObject point = Obj("point" + Colours[c] + (i + 1), board); point.transform.position = p; return point; }).ToArray();

        // Screens
        GameObject MenuPanel = Panel("MenuPanel", canvas, true);
        // Every panel but the menu starts hidden, and Click refuses buttons not active in the
        // hierarchy, so buttons under these panels answer only once their panel is shown.
        GameObject SettingPanel = Panel("SettingPanel", canvas);
        GameObject RulesPanel = Panel("RulesPanel", canvas);
        GameObject VsCompPanel = Panel("VsCompPanel", canvas);
        GameObject LocalMultiPlayer = Panel("LocalMultiPlayer", canvas);
        GameObject QuitPanel = Panel("QuitPanel", canvas);
        WinPanel = Panel("WinPanel", canvas);

        Attach<Admanager>(manager);

        MenuManager menu = Attach<MenuManager>(manager);
        menu.MenuPanel = MenuPanel;
        menu.LocalMultiPlayer = LocalMultiPlayer;
        menu.LocalMultiPlayerDice = LocalMultiPlayerDice;
        menu.LocalMultiPlayerPiece = LocalMultiPlayerPiece;
        menu.VsComp = VsCompPanel;
        menu.VsCompDice = VsCompDice;
        menu.VsCompPiece = VsCompPiece;
        menu.SettingPanel = SettingPanel;
        menu.board = board;
        // Bare objects under the panel; each handler's method name must be a public parameterless
        // method on MenuManager for Click to invoke it.
        Button("MenuManager.ClickOnVsComp", MenuPanel);
        Button("MenuManager.LocalMultiplayer", MenuPanel);
        Button("MenuManager.SettingBtn", MenuPanel);

        SettingScript setting = Attach<SettingScript>(manager);
        setting.SettingPanel = SettingPanel;
        setting.RulesPanel = RulesPanel;
        Button("SettingScript.MainSettingBtn", SettingPanel);
        Button("SettingScript.tapBtn", SettingPanel);
        Button("SettingScript.Rules", SettingPanel);
        Button("SettingScript.OKBtn", RulesPanel);

        SoundManager sound = Attach<SoundManager>(manager);
        sound.bg_music = bgMusic;
        sound.moving_piece = moving;
        sound.center_piece = center;
        sound.out_piece = outPiece;
        sound.dice = diceSound;
        sound.win = win;
        // Volume and Music are the Button components of these objects.
        sound.Volume = Button("SoundManager.sound", SettingPanel).GetComponent<Button>();
        sound.Music = Button("SoundManager.BGsound", SettingPanel).GetComponent<Button>();
        // Each gets an Image so a sprite set on the button shows up in Show.
        images.Add(sound.Volume.gameObject.AddComponent<Image>());
        images.Add(sound.Music.gameObject.AddComponent<Image>());
        sound.Volume_on = Blank("Volume_on");
        sound.Volume_off = Blank("Volume_off");
        sound.music_on = Blank("music_on");
        sound.music_off = Blank("music_off");

        Attach<ShareAndRate>(manager);
        Button("ShareAndRate.rate", MenuPanel);
        Button("ShareAndRate.OnAndroidTextSharingClick", MenuPanel);

        // Vs computer: colour choice, board, pieces
        ColorSelectScript colour = Attach<ColorSelectScript>(VsCompDice);
        // The four selection marks start hidden and share one sprite name, "selection".
        colour.selectionB = ImageOn("selectionB", VsCompPanel, Blank("selection"), false);
        colour.selectionR = ImageOn("selectionR", VsCompPanel, Blank("selection"), false);
        colour.selectionG = ImageOn("selectionG", VsCompPanel, Blank("selection"), false);
        colour.selectionY = ImageOn("selectionY", VsCompPanel, Blank("selection"), false);
        colour.VsCompPanel = VsCompPanel;
        colour.MenuPanel = MenuPanel;
        colour.BG = bgMusic;
        // Six handlers such as "ColorSelectScript.play", all on the vs-computer panel.
        foreach (string handler in new[] { "blue", "red", "green", "yellow", "play", "Back" })
            Button("ColorSelectScript." + handler, VsCompPanel);

        // Starts on the six face and becomes the DiceVsComp.DiceBtn button below, so the dice
        // script, PlayerMove and ComputerMove share one object.
        GameObject dice = ImageOn("dice", VsCompDice, Blank("dice6"));
        // piece1 and piece2 get Animators below for AnimationManager; PlayerMove and ComputerMove
        // also receive them.
        GameObject piece1 = ImageOn("piece1", VsCompDice);
        GameObject piece2 = ImageOn("piece2", VsCompDice);
        // Shared by PlayerMove and ComputerMove.
        Text CongoTxt = TextOn("CongoTxt", WinPanel), win_txt = TextOn("win_txt", WinPanel), lose_txt = TextOn("lose_txt", WinPanel);
        GameObject CongoImg = Obj("CongoImg", WinPanel, false), YouWinImg = Obj("YouWinImg", WinPanel, false),
            OopsImg = Obj("OopsImg", WinPanel, false), YouLostImg = Obj("YouLostImg", WinPanel, false);
        GameObject Rockets = Engine.Prefab("Rocket", "Untagged");
        GameObject CenterParticle = Engine.Prefab("Center_particle", "Untagged");
        // Order blue, red, green, yellow, unlike Colours; WinManager's colour sprites come from
        // this array too.
        Sprite[] pieceSprites = { Blank("blue_piece"), Blank("red_piece"), Blank("green_piece"), Blank("yellow_piece") };
        Vector3[] atHomeP = { GlobalValue.atHomeP1, GlobalValue.atHomeP2, GlobalValue.atHomeP3, GlobalValue.atHomeP4 };
        Vector3[] atHomeC = { GlobalValue.atHomeC1, GlobalValue.atHomeC2, GlobalValue.atHomeC3, GlobalValue.atHomeC4 };
        // Four pieces per call, inactive under VsCompPiece; every set of one side shares the four
        // home positions and the tags p1 to p4 or c1 to c4. Example: VsPieces("player", "y",
        // atHomeP) gives player_y1 tagged p1 at atHomeP1.
        GameObject[] VsPieces(string side, string colourName, Vector3[] homes) =>
            Enumerable.Range(0, 4).Select(i => Piece(side + "_" + colourName + (i + 1), side == "player" ? "p" + (i + 1) : "c" + (i + 1), homes[i], VsCompPiece, false)).ToArray();

        GameObject PlayerArrow = Obj("PlayerArrow", VsCompDice, false);
        // faces[0] to faces[5] are named dice1 to dice6 and are shared by both dice scripts.
        Sprite[] faces = Enumerable.Range(1, 6).Select(i => Blank("dice" + i)).ToArray();
        DiceVsComp vsDice = Attach<DiceVsComp>(VsCompDice);
        vsDice.diceImg1 = faces[0];
        vsDice.diceImg2 = faces[1];
        vsDice.diceImg3 = faces[2];
        vsDice.diceImg4 = faces[3];
        vsDice.diceImg5 = faces[4];
        vsDice.diceImg6 = faces[5];
        // Wraps the existing dice image instead of making a new object.
        vsDice.dice = Button("DiceVsComp.DiceBtn", null, dice);
        vsDice.DiceAnimation = Engine.Prefab("DiceAnimation", "dice(cloneComp)");
        vsDice.VsCompPanel = VsCompPanel;
        vsDice.PlayerArrow = PlayerArrow;
        vsDice.dice_audio = diceSound;
        // Kept in turnIndicator so Turn can read its Animators.
        turnIndicator = Attach<AnimationManager>(VsCompDice);
        turnIndicator.piece1 = piece1.AddComponent<Animator>();
        turnIndicator.piece2 = piece2.AddComponent<Animator>();

        PlayerMove player = Attach<PlayerMove>(VsCompPiece);
        player.dice = dice;
        player.piece1 = piece1;
        player.ludo_board = board;
        player.colorsPiece1 = pieceSprites;
        player.QuitPanel = QuitPanel;
        player.VsCompPanel = VsCompPanel;
        player.WinPanel = WinPanel;
        player.CongoTxt = CongoTxt;
        // Each call builds new objects, so the four player sets are 16 distinct pieces, player_y1
        // to player_b4.
        player.player_y = VsPieces("player", "y", atHomeP);
        player.player_g = VsPieces("player", "g", atHomeP);
        player.player_r = VsPieces("player", "r", atHomeP);
        player.player_b = VsPieces("player", "b", atHomeP);
        // The player follows yellow's path and the computer green's; each script receives both,
        // the same arrays.
        player.pointsP = paths["Y"];
        player.pointsC = paths["G"];
        player.Rockets = Rockets;
        player.win_txt = win_txt;
        player.lose_txt = lose_txt;
        player.CongoImg = CongoImg;
        player.YouWinImg = YouWinImg;
        player.OopsImg = OopsImg;
        player.YouLostImg = YouLostImg;
        player.Center_particle = CenterParticle;
        player.movingAudio = moving;
        player.player_center = center;
        player.player_out = outPiece;
        player.win = win;

        ComputerMove computer = Attach<ComputerMove>(VsCompPiece);
        computer.dice = dice;
        computer.piece2 = piece2;
        // The same four sprites shifted by one: yellow, blue, red, green.
        computer.colorsPiece2 = new[] { pieceSprites[3], pieceSprites[0], pieceSprites[1], pieceSprites[2] };
        computer.QuitPanel = QuitPanel;
        computer.VsCompPanel = VsCompPanel;
        computer.WinPanel = WinPanel;
        computer.CongoTxt = CongoTxt;
        computer.computer_y = VsPieces("computer", "y", atHomeC);
        computer.computer_g = VsPieces("computer", "g", atHomeC);
        computer.computer_r = VsPieces("computer", "r", atHomeC);
        computer.computer_b = VsPieces("computer", "b", atHomeC);
        computer.pointsC = paths["G"];
        computer.pointsP = paths["Y"];
        computer.lose_txt = lose_txt;
        computer.win_txt = win_txt;
        computer.CongoImg = CongoImg;
        computer.YouWinImg = YouWinImg;
        computer.OopsImg = OopsImg;
        computer.YouLostImg = YouLostImg;
        computer.Center_particle = CenterParticle;
        computer.moveingAudio = moving;
        computer.computer_center = center;
        computer.computer_out = outPiece;

        // Local multiplayer: setup panel
        Sprite[] countSelect = { Blank("P2_Select"), Blank("P3_Select"), Blank("P4_Select") };
        // Index 0, 1, 2 stands for 2, 3 and 4 players, in both arrays.
        Sprite[] countUnselect = { Blank("P2_UnSelect"), Blank("P3_UnSelect"), Blank("P4_UnSelect") };
        Player_234_selection count = Attach<Player_234_selection>(LocalMultiPlayer);
        count.MenuPanel = MenuPanel;
        count.LocalMultiplayer = LocalMultiPlayer;
        count.Panel_2P = Panel("Panel_2P", LocalMultiPlayer);
        count.Panel_3P = Panel("Panel_3P", LocalMultiPlayer);
        count.Panel_4P = Panel("Panel_4P", LocalMultiPlayer);
        // Kept as Button components; the count script swaps their sprites.
        count.P2 = Button("Player_234_selection.Player_2", LocalMultiPlayer).GetComponent<Button>();
        count.P3 = Button("Player_234_selection.Player_3", LocalMultiPlayer).GetComponent<Button>();
        count.P4 = Button("Player_234_selection.Player_4", LocalMultiPlayer).GetComponent<Button>();
        count.P2_Select = countSelect[0];
        count.P3_Select = countSelect[1];
        count.P4_Select = countSelect[2];
        count.P2_UnSelect = countUnselect[0];
        count.P3_UnSelect = countUnselect[1];
        count.P4_UnSelect = countUnselect[2];
        // Gives each count button an Image, then starts all three on their unselected sprite; i =
        // 0 pairs P2 with P2_UnSelect.
        foreach (Button b in new[] { count.P2, count.P3, count.P4 })
            images.Add(b.gameObject.AddComponent<Image>());
        for (int i = 0; i < 3; i++)
            new[] { count.P2, count.P3, count.P4 }[i].GetComponent<Image>().sprite = countUnselect[i];
        // Hidden placeholders under LocalMultiPlayer, registered under the handlers of the
        // per-count scripts attached below; scripts is looked up only at click time.
        count.PlayBtn2 = Button("MultiPlayer_2_Select.Play2", null, Obj("PlayBtn2", LocalMultiPlayer, false));
        count.PlayBtn3 = Button("MultiPlayer_3_Select.Play3", null, Obj("PlayBtn3", LocalMultiPlayer, false));
        count.PlayBtn4 = Button("MultiPlayer_4_Select.Play4", null, Obj("PlayBtn4", LocalMultiPlayer, false));
        Button("Player_234_selection.Back", LocalMultiPlayer);

        // Receives the same two panels as Player_234_selection.
        PlayersSelecteScript sameJob = Attach<PlayersSelecteScript>(LocalMultiPlayer);
        sameJob.SelectPlayerPanel = LocalMultiPlayer;
        sameJob.MenuPanel = MenuPanel;

        Sprite check = Blank("checked"), uncheck = Blank("unchecked");
        // The 2-player panel starts with BR checked and PanelBR hidden, GY unchecked and PanelGY
        // shown.
        MultiPlayer_2_Select two = Attach<MultiPlayer_2_Select>(count.Panel_2P);
        two.LocalMultiPlayer = LocalMultiPlayer;
        two.BtnBR = Button("MultiPlayer_2_Select.BR", null, ImageOn("BtnBR", count.Panel_2P, check));
        two.BtnGY = Button("MultiPlayer_2_Select.GY", null, ImageOn("BtnGY", count.Panel_2P, uncheck));
        two.PanelBR = Obj("PanelBR", count.Panel_2P, false);
        two.PanelGY = Obj("PanelGY", count.Panel_2P, true);
        two.checkedImg = check;
        two.uncheckedImg = uncheck;
        // The type command reaches these as MultiPlayer_2_Select.InputFieldB and so on.
        two.InputFieldB = InputOn("InputFieldB", count.Panel_2P);
        two.InputFieldR = InputOn("InputFieldR", count.Panel_2P);
        two.InputFieldG = InputOn("InputFieldG", count.Panel_2P);
        two.InputFieldY = InputOn("InputFieldY", count.Panel_2P);
        two.BG = bgMusic;

        MultiPlayer_3_Select three = Attach<MultiPlayer_3_Select>(count.Panel_3P);
        three.LocalMultiPlayer = LocalMultiPlayer;
        three.BlueSelected = Blank("BlueSelected");
        three.RedSelected = Blank("RedSelected");
        three.GreenSelected = Blank("GreenSelected");
        three.YellowSelected = Blank("YellowSelected");
        // The three slot images start on blue, red and green, set at local x -90, -23 and 43.
        three.SelectedR1 = ImageOn("SelectedR1", count.Panel_3P, three.BlueSelected);
        three.SelectedR2 = ImageOn("SelectedR2", count.Panel_3P, three.RedSelected);
        three.SelectedR3 = ImageOn("SelectedR3", count.Panel_3P, three.GreenSelected);
        three.SelectedR1.transform.localPosition = new Vector3(-90, 0);
        three.SelectedR2.transform.localPosition = new Vector3(-23, 0);
        three.SelectedR3.transform.localPosition = new Vector3(43, 0);
        three.InputField1 = InputOn("InputField1", count.Panel_3P);
        three.InputField2 = InputOn("InputField2", count.Panel_3P);
        three.InputField3 = InputOn("InputField3", count.Panel_3P);
        three.BG = bgMusic;
        // Twelve buttons, colour letter then slot, from MultiPlayer_3_Select.B_R1 to
        // MultiPlayer_3_Select.Y_R3.
        foreach (string c in new[] { "B", "R", "G", "Y" })
            for (int p = 1; p <= 3; p++)
                Button("MultiPlayer_3_Select." + c + "_R" + p, count.Panel_3P);

        MultiPlayer_4_Select four = Attach<MultiPlayer_4_Select>(count.Panel_4P);
        four.LocalMultiPlayer = LocalMultiPlayer;
        // Same names as the 2-player fields but distinct objects under Panel_4P, reached through
        // MultiPlayer_4_Select.
        four.InputFieldB = InputOn("InputFieldB", count.Panel_4P);
        four.InputFieldR = InputOn("InputFieldR", count.Panel_4P);
        four.InputFieldG = InputOn("InputFieldG", count.Panel_4P);
        four.InputFieldY = InputOn("InputFieldY", count.Panel_4P);
        four.BG = bgMusic;

        // Local multiplayer: board, dice, names, pieces (colour order blue, red, green, yellow)
        string[] order = { "B", "R", "G", "Y" };
        // order (B, R, G, Y) is the index order for groups, colourDice, arrows, names and movers.
        // Each group is a hidden child of LocalMultiPlayerPiece holding its pieces and
        // MultiPlayerMove.
        GameObject[] groups = order.Select(c => Obj(c == "B" ? "Blue" : c == "R" ? "Red" : c == "G" ? "Green" : "Yellow", LocalMultiPlayerPiece, false)).ToArray();
        // Each colour's dice is a hidden image on the six face, made into a button such as
        // "DiceMultiPlayer.DiceBtnB".
        GameObject[] colourDice = order.Select(c => Button("DiceMultiPlayer.DiceBtn" + c, null, ImageOn("dice" + c, LocalMultiPlayerDice, faces[5], false))).ToArray();
        // Arrow objects in the same B, R, G, Y order.
        GameObject[] arrows = { Obj("LeftB", LocalMultiPlayerDice, false), Obj("RightR", LocalMultiPlayerDice, false), Obj("RightG", LocalMultiPlayerDice, false), Obj("LeftY", LocalMultiPlayerDice, false) };
        // Hidden texts named Player1BText to Player4YText.
        Text[] names = order.Select((c, i) => TextOn("Player" + (i + 1) + c + "Text", LocalMultiPlayerDice, false)).ToArray();
        for (int c = 0; c < 4; c++)
        {
            string colourName = order[c];
            // Pieces B1 to Y4, tagged b1 to y4, active inside their hidden group. The home
            // position comes by reflection from the GlobalValue field "atHome" plus letter and
            // number, such as atHomeG3, which must exist and hold a Vector3.
            colourPieces[colourName] = Enumerable.Range(1, 4).Select(i =>
                Piece(colourName + i, colourName.ToLower() + i, (Vector3)typeof(GlobalValue).GetField("atHome" + colourName + i).GetValue(null), groups[c])).ToArray();
        }

        // All four movers share this one array, so each can reach the others once the loop has
        // filled it; color runs 1 to 4 in B, R, G, Y order.
        MultiPlayerMove[] movers = new MultiPlayerMove[4];
        for (int c = 0; c < 4; c++)
        {
            movers[c] = groups[c].AddComponent<MultiPlayerMove>();
            movers[c].color = c + 1;
            movers[c].pieces = colourPieces[order[c]];
            movers[c].points = paths[order[c]];
            movers[c].players = movers;
            movers[c].Center_particle = CenterParticle;
            movers[c].movingAudio = moving;
            movers[c].player_center = center;
            movers[c].player_out = outPiece;
        }

        // names[i] matches order[i], so Player1BText is blue's.
        PlayerManager manage = Attach<PlayerManager>(LocalMultiPlayerPiece);
        manage.Player1BText = names[0];
        manage.Player2RText = names[1];
        manage.Player3GText = names[2];
        manage.Player4YText = names[3];
        manage.ColorPiece = groups;
        manage.ColorDice = colourDice;
        manage.QuitPanel = QuitPanel;
        manage.LocalMultiPlayerPanel = LocalMultiPlayer;
        manage.leftB = arrows[0];
        manage.rightR = arrows[1];
        manage.rightG = arrows[2];
        manage.leftY = arrows[3];

        DiceMultiPlayer rolls = Attach<DiceMultiPlayer>(LocalMultiPlayerDice);
        rolls.diceImg1 = faces[0];
        rolls.diceImg2 = faces[1];
        rolls.diceImg3 = faces[2];
        rolls.diceImg4 = faces[3];
        rolls.diceImg5 = faces[4];
        rolls.diceImg6 = faces[5];
        rolls.diceB = colourDice[0];
        rolls.diceR = colourDice[1];
        rolls.diceG = colourDice[2];
        rolls.diceY = colourDice[3];
        rolls.LeftB = arrows[0];
        rolls.RightR = arrows[1];
        rolls.RightG = arrows[2];
        rolls.LeftY = arrows[3];
        // Same prefab name as the vs-computer dice but a different tag.
        rolls.DiceAnimation = Engine.Prefab("DiceAnimation", "dice(clone)");
        rolls.LocalMultiPlayerPanel = LocalMultiPlayer;
        rolls.StartGameAnim = Engine.Prefab("StartGameAnim", "StartGameAnim");
        rolls.dice_audio = diceSound;

        // Results of the local game
        GameObject winPanel_2 = Panel("winPanel_2", canvas), winPanel_3 = Panel("winPanel_3", canvas), winPanel_4 = Panel("winPanel_4", canvas);
        // The three result panels, built just above, start inactive; ResultsShown reads them
        // through results.
        results = Attach<WinManager>(LocalMultiPlayerPiece);
        results.winPanel_2 = winPanel_2;
        results.winPanel_3 = winPanel_3;
        results.winPanel_4 = winPanel_4;
        // Slot names are place then player count; pieceImg2_3 is the second image on the 3-player
        // panel.
        results.pieceImg1_2 = ImageOn("pieceImg1_2", winPanel_2);
        results.pieceImg2_2 = ImageOn("pieceImg2_2", winPanel_2);
        results.pieceImg1_3 = ImageOn("pieceImg1_3", winPanel_3);
        results.pieceImg2_3 = ImageOn("pieceImg2_3", winPanel_3);
        results.pieceImg3_3 = ImageOn("pieceImg3_3", winPanel_3);
        results.pieceImg1_4 = ImageOn("pieceImg1_4", winPanel_4);
        results.pieceImg2_4 = ImageOn("pieceImg2_4", winPanel_4);
        results.pieceImg3_4 = ImageOn("pieceImg3_4", winPanel_4);
        results.pieceImg4_4 = ImageOn("pieceImg4_4", winPanel_4);
        results.win_player_name1_2 = TextOn("win_player_name1_2", winPanel_2);
        results.lose_player_name_2 = TextOn("lose_player_name_2", winPanel_2);
        results.win_player_name1_3 = TextOn("win_player_name1_3", winPanel_3);
        results.win_player_name2_3 = TextOn("win_player_name2_3", winPanel_3);
        results.lose_player_name_3 = TextOn("lose_player_name_3", winPanel_3);
        results.win_player_name1_4 = TextOn("win_player_name1_4", winPanel_4);
        results.win_player_name2_4 = TextOn("win_player_name2_4", winPanel_4);
        results.win_player_name3_4 = TextOn("win_player_name3_4", winPanel_4);
        results.lose_player_name_4 = TextOn("lose_player_name_4", winPanel_4);
        results.Blue = pieceSprites[0];
        results.Red = pieceSprites[1];
        results.Green = pieceSprites[2];
        results.Yellow = pieceSprites[3];
        results.Rocket = Rockets;
        results.win = win;

        // Quit dialog, for both games
        Quit quit = Attach<Quit>(manager);
        // Quit sits on GameManager and gets objects from both games: the vs-computer panel and
        // arrow, plus every local-game group, dice, dice button, piece array and name text.
        quit.VsCompPanel = VsCompPanel;
        quit.QuitPanel = QuitPanel;
        quit.MenuPanel = MenuPanel;
        quit.leftB = arrows[0];
        quit.RightR = arrows[1];
        quit.RightG = arrows[2];
        quit.leftY = arrows[3];
        quit.PlayerArrow = PlayerArrow;
        quit.WinPanel = WinPanel;
        quit.winPanel_2 = winPanel_2;
        quit.winPanel_3 = winPanel_3;
        quit.winPanel_4 = winPanel_4;
        quit.Blue = groups[0];
        quit.Red = groups[1];
        quit.Green = groups[2];
        quit.Yellow = groups[3];
        quit.BlueDice = colourDice[0];
        quit.RedDice = colourDice[1];
        quit.GreenDice = colourDice[2];
        quit.YellowDice = colourDice[3];
        quit.DiceBtnB = colourDice[0].GetComponent<Button>();
        quit.DiceBtnR = colourDice[1].GetComponent<Button>();
        quit.DiceBtnG = colourDice[2].GetComponent<Button>();
        quit.DiceBtnY = colourDice[3].GetComponent<Button>();
        quit.B = colourPieces["B"];
        quit.R = colourPieces["R"];
        quit.G = colourPieces["G"];
        quit.Y = colourPieces["Y"];
        quit.BText = names[0].gameObject;
        quit.RText = names[1].gameObject;
        quit.GText = names[2].gameObject;
        quit.YText = names[3].gameObject;
        quit.bgMusic = bgMusic;
        // These handlers are under QuitPanel, so they answer only while it is shown.
        Button("Quit.Yes", QuitPanel);
        Button("Quit.No", QuitPanel);
    }

    /// <summary>The screen as text: panels, texts, images that matter, pieces, board and turn.</summary>
    public string Show()
    {
        StringBuilder s = new StringBuilder();
        // Only registered panels active in the hierarchy, joined on one line.
        s.AppendLine("panels: " + string.Join(", ", panels.Where(p => p.activeInHierarchy).Select(p => p.name)));
        // Texts with empty content are skipped.
        foreach (Text t in texts.Where(t => t.gameObject.activeInHierarchy && t.text != ""))
            s.AppendLine("text " + t.name + ": " + t.text);
        foreach (Image i in images.Where(i => i.gameObject.activeInHierarchy && i.sprite != null))
            s.AppendLine("image " + i.name + ": " + i.sprite.name);
        // A line reads like "piece P1 (player_y1) [counter] position"; Alias and Counter consult
        // GlobalValue.
        foreach (GameObject p in pieces.Values.Where(p => p.activeInHierarchy))
            s.AppendLine("piece " + Alias(p) + " [" + Counter(p) + "] " + p.transform.position);
        // Any active object in Engine.Objects whose name ends in "(Clone)".
        foreach (GameObject o in Engine.Objects.Where(o => o.name.EndsWith("(Clone)") && o.activeInHierarchy))
            s.AppendLine("effect: " + o.name);
        // The z Euler angle, in degrees.
        s.AppendLine("board rotation: " + board.transform.localRotation.eulerAngles.z);
        s.Append("turn: " + Turn());
        return s.ToString();
    }

    /// <summary>
    /// Prefixes the first GlobalValue slot, P1 to P4 then C1 to C4, that holds this very object;
    /// otherwise the name alone.
    /// </summary>
    string Alias(GameObject piece)
    {
        foreach (string slot in new[] { "P1", "P2", "P3", "P4", "C1", "C2", "C3", "C4" })
            if (Slot(slot) == piece)
                return slot + " (" + piece.name + ")";
        return piece.name;
    }

    /// <summary>
    /// Reads a static GlobalValue field by name; the field must exist, as GetField returns null
    /// otherwise.
    /// </summary>
    static GameObject Slot(string slot) => (GameObject)typeof(GlobalValue).GetField(slot).GetValue(null);

    /// <summary>
    /// For a slotted piece, the GlobalValue field "no" plus the slot, like noP2; otherwise "no"
    /// plus the piece name, like noB1, or "-" when no such field exists.
    /// </summary>
    static object Counter(GameObject piece)
    {
        foreach (string slot in new[] { "P1", "P2", "P3", "P4", "C1", "C2", "C3", "C4" })
            if (Slot(slot) == piece)
                return Global("no" + slot);
        FieldInfo field = typeof(GlobalValue).GetField("no" + piece.name);
        return field == null ? "-" : field.GetValue(null);
    }

    static object Global(string name) => typeof(GlobalValue).GetField(name).GetValue(null);

    /// <summary>
    /// Vs-computer flags are read only while VsCompDice is active, local ones only while
    /// LocalMultiPlayerDice is; several phrases can apply at once.
    /// </summary>
    string Turn()
    {
        List<string> parts = new List<string>();
        if (VsCompDice.activeInHierarchy)
        {
            if (GlobalValue.PlayerTurn) parts.Add("you move");
            if (GlobalValue.dicePlay4Player && !GlobalValue.stop) parts.Add("you roll");
            if (GlobalValue.stop || GlobalValue.ComputerTurn) parts.Add("computer");
            // piece1's flag is checked first, so if both are set only "indicator on you" appears.
            parts.Add(turnIndicator.piece1.GetBool("piece1") ? "indicator on you" : turnIndicator.piece2.GetBool("piece2") ? "indicator on computer" : "no indicator");
        }
        if (LocalMultiPlayerDice.activeInHierarchy)
        {
            foreach (string c in new[] { "Blue", "Red", "Green", "Yellow" })
            {
                // Field names such as dicePlay4Blue and BlueTurn; each must hold a bool.
                if ((bool)Global("dicePlay4" + c)) parts.Add(c + " rolls");
                if ((bool)Global(c + "Turn")) parts.Add(c + " moves");
            }
        }
        // Read for every colour in either game; a nonzero value is printed as that colour's place,
        // like "red place 2".
        foreach (string c in new[] { "blue", "red", "green", "yellow" })
            if ((int)Global(c + "_win") != 0) parts.Add(c + " place " + Global(c + "_win"));
        // "-" when nothing applies.
        return parts.Count == 0 ? "-" : string.Join(", ", parts);
    }
}
