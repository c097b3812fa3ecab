/*
 * Builds each scene's objects in code. Engine.Start takes Names as the build order and Build as
 * the builder, and the engine calls Build with a scene's name while loading it. Build clears
 * Prefabs, then a per-scene method makes objects with Obj, Add and Label and wires the scripts'
 * fields in the callbacks passed to Add. The engine defers Awake until the whole scene is built,
 * so every field and sibling component set in those callbacks is in place when the scripts first
 * run. Prefab makes asset objects outside the scene and records them by name for the host's spawn
 * command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build settings and, for each scene, the objects the engine would load from it: the scripts
/// with their inspector fields wired, prefabs made as assets, placeholder clips and sprites.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Array position is the build index: 01 Menu is 0 and loads first, and Level 01 is 6, the
    /// index LevelManager.PlayGameDirect loads.
    /// </summary>
    public static readonly string[] Names = { "01 Menu", "02 Options", "03 Shop", "04 Bestiary", "Tutorial", "05 Game Over", "Level 01", "06 Win" };

    /// <summary>The prefabs of the loaded scene, by name.</summary>
    public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

    public static void Build(string scene)
    {
        // Cleared on every load so spawn finds only prefabs made for the scene now loading. A name
        // with no case builds nothing and leaves Prefabs empty.
        Prefabs.Clear();
        switch (scene)
        {
            case "01 Menu": Menu(); break;
            case "02 Options": Options(); break;
            case "03 Shop": Shop(); break;
            case "04 Bestiary": Bestiary(); break;
            case "Tutorial": Tutorial(); break;
            case "05 Game Over": GameOver(); break;
            case "Level 01": Level(); break;
            case "06 Win": Add<WinScreen>(Obj("Win Screen")); Add<LevelManager>(Obj("Level Manager")); break;
        }
    }

    /// <summary>
    /// The object is placed at (x, y, 0) before being hung under parent. The tag defaults to
    /// Untagged, as in Unity.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// set runs right after the component is added. During a scene build that is before Awake, so
    /// callbacks can wire fields and add the components a script's Awake looks up.
    /// </summary>
    static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new()
    {
        T component = go.AddComponent<T>();
        set?.Invoke(component);
        return component;
    }

    static Text Label(string name, GameObject parent = null, string text = "")
    {
        return Add<Text>(Obj(name, parent), t => t.text = text);
    }

    /// <summary>
    /// Returns the same object so it can be made inactive inline. The engine's Awake and Update
    /// passes skip scripts on it while it stays inactive.
    /// </summary>
    static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// A clip carries only a name and a length. AudioSource.isPlaying stays true for length seconds
    /// of Engine.realTime after Play: 0.5 by default, 1 for the bomb's explosion.
    /// </summary>
    static AudioClip Clip(string name, float length = 0.5f) => new AudioClip { name = name, length = length };

    static AudioSource Sound(GameObject go, string clip = "click") => Add<AudioSource>(go, a => a.clip = Clip(clip));

    // Prefabs are assets: outside every scene, never found, awoken or updated.
    static GameObject Prefab(Func<GameObject> make)
    {
        // makingAssets is one bool, not a count, so make must not call Prefab itself. The inner
        // call's finally would clear the flag while the outer object is still being made.
        Engine.makingAssets = true;
        try
        {
            GameObject go = make();
            // Entries are keyed by the root object's name, and a later prefab with the same name
            // replaces the earlier one.
            Prefabs[go.name] = go;
            return go;
        }
        finally
        {
            Engine.makingAssets = false;
        }
    }

    static void Managers(bool music = true)
    {
        Add<LevelManager>(Obj("Level Manager"));
        // The theme AudioSource is added inside the callback, before MusicManager's Awake, so
        // Awake finds it. Passing false (Shop, Bestiary, Game Over) leaves the scene without a
        // Music Manager.
        if (music) Add<MusicManager>(Obj("Music Manager"), m => Sound(m.gameObject, "theme"));
    }

    static void Menu()
    {
        Add<PlayerDataManager>(Obj("Player Data"));
        Add<Achievements>(Obj("Achievements"));
        GameObject noAdsButton = Obj("No Ads Button"), emptyText = Inactive(Obj("Empty Text"));
        Add<AdManager>(Obj("Ad Manager"), a => { a.adButton = noAdsButton; a.emptyText = emptyText; });
        Managers();
        Add<SetStartVolume>(Obj("Start Volume"));
        GameObject difficulty = Obj("Difficulty");
        Add<Text>(difficulty);
        Add<ShowDifficulty>(difficulty);
        GameObject news = Obj("News Window");
        Text newsText = Label("News Text", news), version = Label("Version", null, "1.0");
        GameObject about = Inactive(Obj("About"));
        // The checker gets the news and version labels, the news window and the inactive About
        // object.
        Add<WebTextFileChecker>(Obj("News Checker"), w => { w.newsText = newsText; w.versionText = version; w.newsObj = news; w.about = about; });
        Add<OpenUrl>(Obj("Link"), o => o.url = "https://example.com/");
        GameObject store = Inactive(Obj("Store Window"));
        Add<storeWindow>(Obj("Store"), s => s.window = store);
        GameObject title = Obj("Title");
        Add<Text>(title);
        Add<TextGradient>(title);
        GameObject sounds = Obj("Button Sounds");
        Sound(sounds);
        Add<SoundsVolume>(sounds);
    }

    static void Options()
    {
        Managers();
        Add<OptionsController>(Obj("Options"), o =>
        {
            o.volumeSlider = Add<Slider>(Obj("Volume Slider"));
            o.difficultySlider = Add<Slider>(Obj("Difficulty Slider"));
            o.hpSlider = Add<Slider>(Obj("Hp Slider"));
            o.difficulty = Label("Difficulty Label");
            // This relies on Managers() having run earlier in Options, because it looks the Level
            // Manager up by name.
            o.levelManager = FindLevelManager();
        });
    }

    static LevelManager FindLevelManager() => GameObject.Find("Level Manager").GetComponent<LevelManager>();

    static void Shop()
    {
        Managers(false);
        GameObject shop = Obj("Shop");
        Sound(shop);
        Obj("Defender", shop, 0, 2);
        GameObject unlock = Obj("Unlock Button");
        GameObject particles = Particles();
        // Only the defender half of each pair is passed, in build-bar order with Gold Vein first.
        GameObject[] defenders = DefenderPrefabs().Select(d => d.defender).ToArray();
        Add<DefenderInfo>(shop, d =>
        {
            d.lockButton = unlock;
            d.defenderArray = defenders;
            d.particle = particles;
            d.costText = Label("Cost");
            d.nameText = Label("Name");
            d.role = Label("Role");
            d.damage = Label("Damage");
            d.health = Label("Health");
            d.cooldown = Label("Cooldown");
            d.range = Label("Range");
            d.special = Label("Special");
            d.gemCost = Label("Gem Cost");
            d.gems = Label("Gems");
        });
    }

    static void Bestiary()
    {
        Managers(false);
        GameObject bestiary = Obj("Bestiary");
        Sound(bestiary);
        Obj("Attacker", null, 0, 2);
        GameObject particles = Particles();
        // The nine attacker prefabs, Orc first and Ghost last.
        GameObject[] attackers = AttackerPrefabs();
        Add<AttackerInfo>(bestiary, a =>
        {
            a.attackerArray = attackers;
            a.particle = particles;
            a.nameText = Label("Name");
            a.damage = Label("Damage");
            a.health = Label("Health");
            a.special = Label("Special");
            a.difficultyText = Label("Difficulty");
        });
    }

    static void Tutorial()
    {
        Managers();
        GameObject manager = Obj("Tutorial Manager");
        Sound(manager);
        Label("Tutorial Text", manager);
        Add<TutorialManager>(manager);
        Obj("Tutorial Arrow", null, -5, 0);
        Add<Spawner>(Obj("Spawner", null, 10, 4));
        Obj("Defenders");
        Obj("Projectiles");
        // Text is added before GoldDisplay's Awake runs, so Awake finds it and shows the starting
        // 150 gold.
        Add<GoldDisplay>(Obj("Gold"), g => { Add<Text>(g.gameObject); g.gold = 150; });
        Camera camera = Add<Camera>(Obj("Main Camera"));
        GameObject particles = Particles();
        // Matching is by object name. Gravestone's defName becomes Stone, but the object keeps the
        // name Gravestone, so the filter still matches it.
        var bar = DefenderPrefabs().Where(d => d.defender.name == "Gold Vein" || d.defender.name == "Arrow Tower" || d.defender.name == "Gravestone").ToList();
        for (int i = 0; i < bar.Count; i++)
        {
            // The copies become scene objects at x 1, 2 and 3 on y 6. They are renamed so commands
            // can find them, e.g. as Arrow Tower Button.
            GameObject button = UnityEngine.Object.Instantiate(bar[i].button, new Vector3(i + 1, 6, 0), Quaternion.identity);
            button.name = bar[i].defender.name + " Button";
        }
        UnityEngine.Object.Instantiate(ShovelButton(), new Vector3(5, 6, 0), Quaternion.identity).name = "Shovel Button";
        Add<SelectionBorder>(Obj("Selection Border"), s => Add<SpriteRenderer>(s.gameObject));
        GameObject grid = Obj("Grid");
        Add<Collider2D>(grid);
        Add<AudioSource>(grid);
        Add<TutorialDefenderSpawner>(grid, t =>
        {
            t.myCamera = camera;
            t.particles = particles;
            t.clips = new[] { Clip("place"), Clip("failure"), Clip("death") };
        });
        GameObject next = Obj("Next Button"), skip = Obj("Skip Button");
        Add<TutorialForwardButton>(Obj("Tutorial Buttons"), t => { t.tutoButton = next; t.skipButton = skip; });
        // Registers the attacker prefabs in Prefabs so spawn can copy them in the tutorial.
        AttackerPrefabs();
    }

    static void Level()
    {
        Managers();
        GameObject selectorWindow = Obj("Selector Window"), selectorButtons = Obj("Selector Buttons", null, -1, 0);
        GameObject proceed = Obj("Proceed Button"), showHide = Obj("Show Hide Button"), info = Inactive(Obj("Info"));
        var defenders = DefenderPrefabs();
        // Each choice button holds its defender and that defender's bar-button prefab.
        GameObject[] selectorPrefabs = defenders.Select(d => SelectorButton(d.defender, d.button)).ToArray();
        GameObject towerSelector = Obj("Tower Selector");
        Sound(towerSelector);
        Add<TowerSelector>(towerSelector, t =>
        {
            t.selectorWindow = selectorWindow;
            t.selectorButtons = selectorButtons;
            t.button = proceed;
            t.showHidebutton = showHide;
            t.info = info;
            t.buttonsArray = selectorPrefabs;
        });
        GameObject shovelButton = ShovelButton();
        Add<ButtonManager>(Obj("Button Bar", null, 0, 0), b => b.shovel = shovelButton);
        Obj("Shovel", null, 5.1f, 6.5f);
        Add<SelectionBorder>(Obj("Selection Border"), s => Add<SpriteRenderer>(s.gameObject));
        Add<GoldDisplay>(Obj("Gold"), g => { Add<Text>(g.gameObject); g.gold = 150; });
        // Five spawners, Lane 1 to Lane 5, at x 10 with y equal to the lane number, so spawn Orc
        // "Lane 3" 10 3 puts an attacker on the third lane.
        for (int lane = 1; lane <= 5; lane++) Add<Spawner>(Obj("Lane " + lane, null, 10, lane));
        Obj("Defenders");
        Obj("Projectiles");
        // The panel starts inactive, so ShowHpBars on its child is not awoken until the panel is
        // shown.
        GameObject options = Inactive(Obj("Options Panel"));
        Add<ShowHpBars>(Obj("Hp Bars", options), h => h.hpSlider = Add<Slider>(h.gameObject));
        GameObject pause = Obj("Pause Button");
        Sound(pause);
        Add<Image>(pause);
        Add<Pause>(pause, p =>
        {
            p.baseImage = new Sprite { name = "pause" };
            p.pressedImage = new Sprite { name = "pause pressed" };
            p.pauseMenu = Obj("Pause Menu");
            p.optionsMenu = options;
        });
        ScoreObject();
        // The Shredder sits at x -2, and the Projectile Collider at x 11, just right of the
        // spawners at x 10.
        Add<Shredder>(Obj("Shredder", null, -2, 3), s => Add<Collider2D>(s.gameObject));
        Add<ProjectilesCollider>(Obj("Projectile Collider", null, 11, 3), p => Add<Collider2D>(p.gameObject));
        // Both calls only register prefabs for spawn.
        Particles();
        AttackerPrefabs();
    }

    static void ScoreObject()
    {
        Add<Score>(Obj("Score"), s => { s.scoreText = Label("Score Text"); s.highScoreText = Label("High Score Text"); });
    }

    static void GameOver()
    {
        Managers(false);
        GameObject window = Obj("Reward Window");
        window.transform.localScale = new Vector3(0, 0, 0);
        Sound(window);
        Add<ScoreReward>(window, r => { r.window = window; r.rewardText = Label("Reward Text", window); });
        ScoreObject();
    }

    static GameObject Particles() => Prefab(() =>
    {
        GameObject particles = Obj("Particles");
        Add<ExplosionParticles>(particles);
        return particles;
    });

    static GameObject Projectile(string name, Action<Projectiles> set = null) => Prefab(() =>
    {
        GameObject projectile = Obj(name);
        Sound(projectile, "impact");
        Add<SpriteRenderer>(projectile);
        Add<Collider2D>(projectile);
        Add<Projectiles>(projectile, set);
        return projectile;
    });

    /// <summary>
    /// Makes one defender tagged Defender. health feeds both Defenders.health and the Health
    /// component that takes damage, and coolDown is 5 unless given (8 for the Canon Tower).
    /// </summary>
    static GameObject Defender(string name, string type, int cost, float damage, float health, int gemCost, string range, string role, string special, float coolDown = 5f)
    {
        GameObject go = Obj(name, null, 0, 0, "Defender");
        Add<Defenders>(go, d =>
        {
            d.typeOfDefender = type;
            d.defName = name;
            d.goldCost = cost;
            d.damage = damage;
            d.health = health;
            d.gemCost = gemCost;
            d.range = range;
            d.role = role;
            d.special = special;
            d.coolDown = coolDown;
            d.lockState = "Locked";
        });
        Add<Health>(go, h => h.health = health);
        Add<Animator>(go);
        Sound(go, "build");
        Add<Collider2D>(go);
        // The sprite sits on a Body child, not on the defender object.
        GameObject body = Obj("Body", go);
        Add<SpriteRenderer>(body);
        Add<Body>(body);
        return go;
    }

    /// <summary>
    /// Shooter takes range as an int. DefenderPrefabs gives the same number as the Defenders.range
    /// text, e.g. 5 and "5" for the Arrow Tower.
    /// </summary>
    static GameObject Tower(GameObject go, int range, GameObject projectile)
    {
        GameObject gun = Obj("Gun", go, 0.4f, 0.2f);
        Add<Shooter>(go, s => { s.range = range; s.projectile = projectile; s.gun = gun; s.shoot = Clip("shoot"); });
        return go;
    }

    /// <summary>Each defender with its build-bar button.</summary>
    static List<(GameObject defender, GameObject button)> DefenderPrefabs()
    {
        // Projectiles are made first so the towers can hold them. Scout Arrow is flagged AntiAir
        // and Magic Bolt badAntiAir.
        GameObject arrow = Projectile("Arrow"), cannonball = Projectile("Cannonball"), scoutArrow = Projectile("Scout Arrow", p => p.AntiAir = true), bolt = Projectile("Magic Bolt", p => p.badAntiAir = true);
        var defenders = new List<GameObject>
        {
            Prefab(() => Defender("Gold Vein", "GoldMine", 50, 0, 50, 0, "0", "Economy", "Gives 25 gold")),
            Prefab(() => Tower(Defender("Arrow Tower", "ArrowTower", 100, 5, 100, 0, "5", "Attack", "None"), 5, arrow)),
            Prefab(() => Tower(Defender("Canon Tower", "CanonTower", 150, 15, 120, 0, "4", "Attack", "Heavy shots", 8f), 4, cannonball)),
            Prefab(() => { GameObject g = Defender("Gravestone", "GraveStone", 50, 0, 300, 0, "0", "Defense", "Blocks the lane"); Add<Stone>(g); g.GetComponent<Defenders>().defName = "Stone"; return g; }),
            Prefab(() => { GameObject g = Defender("Wall", "Wall", 75, 0, 500, 0, "0", "Defense", "Very sturdy"); Add<Wall>(g); return g; }),
            Prefab(BombPrefab),
            Prefab(() => Tower(Defender("Scout Tower", "ScoutTower", 75, 3, 80, 30, "6", "Anti-air", "x6 on flyers"), 6, scoutArrow)),
            Prefab(() => Tower(Defender("Magic Tower", "MagicTower", 200, 20, 100, 100, "5", "Attack", "Half damage on flyers"), 5, bolt)),
        };
        // Each call makes fresh prefabs for all eight defenders, plus a bar button for each, and
        // they replace the old entries in Prefabs.
        return defenders.Select(d => (d, BarButton(d))).ToList();
    }

    static GameObject BombPrefab()
    {
        GameObject bomb = Defender("Bomb", "Bomb", 100, 50, 10, 50, "1", "Trap", "Explodes under ground invaders");
        // Defender already gave the bomb's AudioSource the build clip; it is swapped for a
        // 1-second explosion clip.
        bomb.GetComponent<AudioSource>().clip = Clip("explosion", 1f);
        GameObject explosion = Obj("Explosion", bomb);
        Add<Collider2D>(explosion);
        Add<Explosion>(explosion);
        Add<Bomb>(bomb, b => b.explosion = explosion);
        return bomb;
    }

    static GameObject BarButton(GameObject defender) => Prefab(() =>
    {
        // Named after its defender, e.g. Wall Button. Button holds the defender prefab to place.
        GameObject button = Obj(defender.name + " Button", null, 0, 0, "DefenderButton");
        Sound(button);
        Add<SpriteRenderer>(Obj("Sprite", button));
        Label("Cost", button);
        GameObject bar = Obj("Cooldown Bar", button);
        Add<Slider>(bar);
        Add<Image>(bar);
        Add<CoolDownBarColor>(bar);
        Add<Button>(button, b => b.defenderPrefab = defender);
        Add<CoolDown>(button);
        return button;
    });

    static GameObject ShovelButton()
    {
        GameObject shovel = Prefab(() =>
        {
            // The shovel is its own prefab, tagged Shovel. The button below hands it over as
            // defenderPrefab with isShovel set.
            GameObject s = Obj("Shovel", null, 0, 0, "Shovel");
            Add<Shovel>(s);
            return s;
        });
        return Prefab(() =>
        {
            GameObject button = Obj("Shovel Button", null, 0, 0, "DefenderButton");
            Sound(button);
            Add<SpriteRenderer>(Obj("Sprite", button));
            Add<Button>(button, b => { b.defenderPrefab = shovel; b.isShovel = true; });
            return button;
        });
    }

    static GameObject SelectorButton(GameObject defender, GameObject barButton) => Prefab(() =>
    {
        GameObject button = Obj(defender.name + " Choice");
        Sound(button);
        Add<SpriteRenderer>(Obj("Sprite", button));
        Label("Cost", button);
        Add<Collider2D>(button);
        Add<TowerSelectorButton>(button, t => { t.defenderPrefab = defender; t.buttonPrefab = barButton; });
        return button;
    });

    /// <summary>
    /// T is the attacker's own behaviour script, added next to the shared Attackers data. set runs
    /// after the defaults in the Attackers callback, so it can override them.
    /// </summary>
    static GameObject Attacker<T>(string name, float health, float damage, string special, Action<Attackers> set = null) where T : Component, new() => Prefab(() =>
    {
        GameObject go = Obj(name, null, 0, 0, "Attacker");
        Add<Attackers>(go, a =>
        {
            a.nameString = name;
            a.health = health;
            a.damage = damage;
            a.damageString = damage.ToString();
            a.special = special;
            a.attack = Clip("attack");
            set?.Invoke(a);
        });
        Add<T>(go);
        // Health gets no value here, unlike in Defender, which copies health into it.
        Add<Health>(go);
        Add<Animator>(go);
        Add<AudioSource>(go);
        Add<Rigidbody2D>(go);
        Add<Collider2D>(go);
        Add<SpriteRenderer>(Obj("Body", go));
        return go;
    });

    /// <summary>
    /// Cyclop starts at 0 health with hpScale and scaleFactor 2.5, and Bat uses the Zombie script
    /// with isFlying set.
    /// </summary>
    static GameObject[] AttackerPrefabs()
    {
        // Ghost is made before the array so its aura child, with a trigger collider and a 1.5
        // factor, can be added before Ghost is listed last.
        GameObject ghost = Attacker<Skeleton>("Ghost", 40, 5, "Strengthens the invaders in its aura", a => a.isHover = true);
        GameObject aura = Obj("Ghost Aura", ghost);
        Add<Collider2D>(aura);
        Add<GhostAura>(aura, g => g.aura = 1.5f);
        return new[]
        {
            Attacker<Orc>("Orc", 20, 10, "None"),
            Attacker<OrcTwo>("Orc Rider", 30, 10, "Jumps the first gravestone", a => a.hasJump = true),
            Attacker<Troll>("Troll", 100, 20, "Smashes", a => a.hasSmash = true),
            Attacker<Zombie>("Zombie", 40, 5, "None"),
            Attacker<Skeleton>("Skeleton", 15, 5, "None"),
            Attacker<Cyclop>("Cyclop", 0, 25, "Grows with the waves", a => { a.hpScale = true; a.scaleFactor = 2.5f; }),
            Attacker<NecroSummon>("Necromancer", 60, 8, "Summons the dead"),
            Attacker<Zombie>("Bat", 10, 3, "Flying", a => a.isFlying = true),
            ghost,
        };
    }
}
