// The host's part: there are no scene files, so each scene is built here in code when it loads,
// with the names, tags, layers, fields and prefabs that the scripts in src/ look for.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds every scene of the game in code. Begin resets Engine, makes the out-of-scene prefabs once
/// into static fields, hooks Build to SceneManager.sceneLoaded and loads "Main Menu". Each later
/// load runs Build with the scene's name: "Style A Start" builds the kept player, cameras and UI
/// and then a floor, while "Style A Next" and "Proc Gen Showcase" lay out only a floor. The floors
/// hand the prefabs stored by Begin to their scripts, so Begin has to run before any floor is
/// loaded. Play and Press are the host's controls: Play steps fixed-length frames with a set of
/// keys held, and Press clicks a named button between frames.
/// </summary>
public static class Game
{
    /// <summary>
    /// Every frame Play steps is 1/60 s, which does not divide Engine.FixedStep of 0.02 s. For
    /// example, over the first six frames FixedUpdate runs five times: none in frame 1 (0.0167 &lt;
    /// 0.02), then once in each of frames 2 to 6, the last landing on 0.1 only within Engine's
    /// slack.
    /// </summary>
    public const float FrameTime = 1 / 60f;

    // Layer 0 holds the walls; items and other things bullets pass lie on 2; the player and the
    // enemies each have a layer of their own, so their bullets do not meet them as they leave.
    public const int ItemLayer = 2;
    public const int PlayerLayer = 8;
    public const int EnemyLayer = 9;

    /// <summary>
    /// These prefabs are made once in Begin and handed to the scripts that spawn copies.
    /// Engine.Prefab keeps them out of the scene, so Find, messages and physics never see them.
    /// </summary>
    static GameObject playerBullet;
    static GameObject enemyBullet;
    static GameObject goldCoin;
    static GameObject silverCoin;
    static GameObject debris;
    static GameObject dmgUp;
    static GameObject hpUp;
    static GameObject spdUp;
    static GameObject heal;

    /// <summary>Resets the engine, makes the prefabs, loads "Main Menu" and plays its first frame.</summary>
    public static void Begin()
    {
        // Reset also zeroes the mouse position, so the mouse is set after it. (400, 300) is the
        // centre of the 800 × 600 screen that Camera.ScreenToWorldPoint maps onto the camera's own
        // position.
        Engine.Reset();
        Input.mousePosition = new Vector3(400, 300, 0);

        PlayerBulletScript bullet = Engine.Prefab("Player Bullet").AddComponent<PlayerBulletScript>();
        bullet.LifeTime = 2;
        bullet.Distance = 0.5f;
        // The mask is 1 | 512 = 513: walls on layer 0 and enemies on 9. The player's layer 8 is
        // left out.
        bullet.whatIsSolid = 1 << 0 | 1 << EnemyLayer;
        playerBullet = bullet.gameObject;

        EnemyBulletScript shot = Engine.Prefab("Enemy Bullet").AddComponent<EnemyBulletScript>();
        shot.BulletSpeed = 6;
        shot.Distance = 0.3f;
        // The mask is 1 | 256 = 257: walls and the player, so enemy shots pass other enemies.
        shot.whatIsSolid = 1 << 0 | 1 << PlayerLayer;
        shot.damage = 1;
        shot.LifeTime = 3;
        enemyBullet = shot.gameObject;

        // Coins are worth 10 and 5, and their mask 1 << 8 = 256 lets them meet only the player.
        goldCoin = Coin("Gold Coin", 10);
        silverCoin = Coin("Silver Coin", 5);

        DebriScript piece = Engine.Prefab("Debris").AddComponent<DebriScript>();
        piece.gameObject.layer = ItemLayer;
        piece.force = 5;
        // The script's rb2D and col2D fields point at components on the prefab itself. Instantiate
        // re-points such references at the copy's own components.
        piece.rb2D = piece.gameObject.AddComponent<Rigidbody2D>();
        piece.col2D = piece.gameObject.AddComponent<CircleCollider2D>();
        debris = piece.gameObject;

        // These are the shop's four stock prefabs. HEAL is made with shopItem true, while the
        // floor's free heal passes false.
        dmgUp = Item(Engine.Prefab("DMGUP"), Upgrade.UpgradeType.Damage);
        hpUp = Item(Engine.Prefab("HPUP"), Upgrade.UpgradeType.Health);
        spdUp = Item(Engine.Prefab("SPDUP"), Upgrade.UpgradeType.Speed);
        heal = Heal(Engine.Prefab("HEAL"), true);

        // Build is hooked before the load, so the "Main Menu" load is itself built by it.
        SceneManager.sceneLoaded += Build;
        SceneManager.LoadScene("Main Menu", LoadSceneMode.Single);
        // One frame is played so the menu's new scripts get Awake, OnEnable and Start before the
        // host's first line.
        Play(1);
    }

    /// <summary>Plays frames with these keys held.</summary>
    public static void Play(int frames, params KeyCode[] keys)
    {
        // This replaces the held set for all these frames, so calling it with no keys releases
        // every key. Input.Advance copies the set each frame: a key held in two calls in a row
        // stays down, and GetKeyDown fires only on the first frame it appears.
        Input.held = new HashSet<KeyCode>(keys);
        for (int i = 0; i < frames; i++)
        {
            Engine.Step(FrameTime);
        }
    }

    /// <summary>A press of the button on the object of that name, between frames.</summary>
    public static bool Press(string name)
    {
        // Find sees only live objects, so a missing object, a prefab or an object without a Button
        // all give false and no click.
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        button?.onClick.Invoke();
        return button != null;
    }

    /// <summary>
    /// Runs on each scene load and matches the scene by name. A name matching none of the four
    /// builds nothing.
    /// </summary>
    static void Build(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "Main Menu")
        {
            GameObject play = Make("Play", 0, 0);
            // The menu button's self field points at the Button made on the same object.
            play.AddComponent<MenuButtonScript>().self = play.AddComponent<Button>();
        }
        if (scene.name == "Style A Start")
        {
            BuildKept();
            BuildFloor("Style A");
        }
        if (scene.name == "Style A Next")
        {
            BuildFloor("Style A");
        }
        if (scene.name == "Proc Gen Showcase")
        {
            BuildFloor("Style B");
        }
    }

    /// <summary>What goes on from floor to floor.</summary>
    static void BuildKept()
    {
        GameObject player = Make("Player Mask", 0, 0, "Player", PlayerLayer);
        PlayerScript playerScript = player.AddComponent<PlayerScript>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CircleCollider2D>();
        playerScript.MaxPlayerHealth = 10;
        playerScript.PlayerMoveSpeed = 5;
        // Each prompt is a kept object at (0, 1) whose Renderer starts disabled. Program.Screen
        // prints a prompt only while that renderer is enabled.
        playerScript.eText = Prompt("E Text", "Press E to pick up");
        playerScript.eText2 = Prompt("E Text 2", "Press E to talk");
        playerScript.gameEndText = Prompt("Game End Text", "GAME OVER - press E");

        // The stand-in has no parents, so the player's sprite scripts sit on the player itself.
        player.AddComponent<PlayerSpriteScript>();
        // Shots start at the player's own transform. At FrameTime, 0.15 s spans 9 frames.
        WeaponScript weapon = player.AddComponent<WeaponScript>();
        weapon.PlayerBullet = playerBullet;
        weapon.shotStart = player.transform;
        weapon.startTimeBtwShots = 0.15f;

        Keep(Make("Reticle", 0, 0)).AddComponent<ReticleScript>();

        GameObject mainCamera = Keep(Make("Main Camera", 0, 0, "MainCamera"));
        mainCamera.transform.position.z = -10;
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraScript>();
        mainCamera.AddComponent<CameraShakeScript>();

        GameObject miniMap = Keep(Make("MiniMapCam", 0, 0));
        miniMap.AddComponent<Camera>();
        miniMap.AddComponent<MiniMapCamScript>();

        UIScript ui = Keep(Make("UI Canvas", 0, 0)).AddComponent<UIScript>();
        ui.coinTextDisplay = Keep(Make("Coin Text", 0, 0)).AddComponent<Text>();
        ui.floorNumberDisplay = Keep(Make("Floor Text", 0, 0)).AddComponent<Text>();
        ui.healthBarText = Keep(Make("HP Text", 0, 0)).AddComponent<Text>();
        // Slot returns the kept object that carries the Image and passes its Text out into the
        // matching SLOTnTEXT field.
        ui.SLOT1UI = Slot("Slot 1", out ui.SLOT1TEXT);
        ui.SLOT2UI = Slot("Slot 2", out ui.SLOT2TEXT);
        ui.SLOT3UI = Slot("Slot 3", out ui.SLOT3TEXT);
        // Objects named Discard1 to Discard3 fill the fields DISCARD0 to DISCARD2, in that order.
        ui.DISCARD0 = Keep(Make("Discard1", 0, 0)).AddComponent<Button>();
        ui.DISCARD1 = Keep(Make("Discard2", 0, 0)).AddComponent<Button>();
        ui.DISCARD2 = Keep(Make("Discard3", 0, 0)).AddComponent<Button>();

        foreach (string bar in new[] { "HPPAR", "HP Bar" })
        {
            GameObject hp = Make(bar, 0, 0);
            hp.AddComponent<SpriteRenderer>();
            hp.AddComponent<HPBARScript>();
        }
        Keep(Make("Fade Transition", 0, 0)).AddComponent<Animator>();
        Keep(Make("EventSystem", 0, 0));

        // The cube sits at (0, 9) with its Renderer hidden.
        GameObject cube = Keep(Make("Cube", 0, 9));
        cube.AddComponent<Renderer>().enabled = false;
        cube.AddComponent<BuildWallScript>();
    }

    /// <summary>One floor, laid out around the player's start at (0, 0).</summary>
    static void BuildFloor(string genStyle)
    {
        // A new GameManager comes with each floor. It is given "Style A" for both Style A scenes
        // and "Style B" for the showcase.
        Make("GameManager", 0, 0).AddComponent<GameManager>().genStyle = genStyle;

        // The enemy is on layer 9, so player bullets (mask 513) hit it and enemy bullets (mask
        // 257) pass through it.
        GameObject enemy = Make("Enemy", 5, 0, "Enemy", EnemyLayer);
        EnemyScript enemyScript = enemy.AddComponent<EnemyScript>();
        enemyScript.currentAI = "basic";
        enemyScript.movementSpeed = 1;
        enemyScript.EnemyBullet = enemyBullet;
        enemyScript.GoldCoin = goldCoin;
        enemyScript.SilverCoin = silverCoin;
        enemyScript.EnemyRigidbody = enemy.AddComponent<Rigidbody2D>();
        enemyScript.HPTEXT = enemy.AddComponent<TextMesh>();
        enemy.AddComponent<CircleCollider2D>();
        enemy.AddComponent<BasicEnemySpriteScript>();

        // The wall takes Make's default layer 0, which both bullet masks include.
        Make("Wall", 0, 6, "Wall").AddComponent<CircleCollider2D>();

        GameObject breakable = Make("Breakable Wall", -5, 0, "Breakable Wall");
        BreakableWallScript wall = breakable.AddComponent<BreakableWallScript>();
        wall.HP = 3;
        wall.debris = debris;
        wall.spriteRenderer = breakable.AddComponent<SpriteRenderer>();
        breakable.AddComponent<CircleCollider2D>();

        ShopSpawnerScript spawner = Make("Shop Spawner", -3, 4).AddComponent<ShopSpawnerScript>();
        spawner.DMGUP = dmgUp;
        spawner.HPUP = hpUp;
        spawner.SPDUP = spdUp;
        spawner.HEAL = heal;

        // These free items are scene objects rather than prefabs; Item and Heal work on either
        // kind and return the same object.
        Item(Make("Free Upgrade", -3, -3), Upgrade.UpgradeType.DamageFree);
        Heal(Make("Free Heal", 3, -3), false);

        ShopKeeperScript keeper = Make("Shopkeeper", 3, 3).AddComponent<ShopKeeperScript>();
        keeper.speechBubble = Make("Speech Bubble", 3, 4);
        keeper.speechBubble.AddComponent<SpriteRenderer>();
        // The sprites carry only names, which Program.Draws prints for whichever bubble is shown.
        keeper.bubble1 = new Sprite { name = "Bubble 1" };
        keeper.bubble2 = new Sprite { name = "Bubble 2" };
        keeper.bubble3 = new Sprite { name = "Bubble 3" };
        keeper.bubble4 = new Sprite { name = "Bubble 4" };

        GameObject info = Make("Info Text", 0, -3);
        info.transform.rotation = Quaternion.Euler(0, 0, 10);
        info.AddComponent<InfoTextScript>().infoRend = info.AddComponent<TextMesh>();
        info.GetComponent<TextMesh>().text = "Press E on the exit to go down";
        info.AddComponent<FixRotation>();

        // The exit is on layer 2, so neither bullet mask meets it.
        GameObject exit = Make("Exit", 0, -6, "Untagged", ItemLayer);
        exit.AddComponent<NextLevelScript>();
        exit.AddComponent<CircleCollider2D>();
    }

    /// <summary>
    /// The GameObject constructor already puts the new object in the scene. Make sets it at z 0
    /// with tag "Untagged" and layer 0 unless told otherwise.
    /// </summary>
    static GameObject Make(string name, float x, float y, string tag = "Untagged", int layer = 0)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, 0);
        made.tag = tag;
        made.layer = layer;
        return made;
    }

    /// <summary>Kept across single-mode loads by src/'s DontDestroyOnLoad script.</summary>
    static GameObject Keep(GameObject kept)
    {
        kept.AddComponent<DontDestroyOnLoad>();
        return kept;
    }

    static TextMesh Prompt(string name, string text)
    {
        GameObject prompt = Keep(Make(name, 0, 1));
        prompt.AddComponent<Renderer>().enabled = false;
        TextMesh mesh = prompt.AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }

    static GameObject Slot(string name, out Text text)
    {
        GameObject slot = Keep(Make(name, 0, 0));
        slot.AddComponent<Image>();
        text = slot.AddComponent<Text>();
        return slot;
    }

    static GameObject Coin(string name, float value)
    {
        CoinScript coin = Engine.Prefab(name).AddComponent<CoinScript>();
        coin.CoinValue = value;
        coin.whatIsSolid = 1 << PlayerLayer;
        return coin.gameObject;
    }

    /// <summary>
    /// The item is moved to layer 2 and gets its upgrade type, a TextMesh as its info text and a
    /// collider.
    /// </summary>
    static GameObject Item(GameObject item, Upgrade.UpgradeType type)
    {
        item.layer = ItemLayer;
        UpgradeItemScript upgrade = item.AddComponent<UpgradeItemScript>();
        upgrade.upgradeType = type;
        upgrade.itemInfo = item.AddComponent<TextMesh>();
        item.AddComponent<CircleCollider2D>();
        return item;
    }

    static GameObject Heal(GameObject item, bool shopItem)
    {
        item.layer = ItemLayer;
        HpPickupScript pickup = item.AddComponent<HpPickupScript>();
        pickup.shopItem = shopItem;
        pickup.itemInfo = item.AddComponent<TextMesh>();
        item.AddComponent<CircleCollider2D>();
        return item;
    }
}
