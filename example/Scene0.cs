/*
 * Builds every object of scene 0 in code and wires the game's components to one another through
 * their public fields; line order matters only where a value is copied at once, as with the
 * camera's start position. Host runs Build when scene 0 is loaded, and again whenever a script
 * loads scene 0, so each load starts from fresh objects. Panels start inactive, and everything
 * under them, including the labels, stays out of play until a script activates the panel.
 * Templates made by Prefab are kept out of the scene and take part only once instantiated.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds scene 0 in code, as the Unity player would load it from the scene file: the scripts look
/// objects up by these names and tags. Art and sounds are blank placeholders.
/// </summary>
public static class Scene0
{
    public static void Build()
    {
        // The MainCamera tag is what lets Camera.main find this object.
        var camera = Make("Main Camera", "MainCamera");
        camera.transform.position = new Vector3(0f, 10f, -10f);
        camera.AddComponent<Camera>();
        var camAnim = camera.AddComponent<Animator>();
        // The camera is placed first, so startPosition copies (0, 10, -10); setting it later would
        // leave it at the origin.
        camera.AddComponent<CameraShake>().startPosition = camera.transform.position;

        var controller = Make("GameController", "GameController");
        var game = controller.AddComponent<GameManager>();
        game.matchTime = 60f;
        game.foodScore = 7;
        game.metalScore = 10;
        var sfx = controller.AddComponent<SFXManager>();
        sfx.audioSource = controller.AddComponent<AudioSource>();
        // Sixteen clips named "sfx 0" to "sfx 15", so any index from 0 to 15 plays a clip whose
        // name shows in the printed sound lines.
        sfx.sfx = new AudioClip[16];
        for (var i = 0; i < sfx.sfx.Length; i++)
            sfx.sfx[i] = Clip("sfx " + i);
        var collisions = controller.AddComponent<CollisionManager>();
        collisions.groundCollisionEffect = Prefab("Ground Effect");
        collisions.foodCollisionEffect = Prefab("Food Effect");
        game.sfx = sfx;

        var music = Make("Music").AddComponent<BackgrounMusicManager>();
        music.audioSource = music.gameObject.AddComponent<AudioSource>();
        music.menuMusic = Clip("menuMusic");
        music.gameMusic = Clip("gameMusic");
        music.gameoverMusic = Clip("gameoverMusic");
        music.johnCena = Prefab("Game Over Sound");
        game.bgmManager = music;

        var menu = Make("Menu Manager").AddComponent<MenuManager>();
        menu.camAnim = camAnim;
        menu.microwaveAnim = Make("Menu Microwave").AddComponent<Animator>();
        menu.sfx = sfx;
        menu.menuCanvas = Make("Menu Canvas");
        var menuCanvas = menu.menuCanvas.AddComponent<MenuCanvas>();
        menuCanvas.menuManager = menu;
        // Credits and Exit are children of Menu Canvas, so hiding Menu Canvas hides them too,
        // whatever their own state.
        menuCanvas.creditPanel = Make("Credits", parent: menu.menuCanvas, active: false);
        menuCanvas.exitPanel = Make("Exit", parent: menu.menuCanvas, active: false);

        // Menu and game share this one panel object, so either one can show or hide it.
        menu.beforeMatch = game.beforeMatch = Make("Before Match", active: false);
        game.beforeMatch.AddComponent<BeforeMatchCanvas>().gameManager = game;
        // Countdown is active itself but gets no messages until its parent Before Match is
        // activated.
        game.countdownAnim = Make("Countdown", parent: game.beforeMatch).AddComponent<Animator>();

        game.GameInterfacePanel = Make("Game Interface", active: false);
        // Time and the score labels sit under Game Interface, so the printed screen lists their
        // texts only while that panel is active.
        game.timeUI = Label("Time", game.GameInterfacePanel, "0");
        var scores = Make("Score Manager").AddComponent<ScoreManager>();
        scores.redScoreUI = Label("Red Score", game.GameInterfacePanel, "0");
        scores.blueScoreUI = Label("Blue Score", game.GameInterfacePanel, "0");
        game.scoreManager = scores;

        game.EndRoundPanel = Make("End Round", active: false);
        game.EndRoundPanel.AddComponent<EndRoundCanvas>().gameManager = game;
        game.redScoreRound = Label("Red Round Score", game.EndRoundPanel, "0");
        game.blueScoreRound = Label("Blue Round Score", game.EndRoundPanel, "0");
        game.roundStatus = Label("Round Status", game.EndRoundPanel, "0 x 0");

        game.GameoverPanel = Make("Game Over", active: false);
        game.GameoverPanel.AddComponent<GameOverCanvas>().menuManager = menu;
        // Each ribbon is inactive under an inactive panel, so the panel and that ribbon must both
        // be activated before it shows.
        game.redRibble = Make("Red Ribbon", parent: game.GameoverPanel, active: false);
        game.bluRibble = Make("Blue Ribbon", parent: game.GameoverPanel, active: false);

        // Both spawners share one 7 and one 10 template.
        var seven = Number("7");
        var ten = Number("10");
        // Red spawns from the left at (-4, 3, 0), blue from the right at (4, 3, 0).
        foreach (var (name, x) in new[] { ("RedNumbers", -4f), ("BlueNumbers", 4f) })
        {
            var numbers = Make(name).AddComponent<NumberSpawn>();
            numbers.transform.position = new Vector3(x, 3f, 0f);
            numbers.seven = seven;
            numbers.ten = ten;
        }

        // Each status label is made before its player, under Game Interface, and is handed to that
        // player's PlayerStatus.
        game.redPlayer = Player(1, game, sfx, Label("Red Status", game.GameInterfacePanel, "0"));
        game.bluePlayer = Player(2, game, sfx, Label("Blue Status", game.GameInterfacePanel, "0"));
        game.red = game.redPlayer.GetComponent<PlayerStatus>();
        game.blue = game.bluePlayer.GetComponent<PlayerStatus>();
        // Each player and each PlayerStatus is given both statuses, so either side can reach its
        // opponent's.
        foreach (var player in new[] { game.redPlayer, game.bluePlayer })
        {
            var status = player.GetComponent<PlayerStatus>();
            player.redStatus = status.redStatus = game.red;
            player.blueStatus = status.blueStatus = game.blue;
        }

        game.foodSpawn = Make("Food Spawn").AddComponent<FoodSpawn>();
        game.foodSpawn.spawnPoints = SpawnPoints(game.foodSpawn.gameObject, "Food Point", 0f);
        var food = Prefab("Food", "Food");
        // The rb field points at the template's own Rigidbody; Instantiate redirects it to the
        // clone's Rigidbody.
        food.AddComponent<FoodBehaviour>().rb = food.AddComponent<Rigidbody>();
        game.foodSpawn.foodObjects = new[] { food };

        game.metalSpawn = Make("Metal Spawn").AddComponent<MetalSpawn>();
        // Metal points sit at height 8, food points at 0.
        game.metalSpawn.spawnPoints = SpawnPoints(game.metalSpawn.gameObject, "Metal Point", 8f);
        var metal = Prefab("Metal", "Metal");
        metal.AddComponent<Rigidbody>();
        metal.AddComponent<MetalBehaviour>();
        game.metalSpawn.metalObjects = new[] { metal };

        // The Plate has only a tag, which makes it a target that the hit command can name.
        Make("Plate", "Plate");

        // Door 1 uses OpenDoor with playerNumber 1; Door 2 uses a separate class, OpenDoor_2, and
        // is given no player number.
        var door1 = Make("Door 1").AddComponent<OpenDoor>();
        door1.transform.position = new Vector3(-6f, 0f, 0f);
        door1.gameManager = game;
        door1.door = door1.gameObject;
        door1.playerNumber = 1;
        var door2 = Make("Door 2").AddComponent<OpenDoor_2>();
        door2.transform.position = new Vector3(6f, 0f, 0f);
        door2.gameManager = game;
        door2.door = door2.gameObject;

        Make("Friend").AddComponent<ContactFriend>().sfx = sfx;
    }

    static PlayerBehaviour Player(int number, GameManager game, SFXManager sfx, Text statusText)
    {
        var tag = "Player " + number;
        // Tag and name are both "Player 1" or "Player 2". The microwave child below carries the
        // same tag, but the master is made first, so a search by tag finds the master.
        var master = Make(tag, tag);
        master.transform.position = new Vector3(number == 1 ? -3f : 3f, 0f, 0f);
        var microwave = Make("Microwave_p" + number, tag, master);
        // The start marker is not a child, so it stays where the master started while the master
        // moves.
        var start = Make("Start P" + number).transform;
        start.position = master.transform.position;
        var shock = Make(number == 1 ? "Shock Red" : "Shock Blue", parent: master, active: false);
        shock.AddComponent<ShockBehaviour>();
        var rb = master.AddComponent<Rigidbody>();

        var player = master.AddComponent<PlayerBehaviour>();
        player.player1 = number == 1;
        player.playerNumber = number;
        player.gameManager = game;
        player.standardPunishForce = 20f;
        player.standardLengthTime = 2f;
        player.sfx = sfx;
        // Only the fields for this player's number are filled; the other player's fields on this
        // component stay unset.
        if (number == 1)
        {
            player.master_microwave_p1 = master;
            player.microwave_p1 = microwave;
            player.initialPos_p1 = start;
            player.rb_Red = rb;
            player.shockParticleRed = shock;
        }
        else
        {
            player.master_microwave_p2 = master;
            player.microwave_p2 = microwave;
            player.initialPos_p2 = start;
            player.rb_Blue = rb;
            player.shockParticleBlue = shock;
        }

        var status = master.AddComponent<PlayerStatus>();
        status.playerNumber = number;
        // Player 1 starts with lastHighScore 2, player 2 with 1.
        status.lastHighScore = 3 - number;
        status.sfx = sfx;
        status.currentScoreUI = statusText;
        return player;
    }

    // Two points above the spawner, tilted towards the middle: a food is launched along its point.
    static Transform[] SpawnPoints(GameObject spawner, string name, float height)
    {
        var points = new Transform[2];
        for (var i = 0; i < points.Length; i++)
        {
            points[i] = Make($"{name} {i + 1}", parent: spawner).transform;
            // For example, "Food Point 1" sits at (-2, 0, 5) and is turned -15 degrees about its
            // own z axis; point 2 mirrors it at x 2 with +15.
            points[i].position = new Vector3(i == 0 ? -2f : 2f, height, 5f);
            points[i].Rotate(0f, 0f, i == 0 ? -15f : 15f);
        }
        return points;
    }

    static GameObject Number(string number)
    {
        // The template is untagged, so Prefab also gives it a 1 s Lifetime.
        var prefab = Prefab(number);
        var pop = prefab.AddComponent<NumberBehaviour>();
        pop.rb = prefab.AddComponent<Rigidbody>();
        pop.jumpForce = 5f;
        pop.rotateSpeed = 500f;
        return prefab;
    }

    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        var gameObject = new GameObject(name) { tag = tag };
        // The parent is set before the position. Because setting a parent keeps the world
        // position, a new object at the origin parented to a master at (-3, 0, 0) would get local
        // (3, 0, 0).
        gameObject.transform.parent = parent?.transform;
        // Resetting to local zero puts every child exactly on its parent, so the microwave starts
        // at its master's position.
        gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        gameObject.SetActive(active);
        return gameObject;
    }

    // Food and Metal handle their own lifetime; every other prefab goes 1 s after it starts.
    static GameObject Prefab(string name, string tag = "Untagged")
    {
        // Host.Prefab takes the object back out of the scene, so a template is never found by tag
        // or name and never gets Awake, Start or Update.
        var prefab = Host.Prefab(name);
        prefab.tag = tag;
        if (tag == "Untagged")
            prefab.AddComponent<Lifetime>().lifetime = 1f;
        return prefab;
    }

    static Text Label(string name, GameObject panel, string text)
    {
        var label = Make(name, parent: panel).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };
}
