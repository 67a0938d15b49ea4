/*
 * Assembles the "Main" and "Cannon Selection" scenes in code for the host. Register ties each name
 * to a builder. Make creates and places objects, and Add attaches components and writes their
 * serialized fields by name through EngineHost.SetField. Helper builders return prefabs for what
 * scripts instantiate (shells, cannons, castles, backgrounds, effects), so a prefab must be built
 * before any component that refers to it. BuildMain also keeps creation order where it matters:
 * the quit object is made before the canvas, and windows are deactivated only after their children
 * exist.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes out of its own components, wired as the editor would: serialized
/// fields set, toggles and the dropdown joined to their handlers, prefabs for what the scripts
/// instantiate. Blank placeholders stand for art.
/// </summary>
static class Scenes
{
    /// <summary>
    /// One language toggle is made per code in this order, so the index in ChangeLanguage.countries
    /// follows this list; the toggles are named like "Language zh-CN".
    /// </summary>
    static readonly string[] languages = { "zh-CN", "en-US", "fr-FR", "de", "it", "ja", "ko-KR", "pt-BR", "ru", "es", "ar", "nl", "ms", "tr", "vi" };

    /// <summary>
    /// Program calls this before its first LoadScene, so the name "Main" already has a builder.
    /// </summary>
    public static void Register()
    {
        EngineHost.RegisterScene("Main", BuildMain);
        EngineHost.RegisterScene("Cannon Selection", BuildCannonSelection);
    }

    /// <summary>
    /// With no parent the position is in world space. With a parent, the local rotation is reset
    /// because SetParent keeps the world pose, and a rotated parent would otherwise turn the child.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
            go.transform.localRotation = Quaternion.identity;
        }
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    // Adds a component and sets its serialized fields from name and value pairs.
    static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        T c = go.AddComponent<T>();
        // Arguments come in pairs: Add<CastleControl>(castle, "castleBlast", source,
        // "castleBlastEffect", blast) sets two fields. Each name must match a field of the
        // component.
        for (int i = 0; i < fields.Length; i += 2)
            EngineHost.SetField(c, (string)fields[i], fields[i + 1]);
        return c;
    }

    /// <summary>
    /// Returning the same object lets a deactivated object be passed inline as a field value.
    /// </summary>
    static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static void Paint(GameObject go, params string[] materials)
    {
        // Each material is loaded by name, so a renderer's materials follow the order of the
        // arguments.
        Add<MeshRenderer>(go).materials = materials.Select(m => Resources.Load<Material>(m)).ToArray();
    }

    static Material Colored(string name, Color color)
    {
        var material = Resources.Load<Material>(name);
        material.color = color;
        return material;
    }

    static T Child<T>(GameObject parent, string name) where T : Component
    {
        return Add<T>(Make(name, parent));
    }

    static Text Label(GameObject parent, string name, string text = "")
    {
        var label = Add<Text>(Make(name, parent));
        label.text = text;
        return label;
    }

    static Toggle Toggle(GameObject parent, string name, System.Action<Toggle> handler)
    {
        var toggle = Add<Toggle>(Make(name, parent));
        // The listener ignores the new bool and passes the toggle itself, since the handlers take
        // a Toggle. The lambda captures the local, which is assigned before any value change can
        // fire.
        toggle.onValueChanged.AddListener(on => handler(toggle));
        return toggle;
    }

    /// <summary>
    /// Gives a particle-system prefab that CannonDestroy and CastleControl receive as their blast
    /// effect.
    /// </summary>
    static GameObject Effect(string name)
    {
        var go = Make(name);
        Add<ParticleSystem>(go);
        return EngineHost.Prefab(go);
    }

    /// <summary>
    /// Not turned into a prefab here, so BuildMain can add the multi-shot or special components
    /// first. CannonBallHitCheck with a Rigidbody is what Program's Touch looks for, and only the
    /// fire shell rotates.
    /// </summary>
    static GameObject Shell(string name, bool onFire)
    {
        var go = Make(name);
        Add<Rigidbody>(go);
        Add<Collider>(go);
        Paint(go, onFire ? "Shell On Fire" : "Shell");
        Add<CannonBallHitCheck>(go);
        Add<GolaRotation>(go, "willRotate", onFire);
        Add<TrailRenderer>(Make("Trail", go)).enabled = false;
        Add<ParticleSystem>(Make(onFire ? "Flames" : "Smoke", go));
        return go;
    }

    static GameObject Cannon(string name, GameObject ball, GameObject ball2, float speed, bool pregenerate, GameObject blast)
    {
        // The "Player" tag is what Program's shot command searches for.
        var cannon = Make(name, tag: "Player");
        var anim = Add<Animator>(cannon);
        Add<Collider>(cannon);
        var spawn = Make("Spawn Point", cannon, 0, 0.3f, 0.4f);
        // With the spawn point 0.3 up and 0.4 forward, -30 degrees about X tilts it 30 degrees
        // upward.
        spawn.transform.localRotation = Quaternion.Euler(-30, 0, 0);
        var shellFire = Make("Shell Fire", cannon);
        Add<ParticleSystem>(Make("Flame", shellFire));
        Add<CannonFire>(cannon, "spawnPoint", spawn.transform, "cannonBall", ball, "cannonBall2", ball2,
            "nozzleFire", Child<ParticleSystem>(cannon, "Nozzle Fire"), "nozzleFire2", Child<ParticleSystem>(cannon, "Nozzle Fire 2"),
            "anim", anim, "shellFireParticles", shellFire, "speed", speed, "pregenerate", pregenerate);
        Add<CannonAimControl>(cannon, "anim", anim, "trajectory", Inactive(Make("Trajectory", cannon)));
        Add<CannonMove>(cannon, "anim", anim, "wheelDusts", new[] { Child<ParticleSystem>(cannon, "Wheel Dust") }, "shellFireParticles", shellFire);
        var audio = Add<CannonAudioControl>(cannon);
        // Each name is a CannonAudioControl field, filled with its own child AudioSource named
        // like "Sound fire".
        foreach (string sound in new[] { "fire", "fire2", "blast", "wheel", "reload", "defaultHit", "powerUp" })
            EngineHost.SetField(audio, sound, Child<AudioSource>(cannon, "Sound " + sound));
        Add<CannonDestroy>(cannon, "cannonBlastEffect", blast);
        foreach (string piece in new[] { "Barrel", "Body", "Wheels" })
        {
            var part = Make(piece, cannon);
            // As built, the pieces have kinematic bodies and disabled colliders, so they neither
            // fall nor collide.
            Add<Rigidbody>(part).isKinematic = true;
            Add<Collider>(part).enabled = false;
            Paint(part, "Cannon");
        }
        return EngineHost.Prefab(cannon);
    }

    static GameObject Castle(string name, GameObject blast)
    {
        // The castle and each piece carry "Enemy". The pieces are stacked 0.3 apart: Gate at 0,
        // Wall at 0.3, Tower at 0.6.
        var castle = Make(name, tag: "Enemy");
        Add<Collider>(castle);
        Add<CastleControl>(castle, "castleBlast", Add<AudioSource>(castle), "castleBlastEffect", blast);
        Add<boforceColor>(castle, "redMat", Colored("Red", Color.red), "blueMat", Colored("Blue", new Color(0, 0, 1)));
        string[] pieces = { "Gate", "Wall", "Tower" };
        for (int i = 0; i < pieces.Length; i++)
        {
            var piece = Make(pieces[i], castle, 0, i * 0.3f, 0, "Enemy");
            Add<Rigidbody>(piece).isKinematic = true;
            Add<Collider>(piece);
            Paint(piece, "Stone", "Roof");
        }
        return EngineHost.Prefab(castle);
    }

    static GameObject Background(string name)
    {
        var bg = Make(name);
        var hills = Make("Hills", bg);
        // The hills get a 4 by 10 by 1 mesh bounds centred on the origin, and BgLength is pointed
        // at that piece.
        Add<MeshFilter>(hills).mesh = new Mesh { bounds = new Bounds(Vector3.zero, new Vector3(4, 10, 1)) };
        Paint(hills, name);
        Add<BgLength>(bg).longestPiece = hills;
        Add<BGDestroy>(bg);
        return EngineHost.Prefab(bg);
    }

    static GameObject Plain(string name)
    {
        var go = Make(name);
        Paint(go, name);
        return EngineHost.Prefab(go);
    }

    static void BuildMain()
    {
        // The shells are prefabs before any cannon is built, since CannonFire and the multi and
        // special shells refer to them.
        var shell = EngineHost.Prefab(Shell("Shell", false));
        var shellOnFire = EngineHost.Prefab(Shell("Shell On Fire", true));
        var multiShell = Shell("Multi Shell", false);
        // The multi shell spawns two plain shells from points 0.1 to either side; the special
        // shell does the same at 393.
        Add<TankMultiShot>(multiShell, "transforms", new[] { Make("Left", multiShell, -0.1f).transform, Make("Right", multiShell, 0.1f).transform }, "shell", shell);
        var specialShell = Shell("Special Shell", false);
        Add<Tank3SpecialBullet>(specialShell, "first", Make("First", specialShell, -0.1f).transform, "second", Make("Second", specialShell, 0.1f).transform, "shell", shell);
        var cannonBlast = Effect("Cannon Blast");
        var castleBlast = Effect("Castle Blast");
        // All three cannons share the fire shell as their second ball and the one cannon blast.
        // Only Cannon 0 pregenerates, and Cannon 2 is faster at 6.
        var cannons = new[]
        {
            Cannon("Cannon 0", shell, shellOnFire, 5f, true, cannonBlast),
            Cannon("Cannon 1", EngineHost.Prefab(multiShell), shellOnFire, 5f, false, cannonBlast),
            Cannon("Cannon 2", EngineHost.Prefab(specialShell), shellOnFire, 6f, false, cannonBlast)
        };
        // Two themes of two castles each; the arrays that follow are also indexed by theme.
        var themes = new[]
        {
            new CastleThemes { castles = new[] { Castle("Castle Green A", castleBlast), Castle("Castle Green B", castleBlast) } },
            new CastleThemes { castles = new[] { Castle("Castle Snow A", castleBlast), Castle("Castle Snow B", castleBlast) } }
        };

        // Kept across loads by QuitOnEscape, with the quit dialog, the ads that count misses and the
        // theme selector that remembers the last theme.
        // Made first, so it sees Escape before UIControl, as the copy kept from a first load does.
        var quit = Make("Quit On Escape");
        Add<QuitOnEscape>(quit, "anim", Add<Animator>(Make("Quit Dialog", quit)));
        Add<UAd>(quit);
        Add<AndroidInterstitial>(quit);
        // 2 matches the two theme entries in each array here: castle themes, backgrounds, grounds
        // and sky colours.
        Add<ThemeSelector>(quit, "numberOfThemes", 2);

        var camera = Make("Main Camera", null, 0, 1, -2, "MainCamera");
        Add<Camera>(camera);
        // The camera's Collider is what Program's leave command passes to the shell.
        Add<Collider>(camera);
        Add<CamControl>(camera);

        var manager = Make("Game Manager");
        Add<GameManager>(manager);
        Add<CannonMemory>(manager);
        Add<CannonInstantiator>(manager, "cannons", cannons);
        Add<CastleGenerator>(manager, "castleThemes", themes);
        Add<BGGenerator>(manager, "bgs", new[] { Background("Background Green"), Background("Background Snow") });
        Add<CloudGenerator>(manager, "clouds", new[] { Plain("Cloud") },
            "spawnPoints", new[] { Make("Cloud Low", null, -3, 2, 8).transform, Make("Cloud High", null, 3, 4, 8).transform });

        // Program's ground command finds this object by the name "Ground".
        Add<ThemeGroundColors>(Make("Ground"), "grounds", new[] { Plain("Ground Green"), Plain("Ground Snow") });
        var sky = Make("Sky");
        Paint(sky, "Sky");
        Add<ThemeSkyColors>(sky, "colors", new[]
        {
            new ThemeColors { colorLow = new Color(0.6f, 0.8f, 1f), colorHigh = new Color(0.2f, 0.5f, 0.9f) },
            new ThemeColors { colorLow = new Color(0.9f, 0.9f, 1f), colorHigh = new Color(0.5f, 0.6f, 0.8f) }
        });
        var stars = Make("Stars");
        Add<StarTwinkle>(stars, "stars", new[] { Make("Star 1", stars).transform, Make("Star 2", stars).transform, Make("Star 3", stars).transform });
        var audio = Make("Audio");
        // The track component is kept so that the music toggle's handler can call it.
        var track = Add<AudioTrackControl>(audio, "gamePlayTrack", Child<AudioSource>(audio, "Game Play Track"), "gameOverTrack", Child<AudioSource>(audio, "Game Over Track"));
        var flag = Make("Flag");
        Add<Animator>(flag).enabled = false;
        Add<AnimationOffset>(flag);
        var windmill = Make("Windmill");
        Add<Animator>(windmill).enabled = false;
        Add<AnimationWait>(windmill);

        var canvas = Make("Canvas");
        var startMenu = Make("Start Menu", canvas);
        Add<Animator>(startMenu);
        var info = Make("Info Window", startMenu);
        var settings = Make("Settings Window", startMenu);
        Add<ToggleTrackInitialize>(Toggle(settings, "Music Toggle", t => track.ToggleTrack(t)).gameObject);
        var fx = Add<AudioFxControl>(settings);
        Add<ToggleFxInitialize>(Toggle(settings, "Effects Toggle", t => fx.ToggleFx(t)).gameObject);
        var quality = Make("Quality", settings);
        // The component is added before its toggles because their handlers capture it; the
        // finished array is then written into its qualities field.
        var qualityUI = quality.AddComponent<QualityUI>();
        EngineHost.SetField(qualityUI, "qualities", new[] { "Low", "Medium", "High" }.Select(q => Toggle(quality, "Quality " + q, t => qualityUI.ToggleQuality(t))).ToArray());
        var dropdown = Add<Dropdown>(Make("Quality Dropdown", settings));
        var chooser = Add<QualityChooser>(dropdown.gameObject);
        // The int from the dropdown is ignored and the dropdown itself is passed to ChangeQuality.
        dropdown.onValueChanged.AddListener(value => chooser.ChangeQuality(dropdown));
        Add<ResolutionUIInit>(Make("Resolution", settings));
        var languageWindow = Make("Language Window", startMenu);
        var changeLanguage = languageWindow.AddComponent<ChangeLanguage>();
        changeLanguage.countries = languages.Select(code => Toggle(languageWindow, "Language " + code, t => changeLanguage.ToggleLanguage(t))).ToArray();
        var gift = Make("Gift Window", startMenu);
        string[] gifts = { "Rate Button", "Facebook Button", "Twitter Button" };
        for (int i = 0; i < gifts.Length; i++)
        {
            var button = Make(gifts[i], gift);
            Add<Button>(button);
            Add<Image>(button);
            Label(button, "Label", gifts[i].Split(' ')[0]);
            // The index sets which gift a button is: 0 Rate, 1 Facebook, 2 Twitter. Each label
            // shows the first word of the name.
            Add<UnlockGiftButtons>(button, "button", i);
        }
        var globe = Add<Animator>(Make("Globe", canvas));
        var home = Make("Home", canvas);
        var pauseButton = Add<Animator>(Make("Pause Button", canvas));
        var pauseMenu = Make("Pause Menu", canvas);
        Add<Animator>(pauseMenu);

        var loseWindow = Make("Lose Window", canvas);
        Add<Animator>(loseWindow);
        // Both banners start at local y 1000. Only the best banner gets a best-level text as well.
        var bestBanner = Make("Best Banner", loseWindow, 0, 1000, 0);
        Add<BannerPointText>(bestBanner, "currentLevelText", Label(bestBanner, "Level Text"), "bestLevelText", Label(bestBanner, "Best Text"));
        var banner = Make("Banner", loseWindow, 0, 1000, 0);
        Add<BannerPointText>(banner, "currentLevelText", Label(banner, "Level Text"));
        Add<ReviveButtonVisibility>(Make("Revive Button", loseWindow));
        var mail = Make("Mail Window", loseWindow);
        var email = Add<InputField>(Make("E-Mail", mail));
        var message = Add<InputField>(Make("Message", mail));
        // Deactivated only after its children and fields exist, so the mail fields can still be
        // handed to UIControl; Program's Show skips it while it is inactive.
        Inactive(loseWindow);

        var tutorial = Inactive(Make("Tutorial", canvas));
        var tip = Inactive(Make("Tip", canvas));
        Add<RevivePlayer>(canvas);
        Add<UIControl>(canvas, "loseWindow", loseWindow, "bestBanner", bestBanner, "notBestBanner", banner, "startMenu", startMenu,
            "pauseMenu", pauseMenu, "globeAnim", globe, "homeGameObject", home, "playerEMail", email, "messageBody", message, "pauseButtonAnim", pauseButton);
        Add<TutorialManager>(canvas, "tapIcon", Make("Tap Icon", tutorial), "tapText", Make("Tap Text", tutorial), "releaseText", Make("Release Text", tutorial),
            "anim", Add<Animator>(tutorial));
        // Tip entries are keys that TipsControl is given, not text shown directly.
        Add<TipsControl>(canvas, "tips", new[] { "Tip.Aim", "Tip.Power", "Tip.Revive" }, "tipBG", tip, "tipText", Label(tip, "Tip Text"));
        var transition = Make("Transition", canvas);
        Add<StartTransitionControl>(transition, "anim", Add<Animator>(transition));
        Add<FPS>(Label(canvas, "FPS").gameObject);
        Add<ShowSysInfo>(Label(canvas, "Device Id").gameObject);
        Add<HideInAndroid>(Make("Store Badge", canvas));
        Add<HideInOsx>(Make("Mac Menu", canvas));
        Add<ShowInTizen>(Make("Tizen Store", canvas));
        Add<HideInTizen>(Make("Tizen Hidden", canvas));
        Add<DisableOnMobile>(Make("Desktop Hint", canvas));
        Add<NineAd>(Make("Ad Banner", canvas));
        Add<InAppNotification>(Make("In-App Notification", canvas), "infoScreen", info);
        var controls = Make("Controls", canvas);
        // The desktop controller starts active and the mobile one inactive.
        Add<ChooseGameControl>(controls, "gameControllerDesktop", Make("Desktop Controller", controls),
            "gameControllerMobile", Inactive(Make("Mobile Controller", controls)));
    }

    /// <summary>
    /// Builds the store scene. Names, prices, previews and CannonInfo entries are all built from
    /// the same index, so entry i describes cannon i.
    /// </summary>
    static void BuildCannonSelection()
    {
        string[] names = { "Old Faithful", "Twin Roar", "Triple Thunder" };
        int[] prices = { 0, 10, 20 };
        var camera = Make("Main Camera", null, 0, 1, -2, "MainCamera");
        Add<Camera>(camera);
        var audio = Make("Audio");
        Add<AudioTrackControl>(audio, "gamePlayTrack", Child<AudioSource>(audio, "Game Play Track"), "gameOverTrack", Child<AudioSource>(audio, "Game Over Track"));

        var selector = Make("Cannon Selector");
        Add<GameManager>(selector);
        // CoinRepository fills this label with the stored badge count when it wakes.
        Add<CoinRepository>(selector, "coinText", Label(selector, "Badges"));
        Add<CannonSelector>(selector, "cannons", names.Select(n => Plain("Preview " + n)).ToArray(),
            "cannonInfos", names.Select((n, i) => new CannonInfo { cannonName = n, cannonPrice = prices[i] }).ToArray(),
            "buttonSelect", Make("Select Button", selector), "buttonPurchase", Make("Purchase Button", selector),
            "cannonName", Label(selector, "Cannon Name"), "cannonPrice", Label(selector, "Cannon Price"),
            "notification", Make("Not Enough Badges", selector), "spawnPoint", Make("Spawn Point", selector, 0, 0, 1).transform);
        var list = Make("Cannon List");
        for (int i = 0; i < names.Length; i++)
        {
            var item = Make("Cannon Item " + i, list);
            // The free cannon is owned from the start: its item holds only the tick.
            if (prices[i] == 0)
                Make("Tick", item);
            else
                Add<ButtonTickTaka>(item, "buttonTick", Make("Tick", item), "buttonTaka", Make("Price", item), "cannonIndex", i);
        }
    }
}
