// The host's part: builds, in plain C#, the world that the game's scene would hold, with every
// script on its object and every inspector field that a script reads set. Sprites are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class World
{
    /// <summary>
    /// The game manager, whose screen fields Show reads for the list of screens.
    /// </summary>
    public GameManager gameManager;
    /// <summary>
    /// Root of the playing world, inactive on the menus.
    /// </summary>
    public GameObject mainScene;
    // Pointer-enter and pointer-exit actions of the UI elements that have them, by name.
    public readonly Dictionary<string, (Action enter, Action exit)> hovers = new Dictionary<string, (Action, Action)>();

    /// <summary>
    /// Templates under the inactive Prefabs root, read by later builders: moveSpot by Wolf and
    /// floatingText by Foe, so BuildAll makes them first.
    /// </summary>
    GameObject prefabs, floatingText, moveSpot, deflect, playerShot, enemyShot;
    /// <summary>
    /// Set by BuildPlayer and read afterwards by BuildAll for the game manager, the options screens
    /// and the in-game toggles, and by Show.
    /// </summary>
    Camera minimapCamera;
    Canvas minimapCanvas;
    /// <summary>
    /// Set by BuildPlayer. BuildPlaces parents the quest progress texts to it, so the player must
    /// be built first.
    /// </summary>
    Transform inventoryRoot;

    // A fresh scene holding the game's world, on the main menu.
    public static World Build()
    {
        // A new scene first, so that every object made below belongs to it.
        Engine.NewScene();
        var world = new World();
        world.BuildAll();
        return world;
    }

    /// <summary>
    /// The tag is set before parenting and activation comes last. x and y are local to the parent,
    /// with z 0.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string tag = null, bool active = true)
    {
        var g = new GameObject(name);
        if (tag != null) g.tag = tag;
        g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, y);
        g.SetActive(active);
        return g;
    }

    static T Add<T>(GameObject g, Action<T> set = null) where T : Component, new()
    {
        var c = g.AddComponent<T>();
        // set runs right after the component is added and before Add returns, so a caller's lambda
        // may read the caller's loop variables with their current values.
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// A blank sprite carrying only its name, which is what Show prints for it.
    /// </summary>
    static Sprite Art(string name) => new Sprite(name);
    static Text Label(string name, Transform parent, string text = "") => Add<Text>(Make(name, parent), t => t.text = text);
    static Image Picture(string name, Transform parent, Sprite sprite = null) => Add<Image>(Make(name, parent), i => i.sprite = sprite);
    static Canvas Screen(GameObject g, bool enabled = true) => Add<Canvas>(g, c => c.enabled = enabled);
    static SpriteRenderer Look(GameObject g, string sprite) => Add<SpriteRenderer>(g, s => s.sprite = Art(sprite));
    /// <summary>
    /// A trigger circle of the given radius, used by the player, enemies, shots and places alike.
    /// </summary>
    static Collider2D Ring(GameObject g, float radius) => Add<Collider2D>(g, c => { c.isTrigger = true; c.radius = radius; });

    /// <summary>
    /// A button object with an Image, the listener, and a child text named name plus "Text" holding
    /// the label.
    /// </summary>
    static Button Press(string name, Transform parent, string label, UnityAction onClick)
    {
        var g = Make(name, parent);
        Add<Image>(g);
        var button = Add<Button>(g);
        button.onClick.AddListener(onClick);
        Label(name + "Text", g.transform, label);
        return button;
    }

    // An on-off button's image, whose colour tells its state.
    static Image Switch(Button button)
    {
        // The Image that Press added.
        var image = button.GetComponent<Image>();
        image.sprite = Art("Switch");
        return image;
    }

    /// <summary>
    /// An input field with a KeybindButton and a child label showing the default key, such as "( I
    /// )".
    /// </summary>
    static InputField KeyField(string name, Transform parent, string bind)
    {
        var field = Add<InputField>(Make(name, parent));
        Add<KeybindButton>(field.gameObject);
        Label(name + "Label", field.transform, "( " + bind + " )");
        return field;
    }

    /// <summary>
    /// Sprites are named after the item, so Bow gets "Bow" and "Bow Shot". Every item gets an
    /// angleCorrection of 45.
    /// </summary>
    static ItemStats Item(string name, string type, int minDamage = 0, int maxDamage = 0, float lifetime = 0, float speed = 0, int defence = 0, int health = 0)
        => new ItemStats { name = name, type = type, minDamage = minDamage, maxDamage = maxDamage, lifetime = lifetime, speed = speed,
            defence = defence, health = health, itemSprite = Art(name), projectileSprite = Art(name + " Shot"), angleCorrection = 45 };

    void BuildAll()
    {
        // Built before everything that points at it.
        var gm = gameManager = Add<GameManager>(Make("GameManager", null, 0, 0, "GameManager"));

        // Prefabs: kept under an inactive root, so that they never run themselves.
        prefabs = Make("Prefabs", null, 0, 0, null, false);
        floatingText = Make("FloatingText", prefabs.transform);
        Add<TextMesh>(floatingText);
        // Damage numbers from this template have a destroyTime of 1 s.
        Add<FloatingText>(floatingText, f => f.destroyTime = 1f);
        deflect = Make("Deflect", prefabs.transform, 0, 0, "Deflect");
        Add<Deflect>(deflect);
        Ring(deflect, 0.8f);
        Look(deflect, "Deflect");
        // One shot template per ability, in the order stun, paralyze, bleeding. The shrine's icons
        // and choice buttons use the same order.
        var abilityShots = new AbilityShot[3];
        string[] abilities = { "stun", "paralyze", "bleeding" };
        for (int i = 0; i < 3; i++)
        {
            var shot = Make(abilities[i] + "Shot", prefabs.transform);
            // Capturing the loop variable i is fine here because Add runs the lambda at once,
            // while i still holds this iteration's value.
            abilityShots[i] = Add<AbilityShot>(shot, a => a.abilityType = abilities[i]);
            Ring(shot, 0.3f);
            Look(shot, abilities[i] + " shot");
        }
        playerShot = Make("PlayerShot", prefabs.transform);
        Add<Projectile>(playerShot);
        Ring(playerShot, 0.3f);
        // Unlike the Weapon shot on the player, the pooled shot templates carry a Rigidbody2D.
        Add<Rigidbody2D>(playerShot);
        Look(Make("PlayerShotSprite", playerShot.transform), "Sword Shot");
        enemyShot = Make("EnemyShot", prefabs.transform);
        Add<EnemyProjectile>(enemyShot);
        Ring(enemyShot, 0.3f);
        Add<Rigidbody2D>(enemyShot);
        Look(Make("EnemyShotSprite", enemyShot.transform), "Enemy Shot");
        moveSpot = Make("MoveSpot", prefabs.transform);
        // Built after moveSpot because the wolf's patrol reads it. This inactive wolf is what the
        // den spawns.
        var wolfPrefab = Wolf(prefabs.transform, 0, 0);
        var reward = Add<Interactable>(Make("RewardWeapon", prefabs.transform), r =>
            r.itemStats = Item("Hydra Bane", "weapon", minDamage: 10, maxDamage: 20, lifetime: 2f, speed: 15f));

        // The menus.
        gm.mainMenu = Make("MainMenu");
        Label("Title", gm.mainMenu.transform, "Dogeemon");
        Press("StartButton", gm.mainMenu.transform, "Start", gm.LoadStartScene);
        Press("OptionsButton", gm.mainMenu.transform, "Options", gm.MainToOptions);
        Press("QuitButton", gm.mainMenu.transform, "Quit", gm.Quit);
        gm.startMenu = Make("StartMenu", null, 0, 0, null, false);
        Press("FirstGameButton", gm.startMenu.transform, "First game (tutorial)", gm.LoadGameFirstTime);
        Press("PlayButton", gm.startMenu.transform, "Play", gm.LoadGame);
        gm.optionsMenu = Make("OptionsMenu", null, 0, 0, null, false);
        var options = Add<OptionsManager>(gm.optionsMenu);
        // Each options switch is a button whose Image the OptionsManager gets, so its colour can
        // show the state.
        options.minimapImage = Switch(Press("MinimapButton", gm.optionsMenu.transform, "Minimap", options.MinimapButton));
        options.dmgnumImage = Switch(Press("DamageNumbersButton", gm.optionsMenu.transform, "Damage numbers", options.DamageNumbersButton));
        Press("BackButton", gm.optionsMenu.transform, "Back", gm.OptionsToMain);
        gm.deathScreen = Make("DeathScreen", null, 0, 0, null, false);
        Label("DeathText", gm.deathScreen.transform, "You died");
        Press("MenuButton", gm.deathScreen.transform, "Main menu", gm.DeathToMenu);
        gm.tutorial = Make("Tutorial", null, 0, 0, null, false);
        gm.firstTutorial = Make("FirstTutorial", gm.tutorial.transform);
        // Both tutorial pages are active under the tutorial root, and which one shows depends on
        // its Canvas: the first starts enabled, the second disabled.
        Screen(gm.firstTutorial);
        Label("FirstTutorialText", gm.firstTutorial.transform, "WASD to walk, the left button to shoot, E to talk and use, B for stats, I for the inventory.");
        Press("NextButton", gm.firstTutorial.transform, "Next", gm.FirstToSecond);
        gm.secondTutorial = Make("SecondTutorial", gm.tutorial.transform);
        Screen(gm.secondTutorial, false);
        Label("SecondTutorialText", gm.secondTutorial.transform, "Shift deflects shots, 1 casts the shrine's ability, - and = zoom the minimap, Ctrl with them the view.");
        Press("DoneButton", gm.secondTutorial.transform, "Done", gm.CloseTutorial);

        // The world, inactive until the game starts.
        mainScene = gm.mainScene = Make("MainSceneHolder", null, 0, 0, null, false);
        var world = mainScene.transform;
        Add<doge>(mainScene, d => d.dogeSprite = Art("Doge"));
        // BuildPlayer sets minimapCamera and minimapCanvas, which the following lines read.
        BuildPlayer(world);
        gm.minimapCamera = minimapCamera;

        // The in-game options.
        gm.optionsMenuInGame = Make("OptionsMenuInGame", null, 0, 0, null, false);
        var inGame = gm.optionsMenuInGame.transform;
        Screen(gm.optionsMenuInGame);
        // Two toggles, each a ToggleableSettings object plus a button whose Image it holds. Both
        // get the same minimap canvas.
        foreach (var (name, toggle) in new[] { ("MinimapToggle", "minimap"), ("DamageNumbersToggle", "damageNumbers") })
        {
            var settings = Add<ToggleableSettings>(Make(name + "Settings", inGame), s => s.toggle = toggle);
            settings.image = Switch(Press(name, inGame, toggle == "minimap" ? "Minimap" : "Damage numbers", settings.Toggle));
            // These switches start light green instead of white.
            settings.image.color = new Color32(230, 250, 188, 255);
            settings.minimapCanvas = minimapCanvas;
        }
        var keys = Add<KeybindManager>(gm.optionsMenuInGame);
        // Default bindings shown in the labels: I, LeftShift, Alpha1 and Alpha2.
        keys.inventory = KeyField("InventoryKey", inGame, "I");
        keys.dodge = KeyField("DodgeKey", inGame, "LeftShift");
        keys.ability1 = KeyField("Ability1Key", inGame, "Alpha1");
        keys.ability2 = KeyField("Ability2Key", inGame, "Alpha2");
        Press("ApplyButton", inGame, "Apply", keys.Apply);
        keys.errorBox = Picture("ErrorBox", inGame, Art("Error Box"));
        Label("ErrorText", keys.errorBox.transform);
        keys.errorBox.gameObject.SetActive(false);
        Press("ResumeButton", inGame, "Resume", gm.CloseOptions);
        // The camera only exists once BuildPlayer has run, so the main menu's options get it here.
        options.minimapCamera = gm.minimapCamera;

        // The ability shots and the reward come from the prefabs above. BuildPlaces also needs
        // inventoryRoot from BuildPlayer.
        BuildPlaces(world, abilityShots, reward);
        BuildEnemies(world, wolfPrefab);
        // Four walls centred 20 from the origin, each 41 long. The north wall spans x from -20.5
        // to 20.5, so the corners are closed.
        foreach (var (name, x, y, w, h) in new[] { ("WallNorth", 0f, 20f, 41f, 1f), ("WallSouth", 0f, -20f, 41f, 1f), ("WallEast", 20f, 0f, 1f, 41f), ("WallWest", -20f, 0f, 1f, 41f) })
        {
            var wall = Make(name, world, x, y, "Wall");
            Add<Collider2D>(wall, c => c.size = new Vector2(w, h));
            Look(wall, "Wall");
        }
    }

    void BuildPlayer(Transform world)
    {
        var gm = gameManager;
        // The player starts at the world's origin.
        var player = Make("Player", world, 0, 0, "Player");
        Look(player, "Player");
        Ring(player, 0.5f);
        Add<Rigidbody2D>(player);
        var animator = Add<Animator>(player);
        // ShotPoint is 0.7 above the player and the bar 0.9 above it.
        var shotPoint = Make("ShotPoint", player.transform, 0, 0.7f);
        Add<ParticleSystem>(Make("PlayerParticles", player.transform));
        var healthBar = Make("PlayerBar", player.transform, 0, 0.9f);
        var healthBarFill = Look(Make("PlayerBarFill", healthBar.transform), "Bar");
        // The shot that holds the weapon's look; the pooled shots fly.
        var weapon = Make("Weapon", player.transform);
        Add<Projectile>(weapon);
        Look(weapon, "Sword Shot");

        var camera = Make("MainCamera", world, 0, 0, "MainCamera");
        // Both cameras sit at z -10, off the scene's plane of z 0.
        camera.transform.localPosition = new Vector3(0, 0, -10);
        var mainCamera = Add<Camera>(camera, c => c.orthographicSize = 5);
        Add<CameraFollow>(camera, f => f.target = player.transform);
        var minimap = Make("MinimapCamera", world);
        minimap.transform.localPosition = new Vector3(0, 0, -10);
        // Orthographic size 10 against the main camera's 5 means the minimap shows twice the
        // height.
        minimapCamera = Add<Camera>(minimap, c => c.orthographicSize = 10);
        Add<Follow>(minimap, f => f.player = player);
        var minimapView = Make("Minimap", world);
        minimapCanvas = Screen(minimapView);
        Picture("MinimapView", minimapView.transform, Art("Minimap"));

        // The HUD's texts, sliders and icons are handed to the player's scripts at the end of this
        // method.
        var hud = Make("HUD", world);
        Screen(hud);
        var gold = Label("GoldText", hud.transform, "0");
        var hp = Label("HPText", hud.transform);
        var healthSlider = Add<Slider>(Make("HealthSlider", hud.transform));
        var fill = Picture("HealthFill", healthSlider.transform, Art("Health Fill"));
        var xpText = Label("XPText", hud.transform);
        var level = Label("LevelText", hud.transform);
        var xpSlider = Add<Slider>(Make("XPSlider", hud.transform));
        var deflectIcon = Picture("DeflectIcon", hud.transform, Art("Deflect Icon"));
        var abilityIcon = Picture("AbilityIcon", hud.transform);
        Press("HudOptionsButton", hud.transform, "Options", gm.OpenOptions);
        Press("HudTutorialButton", hud.transform, "Tutorial", gm.OpenTutorialFromGame);

        var stats = Make("StatsScreen", world);
        // The stats screen, like the inventory, shop, shrine and guide, starts with its Canvas
        // disabled.
        Screen(stats, false);
        Add<StatManager>(stats, s =>
        {
            s.damageText = Label("DamageText", stats.transform);
            s.defenceText = Label("DefenceText", stats.transform);
            s.speedText = Label("SpeedText", stats.transform);
            s.projectileLifetimeText = Label("RangeText", stats.transform);
        });

        // The inventory's images in the order the script indexes: slots 2, 4 and 6 hold the items.
        var inventory = Make("Inventory", world);
        inventoryRoot = inventory.transform;
        Screen(inventory, false);
        Add<Image>(inventory, i => i.sprite = Art("Inventory"));
        Add<Inventory>(inventory);
        // The Inventory's own Image comes first, then a frame and a slot per kind: 0 Inventory, 1
        // WeaponFrame, 2 WeaponSlot, 3 ArmourFrame, 4 ArmourSlot, 5 AccessoryFrame, 6
        // AccessorySlot.
        foreach (var slot in new[] { "Weapon", "Armour", "Accessory" })
        {
            Picture(slot + "Frame", inventory.transform, Art("Frame"));
            Picture(slot + "Slot", inventory.transform);
        }

        var box = Make("DialogueBox", world);
        Add<DialogueManager>(box, d =>
        {
            d.nameText = Label("DialogueName", box.transform);
            d.dialogueText = Label("DialogueText", box.transform);
            // Show reads this animator's IsOpen flag to tell whether the box is open.
            d.animator = Add<Animator>(box);
        });

        var pool = Make("ObjectPool", world);
        // 20 player shots and 40 enemy shots, each kind under its own parent.
        Add<ObjectPoolingManager>(pool, p =>
        {
            p.playerShotToPool = playerShot;
            p.playerShotAmountToPool = 20;
            p.playerShotParent = Make("PlayerShots", pool.transform).transform;
            p.enemyShotToPool = enemyShot;
            p.enemyShotAmountToPool = 40;
            p.enemyShotParent = Make("EnemyShots", pool.transform).transform;
        });

        // The player's scripts are added last, once every object and text they point at exists.
        Add<Player>(player, p => { p.minimapCamera = minimapCamera; p.mainCamera = mainCamera; p.statsScreen = stats; });
        Add<Movement>(player, m => { m.speed = 5; m.animator = animator; });
        Add<Shooting>(player, s =>
        {
            s.cooldown = 0.25f;
            s.sprite = Art("Sword Shot");
            s.mainProjectile = weapon;
            s.shotPoint = shotPoint.transform;
            s.deflectObject = deflect;
            s.cooldownIcon = deflectIcon;
            s.abilityIcon = abilityIcon;
            s.animator = animator;
        });
        Add<PlayerHealth>(player, h =>
        {
            h.floatingTextPrefab = floatingText;
            h.healthBarSlider = healthSlider;
            h.healthText = hp;
            h.fill = fill;
            // bar and barSprite are what Show prints as the player's bar.
            h.barSprite = healthBarFill;
            h.bar = healthBar.transform;
            h.mainCamera = mainCamera;
        });
        Add<XP>(player, x => { x.xpBarSlider = xpSlider; x.xpText = xpText; x.levelText = level; });
        Add<Gold>(player, g => g.goldText = gold);
    }

    // The NPC, the item, the blacksmith with its two shops, the shrine and the guide, each with a ring.
    void BuildPlaces(Transform world, AbilityShot[] abilityShots, Interactable reward)
    {
        var gm = gameManager;
        // Each place stands a few units from the origin with a ring of 1.5.
        var npc = Make("Old Man", world, 3, 3, "NPC");
        Look(npc, "Old Man");
        Ring(npc, 1.5f);
        Add<Interactable>(npc, i =>
        {
            i.gameManager = gm;
            i.dialogue = new Dialogue { name = "Old Man", sentences = new[] {
                "Welcome, young tamer.", "Wolves and archers roam the wilds.", "The Nemean Lion waits in the south." } };
        });

        var bow = Make("Bow", world, -3, 3, "Item");
        Look(bow, "Bow");
        Ring(bow, 1.5f);
        Add<Interactable>(bow, i => { i.gameManager = gm; i.itemStats = Item("Bow", "weapon", minDamage: 5, maxDamage: 10, lifetime: 1.5f, speed: 12f); });

        // The blacksmith is also the game manager's shop. Its canvas starts disabled, and both
        // stalls get that canvas as mainCanvas.
        var smith = gm.shop = Make("Blacksmith", world, 6, -3, "Blacksmith");
        Look(smith, "Blacksmith");
        Ring(smith, 1.5f);
        var smithCanvas = Screen(smith, false);
        Add<Interactable>(smith, i => i.gameManager = gm);
        // Armour goes through three items, accessories through two.
        var armour = Stall("Armour", smith.transform, smithCanvas, Item("Leather Armour", "armour", defence: 2),
            Item("Chain Armour", "armour", defence: 5), Item("Plate Armour", "armour", defence: 10));
        var accessory = Stall("Accessory", smith.transform, smithCanvas, Item("Ruby Ring", "accessory", health: 120),
            Item("Lion Amulet", "accessory", health: 150));
        // Each shop holds a reference to the other.
        armour.otherShop = accessory;
        accessory.otherShop = armour;

        var shrine = gm.shrine = Make("Shrine", world, -6, -3, "Shrine");
        Look(shrine, "Shrine");
        Ring(shrine, 1.5f);
        Screen(shrine, false);
        var altar = Add<Interactable>(shrine, i =>
        {
            i.gameManager = gm;
            i.abilityShots = abilityShots;
            // Icons in the same order as abilityShots: stun, paralyze, bleeding.
            i.abilityIcons = new[] { Art("Stun Icon"), Art("Paralyze Icon"), Art("Bleeding Icon") };
        });
        string[] abilities = { "Stun", "Paralyze", "Bleeding" };
        string[] effects = { "Stun: the enemy stops shooting for 3 s", "Paralyze: the enemy stops moving for 3 s", "Bleeding: 5 damage a second for 5 s" };
        UnityAction[] choices = { altar.SelectStun, altar.SelectParalyze, altar.SelectBleeding };
        for (int i = 0; i < 3; i++)
        {
            // A fresh copy per iteration: the hover lambdas run later, when a captured i would be
            // 3 in all of them.
            int number = i + 1;
            Press(abilities[i] + "Button", shrine.transform, abilities[i], choices[i]);
            var popup = Make(abilities[i] + "Popup", shrine.transform);
            Screen(popup, false);
            Label(abilities[i] + "PopupText", popup.transform, effects[i]);
            // Looked up by button name by the hover command: StunButton opens popup 1 on enter and
            // closes it on exit.
            hovers[abilities[i] + "Button"] = (() => altar.OpenPopup(number), () => altar.ClosePopup(number));
        }

        // The guide is also the game manager's quests object.
        var guide = gm.quests = Make("Guide", world, 0, 6, "Guide");
        Look(guide, "Guide");
        Ring(guide, 1.5f);
        Screen(guide, false);
        Add<Interactable>(guide, i => i.gameManager = gm);
        var q = Add<Quests>(guide, q => q.quest3Reward1 = reward.gameObject);
        q.quest1Title = Label("Quest1Title", guide.transform);
        q.quest1Text = Label("Quest1Text", guide.transform);
        q.quest1ReqText = Label("Quest1Progress", guide.transform);
        // These lambdas read q when clicked, by which time it has been assigned.
        q.button1 = Press("Quest1Button", guide.transform, "Complete", () => q.CompleteQuest(1));
        q.quest2Title = Label("Quest2Title", guide.transform);
        q.quest2Text = Label("Quest2Text", guide.transform);
        q.quest2ReqText = Label("Quest2Progress", guide.transform);
        q.button2 = Press("Quest2Button", guide.transform, "Complete", () => q.CompleteQuest(2));
        q.quest3Title = Label("Quest3Title", guide.transform);
        q.quest3Text = Label("Quest3Text", guide.transform);
        q.quest3ReqText = Label("Quest3Progress", guide.transform);
        q.button3 = Press("Quest3Button", guide.transform, "Complete", () => q.CompleteQuest(3));
        q.popup1 = Make("Quest1Popup", guide.transform);
        Screen(q.popup1, false);
        Label("Quest1PopupText", q.popup1.transform);
        q.popup2 = Make("Quest2Popup", guide.transform);
        Screen(q.popup2, false);
        Label("Quest2PopupText", q.popup2.transform);
        q.popup3 = Make("Quest3Popup", guide.transform);
        Screen(q.popup3, false);
        // The reward popup's four texts: RewardName, RewardDamage, RewardSpeed and RewardRange.
        foreach (var line in new[] { "Name", "Damage", "Speed", "Range" }) Label("Reward" + line, q.popup3.transform);
        // Quest progress texts shown in the inventory, parented to inventoryRoot.
        q.quest1ReqTextInv = Label("Quest1InventoryProgress", inventoryRoot);
        q.quest2ReqTextInv = Label("Quest2InventoryProgress", inventoryRoot);
        q.quest3ReqTextInv = Label("Quest3InventoryProgress", inventoryRoot);
    }

    // A shop of the blacksmith: its panel, the item's image, the purchase button with its text, the cost
    // and the text shown once sold out, in that order.
    static Shop Stall(string name, Transform smith, Canvas canvas, params ItemStats[] items)
    {
        var g = Make(name + "Shop", smith);
        Add<Image>(g, i => i.sprite = Art("Shop Panel"));
        // Every stall costs 5000, which the cost label shows.
        var shop = Add<Shop>(g, s => { s.itemStats = items; s.mainCanvas = canvas; s.itemCost = 5000; });
        // The item image starts with the first item's sprite.
        Picture(name + "Item", g.transform, items[0].itemSprite);
        var buy = Make("Buy" + name + "Button", g.transform);
        Add<Image>(buy);
        shop.purchaseButton = Add<Button>(buy);
        shop.purchaseButton.onClick.AddListener(shop.PurchaseItem);
        shop.upgradeText = Label("Buy" + name + "ButtonText", buy.transform, "Buy");
        shop.itemCostText = Label(name + "Cost", g.transform, shop.itemCost.ToString());
        shop.upgradedText = Label(name + "Upgraded", g.transform, "upgraded");
        // The sold-out text starts hidden.
        shop.upgradedText.gameObject.SetActive(false);
        return shop;
    }

    // An enemy with its bar, particles, trigger and animator; the caller gives the animator its states.
    Enemy Foe(string name, string type, float health, Transform parent, float x, float y)
    {
        var g = Make(name, parent, x, y, "Enemy");
        Look(g, type);
        Ring(g, 0.5f);
        // The bar sits 0.8 above the enemy. Show prints its x scale and its fill colour.
        var bar = Make(name + "Bar", g.transform, 0, 0.8f);
        var barFill = Look(Make(name + "BarFill", bar.transform), "Bar");
        Add<ParticleSystem>(Make(name + "Particles", g.transform));
        Add<Animator>(g);
        // type is both the sprite name and the enemyType that Show prints.
        return Add<Enemy>(g, e => { e.floatingTextPrefab = floatingText; e.health = health; e.bar = bar.transform; e.barSprite = barFill; e.enemyType = type; });
    }

    // Patrols about its place and follows the player within 5.
    Enemy Wolf(Transform parent, float x, float y)
    {
        var wolf = Foe("Wolf", "Wolf", 30, parent, x, y);
        var a = wolf.GetComponent<Animator>();
        // Patrols with x and y limits of -2 to 2. PlayerWithinTransition sets isFollowing when the
        // player is within 5, and the Patrol to Follow transition waits on that flag.
        a.AddState("Patrol", new PatrolBehaviour { speed = 1.5f, startWaitTime = 1, moveSpot = moveSpot, minX = -2, maxX = 2, minY = -2, maxY = 2 },
            new PlayerWithinTransition { targetDistance = 5, transitionBool = "isFollowing", deactivate = "" });
        a.AddState("Follow", new FollowBehaviour { speed = 2 });
        a.AddTransition("Patrol", "Follow", "isFollowing");
        return wolf;
    }

    /// <summary>
    /// Every enemy shot has speed 5, lifetime 1.5 and the same sprite. Only aiming, count, spread,
    /// cooldown and damage differ.
    /// </summary>
    ShootBehaviour Shots(bool targeted, int shots, int arcGap, float cooldown, int minDamage, int maxDamage)
        => new ShootBehaviour { targeted = targeted, shots = shots, arcGap = arcGap, cooldown = cooldown, minDamage = minDamage, maxDamage = maxDamage,
            speed = 5, lifetime = 1.5f, projectileSprite = Art("Enemy Shot"), projectileRotateAmount = 45 };

    void BuildEnemies(Transform world, Enemy wolfPrefab)
    {
        // Two wolves, at (10, 8) and (12, -6).
        Wolf(world, 10, 8);
        Wolf(world, 12, -6);
        foreach (var (x, y) in new[] { (-10f, 9f), (-12f, -8f), (-15f, 1f) })
        {
            // Each archer has 20 health, wakes within 7, and fires one aimed shot every 1.5 s for
            // 8 to 13 damage.
            var a = Foe("Archer", "Archer", 20, world, x, y).GetComponent<Animator>();
            a.AddState("Idle", new PlayerWithinTransition { targetDistance = 7, transitionBool = "isShooting", deactivate = "" });
            a.AddState("Shoot", Shots(true, 1, 0, 1.5f, 8, 13));
            a.AddTransition("Idle", "Shoot", "isShooting");
        }

        // The boss: orbits with spread shots, then below half its health follows with an aimed arc,
        // five seconds at a time with three of rest.
        var boss = Foe("The Nemean Lion", "The Nemean Lion", 200, world, 0, -14).GetComponent<Animator>();
        boss.AddState("Idle", new IdleBehaviour(), new PlayerWithinTransition { targetDistance = 7, transitionBool = "isOrbit", deactivate = "" });
        // Eight untargeted shots 45 degrees apart: 8 × 45 = 360, a full ring.
        boss.AddState("Orbit", new OrbitBehaviour { orbitDistance = 4, orbitDegreesPerSec = 45 }, Shots(false, 8, 45, 2, 5, 10),
            new HealthLessThanTransition { targetHealth = 100, transitionBool = "isEnraged" });
        // Three aimed shots 20 degrees apart.
        boss.AddState("Enraged", new KeepAnimation(), new FollowBehaviour { speed = 1.5f }, Shots(true, 3, 20, 1.5f, 5, 10),
            new TimedTransition { time = 5, transitionBool = "isResting", deactivate = "isEnraged" });
        boss.AddState("Rest", new TimedTransition { time = 3, transitionBool = "isEnraged", deactivate = "isResting" });
        boss.AddTransition("Idle", "Orbit", "isOrbit");
        boss.AddTransition("Idle", "Enraged", "isFollowing");
        boss.AddTransition("Orbit", "Enraged", "isEnraged");
        boss.AddTransition("Enraged", "Rest", "isResting");
        boss.AddTransition("Rest", "Enraged", "isEnraged");

        // The den spawns wolves until the boss no longer exists.
        var den = Make("WolfDen", world, 15, -15);
        // The den sits at (15, -15), the south-east corner.
        Look(den, "Wolf Den");
        var spawner = Add<Animator>(den);
        // Up to 6 wolves, one every 5 s. entityName must match the boss's object name exactly.
        spawner.AddState("Spawning", new SpawnBehaviour { cooldown = 5, maxSpawn = 6, enemySpawn = wolfPrefab },
            new EntityNotExistTransition { entityName = "The Nemean Lion", transitionBool = "bossGone" });
        spawner.AddState("Empty");
        spawner.AddTransition("Spawning", "Empty", "bossGone");
    }
}
