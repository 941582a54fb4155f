// Builds the Manager's scene in code, as the Unity scene and its prefabs would hold it: every public field of Manager set,
// and one prefab per microgame and level, placed in front of the camera position that Manager gives that game. Art and
// sound are named blank placeholders. Prefabs wait out of play under an inactive holder, as Unity allows.
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Inactive holder created in Build; every object parented under it stays out of play, so
    /// helpers that use it work only once Build has made it.
    /// </summary>
    static GameObject prefabs;

    /// <summary>
    /// Parallel to levels: levels[g] is how many level items game g's practice menu gets, and Music
    /// puts game g's clip at index g + 1.
    /// </summary>
    static readonly string[] games = { "Angry Beard", "Rude Bear Red", "Rudey Island", "Space Invaders", "Helicopter", "Zero Wing", "RRRRRR", "Mario" };
    static readonly int[] levels = { 9, 3, 3, 9, 3, 9, 5, 3 };

    public static Manager Build()
    {
        Host.Reset();
        GameObject managerObject = new GameObject("Manager") { tag = "Manager" };
        managerObject.AddComponent<AudioSource>();
        Manager m = managerObject.AddComponent<Manager>();
        // Made inactive before anything is parented to it; every prefab below, and the shots,
        // sounds and spare parts, wait under it.
        prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);

        // The camera and the GUI objects get no parent, so they are in play from the start.
        m.maincam = new GameObject("Main Camera") { tag = "MainCamera" };
        m.maincam.AddComponent<Camera>();
        m.Counter = Gui("Counter", "", false);
        m.Counter.AddComponent<Countdown>().Manager = managerObject;
        m.Radio1 = Tex("Radio1");
        m.Radio2 = Tex("Radio2");
        m.SadRadio = Tex("SadRadio");
        // Art gives the Radio a blank texture named after itself; the Manager's first radio
        // texture replaces it.
        m.Radio = Sprite("Radio", null, 0, -1, 0);
        m.Radio.renderer.material.mainTexture = m.Radio1;
        m.WizardWall = Sprite("WizardWall", null, 0, 2.675437f, 10);
        m.WizardWall.AddComponent<WizWall>().Manager = managerObject;
        m.Tipback = Make("Tipback", null, 0.5f, 0.5f, 0);
        // The inset is in pixels around the viewport centre: 600 wide starting 300 to the left,
        // 200 high starting 50 above it.
        m.Tipback.AddComponent<GUITexture>().pixelInset = new Rect(-300, 50, 600, 200);
        m.Tipper = Gui("Tipper", "", true);
        m.Tipper.AddComponent<Tooltipper>();
        m.Credits = Gui("Credits", "Practice", true);
        m.PressSpace = Gui("PressSpace", "Press Space to Start", true);
        m.Score = Gui("Score", "", false);
        m.CreditBackground = Make("CreditBackground", null, 0.5f, 0.5f, 0);
        // Sized from the screen once, at build time; on a 1000 x 800 screen the inset is (220,
        // -400, 300, 85).
        m.CreditBackground.AddComponent<GUITexture>().pixelInset = new Rect(Screen.width * 0.22f, -Screen.height * 0.5f, Screen.width * 0.3f, Screen.width * 0.085f);

        // Each sound is its own prefab holding an AudioSource whose clip is a named blank.
        m.icesound = Sound("icesound", "Ice");
        m.woodsound = Sound("woodsound", "Wood");
        m.stonesound = Sound("stonesound", "Stone");
        m.explosion = Sound("explosion", "Explosion");
        m.plop = Sound("plop", "Plop");
        // Three tempos, nine clips each, indexed as Music describes.
        m.Music96 = Music(96);
        m.Music144 = Music(144);
        m.Music192 = Music(192);
        m.RouletteMusic = Clip("Roulette music");
        m.ABpractise96 = Clip("Angry Beard practice 96 bpm");
        m.ABpractise144 = Clip("Angry Beard practice 144 bpm");
        m.ABpractise192 = Clip("Angry Beard practice 192 bpm");

        BuildRoulette(m);
        BuildAngryBeard(m);
        BuildRudeBearRed(m);
        BuildRudeyIsland(m);
        BuildSpaceInvaders(m);
        BuildHelicopter(m);
        BuildZeroWing(m);
        BuildRRRRRR(m);
        BuildMario(m);
        BuildPractise(m);
        return m;
    }

    // Roulette: camera at (1.78, 49.66, -23.63); the sleeve slides between the spots that Roulette.Update names.
    static void BuildRoulette(Manager m)
    {
        // The root sits at the origin; its pieces are placed at world coordinates in front of the
        // roulette camera.
        GameObject root = m.Roulette = Prefab("Roulette", 0, 0, 0);
        root.AddComponent<AudioSource>();
        Roulette r = root.AddComponent<Roulette>();
        // Six table textures named "Table 0" to "Table 5", and four bear-shot ones named the same
        // way.
        r.table = Texs("Table", 6);
        r.bear = Texs("Bear shot", 4);
        r.trigger = Tex("Trigger pulled");
        r.normalbear = Tex("Bear with gun");
        r.sleeve = Sprite("Sleeve", root, -19.44408f, 32.11905f, 10);
        r.tableback = Sprite("Tableback", root, 10, 45, 10);
        r.bearback = Sprite("Bearback", root, -4, 52, 10);
        r.click = Clip("Click");
        r.Cock = Clip("Cock");
        r.Fire = Clip("Fire");
        r.coin = Clip("Coin");
    }

    // Angry Beard: camera at (10.18, 16.34, -23.06), play in the plane z = 0. The catapult, three bears beside it, a
    // floor and a row of blocks whose materials differ from board to board.
    static void BuildAngryBeard(Manager m)
    {
        m.RudeyBeards = Prefab("RudeyBeards", 0, 0, 0);
        // The background stands at z = 20, behind the plane of play.
        Sprite("Background", m.RudeyBeards, 10.17817f, 16.34407f, 20).AddComponent<BackgroundFade>().yFrequency = 0.05f;
        // One Cloud, kept under the holder and tagged Trail, is shared by every bear of every
        // board.
        GameObject trail = Sprite("Cloud", prefabs, 0, 0, 0);
        trail.tag = "Trail";
        string[] boards = { "IWS", "WIS", "SIW", "IWSI", "WSIW", "SWIS", "ISWSI", "WSSWI", "SSWSS" };
        m.ABL = new GameObject[boards.Length];
        for (int i = 0; i < boards.Length; i++)
        {
            GameObject board = m.ABL[i] = Prefab("Board " + i, 0, 0, 0);
            GameObject catapult = Sprite("Catapult", board, 0, 10, 0);
            for (int b = 1; b <= 3; b++)
            {
                // Bear 1 sits on the catapult at (0, 10); bears 2 and 3 wait at (-6, 7.5) and (-8,
                // 7.5).
                float x = b == 1 ? 0 : -2 - 2 * b, y = b == 1 ? 10 : 7.5f;
                GameObject bear = Make(b.ToString(), board, x, y, 0);
                bear.tag = "Bear";
                // Bears get gravity and a 1 x 1 collider; their Beard sprite is a child at the
                // same spot.
                Body(bear, true);
                Box(bear, 1, 1);
                AngryBeard beard = bear.AddComponent<AngryBeard>();
                beard.catapult = catapult;
                beard.trail = trail;
                Sprite("Beard", bear, x, y, 0);
            }
            // The floor is centred on (10, 5), 40 wide and 2 high, so its top is at y = 6.
            Solid("Floor", board, 10, 5, 0, 40, 2);
            for (int k = 0; k < boards[i].Length; k++)
            {
                // Block k stands at x = 12 + 2.5k, 2 high with its centre at 7, so its base rests
                // on the floor's top; for "IWSI" the blocks are at 12, 14.5, 17 and 19.5.
                GameObject block = Solid("Block", board, 12 + 2.5f * k, 7, 0, 1, 2);
                string kind = boards[i][k] == 'I' ? "Ice" : boards[i][k] == 'W' ? "Wood" : "Stone";
                // Collider material and texture both take the kind's name, and each block gets
                // fresh ones.
                block.GetComponent<BoxCollider>().sharedMaterial = new PhysicMaterial(kind);
                block.renderer.material.mainTexture = Tex(kind);
                Body(block, true);
                block.AddComponent<Material>();
            }
        }
    }

    // Rude Bear Red: camera at (-0.79, 44.82, -32.66), everything ten units ahead. Each clickable option is a child,
    // with a collider, of a highlight that has a renderer.
    static void BuildRudeBearRed(Manager m)
    {
        // The camera's z plus ten.
        const float z = -22.65655f;
        GameObject root = m.RudeBearRed = Prefab("RudeBearRed", 0, 0, 0);
        RudeBearRed r = root.AddComponent<RudeBearRed>();
        r.Flutemusic = Clip("Poke flute");
        // Three enemies share one hidden spot and the two player creatures share another, all with
        // their renderers off.
        r.Smashy = Sprite("Smashy", root, 3.5f, 48, z, false);
        r.Radfish = Sprite("Radfish", root, 3.5f, 48, z, false);
        r.Wizard = Sprite("Wizard", root, 3.5f, 48, z, false);
        r.RudeBear = Sprite("RudeBear", root, -4, 44.5f, z, false);
        r.Sheep = Sprite("Sheep", root, -4, 44.5f, z, false);
        r.Enemyhealth = Sprite("Enemyhealth", root, -4.5f, 48.1f, z);
        r.Playerhealth = Sprite("Playerhealth", root, 2.5f, 43.3f, z);
        r.enemyname = Label("enemyname", root, -5, 49.6f, z, "");
        r.enemylevel = Label("enemylevel", root, -5, 48.9f, z, "");
        r.playername = Label("playername", root, 2, 45.6f, z, "");
        r.playerlevel = Label("playerlevel", root, 2, 44.9f, z, "");
        r.playerhp = Label("playerhp", root, 2, 44.1f, z, "");
        r.playermaxhp = Label("playermaxhp", root, 3.5f, 44.1f, z, "");
        r.Wildx = Label("Wildx", root, -6, 42.2f, z, "");
        r.appeared = Label("appeared", root, -6, 41.2f, z, "appeared!");
        r.menubottom = Sprite("menubottom", root, 3, 40.9f, z, false);
        r.menutop = Sprite("menutop", root, 3, 42.1f, z, false);
        r.Options = Sprite("Options", root, 3, 41.6f, z, false);
        // Each option field holds the collider child that Option returns; its highlight sprite is
        // that child's parent.
        r.FIGHT = Option("FIGHT", root, 1.5f, 42.1f, z);
        r.PKMN = Option("PKMN", root, 4.5f, 42.1f, z);
        r.ITEM = Option("ITEM", root, 1.5f, 40.9f, z);
        r.RUN = Option("RUN", root, 4.5f, 40.9f, z);
        r.Attacks = Sprite("Attacks", root, -4, 41.6f, z, false);
        r.haze = Label("haze", root, -6, 42.1f, z, "", false);
        r.pound = Label("pound", root, -2, 42.1f, z, "", false);
        r.slash = Label("slash", root, -6, 40.9f, z, "", false);
        r.swagger = Label("swagger", root, -2, 40.9f, z, "", false);
        r.hazeoption = Option("hazeoption", root, -6, 42.1f, z);
        r.poundoption = Option("poundoption", root, -2, 42.1f, z);
        r.slashoption = Option("slashoption", root, -6, 40.9f, z);
        r.swaggeroption = Option("swaggeroption", root, -2, 40.9f, z);
        r.type = Label("type", root, 3, 42.2f, z, "TYPE/", false);
        r.attacktype = Label("attacktype", root, 3, 41.5f, z, "", false);
        r.pp = Label("pp", root, 3, 40.8f, z, "", false);
        r.Items = Sprite("Items", root, 3, 46.5f, z, false);
        r.awakening = Label("awakening", root, 3, 47.5f, z, "AWAKENING", false);
        r.flute = Label("flute", root, 3, 46.5f, z, "POKE FLUTE", false);
        r.cancel = Label("cancel", root, 3, 45.5f, z, "CANCEL", false);
        r.awakeningob = Option("awakeningob", root, 3, 47.5f, z);
        r.fluteob = Option("fluteob", root, 3, 46.5f, z);
        r.cancelob = Option("cancelob", root, 3, 45.5f, z);
        r.pokemonmenu = Sprite("pokemonmenu", root, -5, 46.5f, z, false);
        // These two options and SLP hang under the pokemon menu sprite rather than the root.
        r.RBob = Option("RBob", r.pokemonmenu, -5, 47, z);
        r.Sheepob = Option("Sheepob", r.pokemonmenu, -5, 46, z);
        r.SLP = Label("SLP", r.pokemonmenu, -2.5f, 47, z, "", false);
    }

    // Rudey Island: camera at (-0.79, 52.2, -22.96); one placeholder level per difficulty.
    static void BuildRudeyIsland(Manager m)
    {
        m.RudeyIsland = Prefab("RudeyIsland", 0, 0, 0);
        RudeyIsland island = m.RudeyIsland.AddComponent<RudeyIsland>();
        // The three islands lie under the holder, not under the RudeyIsland root, at the Rudey
        // Island camera's x and y; Launch clones one of them.
        island.easy = Sprite("Easy island", prefabs, -0.7851264f, 52.19962f, 0);
        island.medium = Sprite("Medium island", prefabs, -0.7851264f, 52.19962f, 0);
        island.hard = Sprite("Hard island", prefabs, -0.7851264f, 52.19962f, 0);
    }

    // Space Invaders: camera at (-0.79, 59.27, -22.96), play in the plane z = 0. Each invader is a parent with the
    // renderer whose texture toggles and a child with the script and the collider; the bottom row shoots.
    static void BuildSpaceInvaders(Manager m)
    {
        GameObject root = m.SpaceInvaders = Prefab("SpaceInvaders", 0, 0, 0);
        // The ship sits at y = 48 with a 1.5 x 1 collider; its gun is 1.2 above it.
        GameObject ship = Solid("Spaceship", root, -0.7851264f, 48, 0, 1.5f, 1);
        Spaceship s = ship.AddComponent<Spaceship>();
        // Bullets rise 0.5 per physics step; bombs fall 0.25.
        s.projectile = Shot("Shot", "Bullet", 0, 0.5f, 0.3f, 1);
        s.actionpoint = Make("Gun", ship, -0.7851264f, 49.2f, 0);
        s.blowupsound = Sound("blowupsound", "Spaceship explosion");
        GameObject bomb = Shot("Bomb", "Pow", 0, -0.25f, 0.3f, 0.8f);
        GameObject deathnoise = Sound("deathnoise", "Invader death");
        Texture t1 = Tex("Invader 1"), t2 = Tex("Invader 2");
        // Nine formations, one per level.
        m.SIL = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            GameObject formation = m.SIL[i] = Prefab("Invaders " + i, 6.593903f, 62.72526f, -10.63116f);
            // Rows grow every three levels and columns cycle 3, 4, 5: level 4 has 2 rows of 4,
            // level 8 has 3 rows of 5.
            int rows = 1 + i / 3, columns = 3 + i % 3;
            for (int row = 0; row < rows; row++)
                for (int column = 0; column < columns; column++)
                {
                    // Columns are centred on x = -3 and three units apart, so 4 columns stand at
                    // -7.5, -4.5, -1.5 and 1.5; rows rise from y = 61 every 2.5.
                    float x = -3 + 3 * (column - (columns - 1) / 2f), y = 61 + 2.5f * row;
                    GameObject invader = Sprite("Invader", formation, x, y, 0);
                    // The parent invader carries the visible renderer and starts on the first
                    // texture; the Alien child gets the collider and the script with both
                    // textures.
                    invader.renderer.material.mainTexture = t1;
                    GameObject alien = Make("Alien", invader, x, y, 0);
                    Box(alien, 1.6f, 1);
                    InvadersMUSTDIE a = alien.AddComponent<InvadersMUSTDIE>();
                    a.t1 = t1;
                    a.t2 = t2;
                    // One hit point up to level 5, two from level 6.
                    a.hp = 1 + i / 6;
                    // Only row 0, the lowest, shoots, at frequency 1 to 3 following the column
                    // count; higher rows get 0.
                    a.shootfrequency = row == 0 ? 1 + i % 3 : 0;
                    a.shootvelocity = 0.3f;
                    a.deathnoise = deathnoise;
                    a.projectile = bomb;
                    // Each alien's gun sits 1.2 below it.
                    a.actionpoint = Make("Gun", alien, x, y - 1.2f, 0);
                }
        }
    }

    // Helicopter: camera at (-0.79, 47.26, -22.96); the level and the obstacles stand at z = 0.8, where HelicopterGame
    // puts them, and the chopper flies there too.
    static void BuildHelicopter(Manager m)
    {
        // The Helicopter root keeps its own position away from the origin.
        GameObject root = m.HelicopterGame = Prefab("HelicopterGame", -2.66591f, 37.83036f, -31.23533f);
        HelicopterGame h = root.AddComponent<HelicopterGame>();
        // Floor and ceiling are 60 x 2 x 2 blocks at z of about 0.81; the ceiling is the floor's
        // child, 25 above it, and the floor stays under the holder.
        GameObject floor = Solid("Floor", prefabs, 4.095638f, 34.64582f, 0.8149422f, 60, 2, 2);
        GameObject ceiling = Solid("Ceiling", floor, 4.095638f, 59.65f, 0.8149422f, 60, 2, 2);
        // Both walls share the Wizard tag with the obstacle, the spikes, the spells, the fireballs
        // and the enemy ships.
        floor.tag = ceiling.tag = "Wizard";
        greenwall bottom = floor.AddComponent<greenwall>();
        bottom.bottom = true;
        // Only the floor's greenwall is marked bottom and holds the ceiling; both move at 0.5.
        bottom.child = ceiling;
        bottom.velocity = 0.5f;
        ceiling.AddComponent<greenwall>().velocity = 0.5f;
        // Every difficulty uses the same floor.
        h.easy = h.medium = h.hard = floor;
        // The obstacle's 1 x 1 collider is scaled by its transform to about 1.6 x 5.3, and it
        // moves 0.2 left per physics step.
        h.obstacle = Solid("Obstacle", prefabs, 0, 0, 0.7658777f, 1, 1);
        h.obstacle.tag = "Wizard";
        h.obstacle.transform.localScale = new Vector3(1.646909f, 5.298263f, 1.446706f);
        h.obstacle.AddComponent<Velocity>().xyz = new Vector3(-0.2f, 0, 0);
        // The chopper falls with gravity; its bear sprite is a child at the same spot.
        GameObject chopper = Solid("Chopper", root, -10, 47, 0.8f, 2, 1.2f);
        Body(chopper, true);
        Chopper c = chopper.AddComponent<Chopper>();
        c.frames = Texs("Chopper", 3);
        c.deadframe = Tex("Chopper still");
        c.bear = Sprite("bear", chopper, -10, 47, 0.8f);
    }

    // Zero Wing: camera at (-1.6, 52.79, -22.96); EnemyShip flies at z = 0, so Zig does too. Enemies come from the right.
    static void BuildZeroWing(Manager m)
    {
        GameObject root = m.ZeroWing = Prefab("ZeroWing", -5.340867f, 51.20888f, -19.77288f);
        // Zig starts at (-12, 52.8) with a 2 x 1 collider and a body without gravity, and carries
        // the Bear tag like the other players.
        GameObject zig = Solid("Zig", root, -12, 52.8f, 0, 2, 1);
        zig.tag = "Bear";
        Body(zig, false);
        Zig z = zig.AddComponent<Zig>();
        z.blowupsound = Sound("blowupsound", "Zig explosion");
        // Lasers fly 0.6 right per physics step from a gun 1.5 ahead of Zig; plasma flies 0.3
        // left.
        z.projectile = Shot("Laser", "Bullet", 0.6f, 0, 1, 0.3f);
        z.actionpoint = Make("Gun", zig, -10.5f, 52.8f, 0);
        z.sprite = Sprite("Sprite", zig, -12, 52.8f, 0);
        z.sprite.AddComponent<Texture3>().textures = Texs("Zig", 3);
        GameObject plasma = Shot("Plasma", "Pow", -0.3f, 0, 0.5f, 0.5f);
        // This tags only the plasma's direct children, here its Pow part, as Trail.
        foreach (Transform part in plasma.transform)
            part.tag = "Trail";
        GameObject deathnoise = Sound("deathnoise", "Enemy explosion");
        // One wave per Zero Wing level; each number is one ship's type, so an array's length is
        // its ship count.
        int[][] waves = { new[] { 4, 4 }, new[] { 4, 5 }, new[] { 5, 4, 4 }, new[] { 3, 4, 5 }, new[] { 0, 4, 3 },
            new[] { 1, 3, 5 }, new[] { 2, 0, 3 }, new[] { 2, 1, 3, 4 }, new[] { 2, 1, 0, 3, 5 } };
        m.ZWL = new GameObject[waves.Length];
        for (int i = 0; i < waves.Length; i++)
        {
            GameObject wave = m.ZWL[i] = Prefab("Wave " + i, 0, 0, 0);
            for (int k = 0; k < waves[i].Length; k++)
            {
                // Ships alternate between x = 7 and 10 and spread evenly from y = 58 down to 47:
                // three ships give 58, 52.5 and 47. Every wave has at least two ships, so the
                // divisor is never zero.
                float x = 7 + 3 * (k % 2), y = 58 - 11f * k / (waves[i].Length - 1);
                // Even places are red ships, odd places blue; the type number comes from the wave,
                // not from the colour.
                GameObject enemy = Solid(k % 2 == 0 ? "Redship" : "BlueShip", wave, x, y, 0, 2, 1.5f);
                enemy.tag = "Wizard";
                EnemyShip e = enemy.AddComponent<EnemyShip>();
                e.type = waves[i][k];
                // One hit point for waves 0 to 2, two for 3 to 5, three for 6 to 8.
                e.hp = 1 + i / 3;
                e.deathnoise = deathnoise;
                e.projectile = plasma;
                e.actionpoint = Make("Gun", enemy, x - 1.5f, y, 0);
            }
        }
    }

    // RRRRRR: camera at (1.78, 49.66, -23.63), play in the plane z = 0 between two walls. The bear falls sideways.
    static void BuildRRRRRR(Manager m)
    {
        GameObject root = m.RRRRRR = Prefab("RRRRRR", -1.560551f, 41.84143f, -13.47645f);
        // The bear starts at (-3, 49.66) with a body without gravity, first falling to the left.
        GameObject bear = Make("Bear", root, -3, 49.66f, 0);
        bear.tag = "Bear";
        Body(bear, false);
        Box(bear, 1, 1);
        RRRRRR r = bear.AddComponent<RRRRRR>();
        r.RB = Sprite("RB", bear, -3, 49.66f, 0);
        r.tex1 = Tex("Bear step 1");
        r.tex2 = Tex("Bear step 2");
        r.texdead = Tex("Bear dead");
        r.fallingleft = true;
        Texture finished = Tex("Goal reached");
        // Five levels, as levels[6] says.
        m.RRL = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject level = m.RRL[i] = Prefab("Level " + i, 0, 0, 0);
            // Side walls at x = -11 and 13, 26 high, get WallVelocity y of 0.1 and -0.1; the
            // ceiling at 61.66 and the floor spikes at 37.66 close the room.
            Solid("Wall", level, -11, 49.66f, 0, 2, 26).AddComponent<WallVelocity>().y = 0.1f;
            Solid("Wall", level, 13, 49.66f, 0, 2, 26).AddComponent<WallVelocity>().y = -0.1f;
            Solid("Ceiling", level, 1, 61.66f, 0, 22, 2);
            Solid("Spikes", level, 1, 37.66f, 0, 22, 2).tag = "Wizard";
            // Goal heights for levels 0 to 3; level 4 has no goal and ends at the Magic trigger
            // instead.
            float[] goal = { 49.66f, 57, 56, 42 };
            if (i < 4)
                Trigger("Goal", level, 11.5f, goal[i], 1, 3, finished);
            // From level 1 on, a 10-high spike column stands at the goal's x: at y = 56 on level
            // 3, whose goal is low at 42, and at 48 otherwise.
            if (i > 0)
                Solid("Spikes", level, 11.5f, i == 3 ? 56 : 48, 0, 1, 10).tag = "Wizard";
            if (i == 1)
            {
                GameObject platform = Solid("Platform", level, 1, 43, 0, 4, 1);
                platform.AddComponent<Mover>();
                // The platform's two sensors sit at its centre; only the first is marked left.
                Make("Sensor", platform, 1, 43, 0).AddComponent<Checker>().left = true;
                Make("Sensor", platform, 1, 43, 0).AddComponent<Checker>();
            }
            // Levels 2 and 4 get a thin trigger line across the room, tagged Trail, with no finish
            // texture.
            if (i == 2 || i == 4)
                Trigger("Line", level, 1, 55, 22, 0.2f, null).tag = "Trail";
            if (i == 2)
                Cube("Pillar", level, 1, 42, false);
            if (i == 3)
            {
                GameObject swinger = Solid("Swinger", level, 1, 49.66f, 0, 3, 3);
                swinger.tag = "Wizard";
                swinger.AddComponent<Gravblock>();
            }
            if (i == 4)
            {
                Solid("Spikes", level, -9.5f, 44, 0, 1, 6).tag = "Wizard";
                // The Magic trigger lies at y = 20, below the floor spikes, and carries the finish
                // texture.
                Trigger("Magic", level, 1, 20, 22, 2, finished);
            }
        }
    }

    // Mario: camera at (2.84, 59.73, -22.4), play in the plane z = 0. Ground on the left, the bridge over the gap with
    // the boss above it, and the Axe at its far end.
    static void BuildMario(Manager m)
    {
        GameObject root = m.Mario = Prefab("Mario", 0, 0, 0);
        // Mario starts at (-10, 51) with a 1 x 1.6 collider, gravity, and a constant downward
        // force of 30 on top of it.
        GameObject player = Solid("Player", root, -10, 51, 0, 1, 1.6f);
        player.tag = "Bear";
        Body(player, true);
        player.AddComponent<ConstantForce>().force = new Vector3(0, -30, 0);
        MarioController c = player.AddComponent<MarioController>();
        c.Mario = Sprite("Mario", player, -10, 51, 0);
        c.dead = Tex("Mario dead");
        c.running = Texs("Mario running", 3);
        c.jump = Tex("Mario jumping");
        c.basetex = Tex("Mario standing");
        // Two ground cubes at x = -10 and 0, on y = 49.
        Cube("Ground", root, -10, 49, true);
        Cube("Ground", root, 0, 49, true);
        // The bridge's 1 x 1 collider is scaled 14 wide, spanning x = 5 to 19; the Axe trigger
        // waits just past its end at 19.5, with the chain beside it.
        GameObject bridge = Solid("Bridge", root, 12, 49.5f, 0, 1, 1);
        bridge.transform.localScale = new Vector3(14, 1, 1);
        bridge.AddComponent<Bridge>();
        root.AddComponent<Mario>().bridge = bridge;
        Checkpoint axe = Trigger("Axe", root, 19.5f, 51, 1, 2, null);
        axe.bridge = bridge;
        axe.bridgepiece = Sprite("Chain", root, 18.8f, 50.8f, 0);
        // The boss body has no gravity; its Wizard child holds the collider, the script and a
        // casting point 1.5 to its left.
        GameObject boss = Make("Boss", root, 14, 55, 0);
        Body(boss, false);
        GameObject wizard = Solid("Wizard", boss, 14, 55, 0, 2, 3);
        wizard.tag = "Wizard";
        Wizard w = wizard.AddComponent<Wizard>();
        w.textures = Texs("Wizard", 2);
        w.Cast = Tex("Wizard casting");
        w.AP = Make("AP", wizard, 12.5f, 55, 0);
        // Spells wait under the holder and fly 0.15 left per physics step.
        w.Projectile = Solid("Spell", prefabs, 0, 0, 0, 1, 1);
        w.Projectile.tag = "Wizard";
        w.Projectile.AddComponent<Velocity>().xyz = new Vector3(-0.15f, 0, 0);
        // One fireball for the first set, two for the second.
        m.MarioD1 = Fireballs("Fireballs 1", new[] { 9f }, new[] { 2f });
        m.MarioD2 = Fireballs("Fireballs 2", new[] { 9f, 15 }, new[] { 1.5f, 2.5f });
    }

    /// <summary>
    /// xs and times are read in step, so they must be the same length; each fireball starts at y =
    /// 40 with a zero Velocity.
    /// </summary>
    static GameObject Fireballs(string name, float[] xs, float[] times)
    {
        GameObject group = Prefab(name, 0, 0, 0);
        for (int i = 0; i < xs.Length; i++)
        {
            GameObject ball = Solid("Fireball", group, xs[i], 40, 0, 1, 1);
            ball.tag = "Wizard";
            ball.AddComponent<Velocity>();
            ball.AddComponent<Fireball>().time = times[i];
        }
        return group;
    }

    // The practice prefab: Practise, its wall behind the menus, and the menus in front of the practice camera.
    static void BuildPractise(Manager m)
    {
        GameObject root = m.practiser = Prefab("Practise", 0, 0, 0);
        Practise p = root.AddComponent<Practise>();
        p.wizwall = Sprite("Wall", root, 2.840858f, 47.04098f, 0);
        p.wizwall.tag = "Wizard";
        p.wizwall.AddComponent<WizWall>();
        // The main menu lists the eight games; game g's menu lists "Level 1" up to "Level n",
        // where n = levels[g].
        p.MainMenu = Menu("MainMenu", games);
        p.GameMenus = new GameObject[games.Length];
        for (int g = 0; g < games.Length; g++)
        {
            string[] items = new string[levels[g]];
            for (int k = 0; k < items.Length; k++)
                items[k] = "Level " + (k + 1);
            p.GameMenus[g] = Menu(games[g], items);
        }
    }

    static GameObject Menu(string name, string[] items)
    {
        // Every menu is a prefab at z = -12.4, in front of the practice wall at z = 0.
        GameObject menu = Prefab(name, 2.840858f, 47.04098f, -12.4f);
        for (int k = 0; k < items.Length; k++)
            Box(Label(k.ToString(), menu, 2.840858f + (k % 3 - 1) * 4.5f, 49.5f - k / 3 * 1.5f, -12.4f, items[k]), 4, 1);
        return menu;
    }

    static GameObject Make(string name, GameObject parent, float x, float y, float z)
    {
        GameObject g = new GameObject(name);
        // The position is set before the parent, and assigning transform.parent keeps the world
        // position, so every coordinate in this file is a world coordinate.
        g.transform.position = new Vector3(x, y, z);
        // Without a parent the object stays at the root and is in play.
        if (parent != null)
            g.transform.parent = parent.transform;
        return g;
    }

    static GameObject Prefab(string name, float x, float y, float z) { return Make(name, prefabs, x, y, z); }

    static Renderer Art(GameObject g)
    {
        // Every renderer gets a blank texture named after its object.
        Renderer r = g.AddComponent<Renderer>();
        r.material.mainTexture = Tex(g.name);
        return r;
    }

    static GameObject Sprite(string name, GameObject parent, float x, float y, float z, bool shown = true)
    {
        GameObject g = Make(name, parent, x, y, z);
        // A hidden sprite keeps its renderer disabled, and Game's report shows a TextMesh only
        // while its renderer is enabled.
        Art(g).enabled = shown;
        return g;
    }

    static BoxCollider Box(GameObject g, float width, float height, float depth = 1)
    {
        // The collider stays centred on the object; depth defaults to 1.
        BoxCollider c = g.AddComponent<BoxCollider>();
        c.size = new Vector3(width, height, depth);
        return c;
    }

    static GameObject Solid(string name, GameObject parent, float x, float y, float z, float width, float height, float depth = 1)
    {
        GameObject g = Sprite(name, parent, x, y, z);
        Box(g, width, height, depth);
        return g;
    }

    // A piece whose collider is a hidden cube under it (cubelider).
    static void Cube(string name, GameObject parent, float x, float y, bool mariocube)
    {
        // An outer sprite and an inner Solid of the same name stand at the same spot; the inner
        // one has the 1 x 1 collider and the cubelider.
        Solid(name, Sprite(name, parent, x, y, 0), x, y, 0, 1, 1).AddComponent<cubelider>().mariocube = mariocube;
    }

    static void Body(GameObject g, bool gravity) { g.AddComponent<Rigidbody>().useGravity = gravity; }

    static Checkpoint Trigger(string name, GameObject parent, float x, float y, float width, float height, Texture finished)
    {
        // Triggers always stand at z = 0; finished may be null.
        GameObject g = Solid(name, parent, x, y, 0, width, height);
        g.GetComponent<BoxCollider>().isTrigger = true;
        Checkpoint c = g.AddComponent<Checkpoint>();
        c.finished = finished;
        return c;
    }

    static GameObject Label(string name, GameObject parent, float x, float y, float z, string text, bool shown = true)
    {
        GameObject g = Sprite(name, parent, x, y, z, shown);
        g.AddComponent<TextMesh>().text = text;
        return g;
    }

    static GameObject Option(string name, GameObject parent, float x, float y, float z)
    {
        // A hidden highlight sprite gets a child with a 2.5 x 1 collider and no renderer, and that
        // child is returned.
        GameObject option = Make(name, Sprite(name + " highlight", parent, x, y, z, false), x, y, z);
        Box(option, 2.5f, 1);
        return option;
    }

    // A projectile: the root moves by its Velocity, its collider and body sit on a named child.
    static GameObject Shot(string name, string part, float vx, float vy, float width, float height)
    {
        GameObject shot = Prefab(name, 0, 0, 0);
        // The root carries the motion; the child part carries the collider and a body without
        // gravity.
        shot.AddComponent<Velocity>().xyz = new Vector3(vx, vy, 0);
        Body(Solid(part, shot, 0, 0, 0, width, height), false);
        return shot;
    }

    static GameObject Gui(string name, string text, bool shown)
    {
        // Placed at the viewport centre with no parent, so it is in play.
        GUIText gui = Make(name, null, 0.5f, 0.5f, 0).AddComponent<GUIText>();
        gui.text = text;
        gui.enabled = shown;
        return gui.gameObject;
    }

    static GameObject Sound(string name, string clip)
    {
        GameObject g = Prefab(name, 0, 0, 0);
        g.AddComponent<AudioSource>().clip = Clip(clip);
        return g;
    }

    /// <summary>
    /// Each call makes a new texture, so equal names never share one.
    /// </summary>
    static Texture Tex(string name) { return new Texture { name = name }; }

    static Texture[] Texs(string name, int count)
    {
        Texture[] textures = new Texture[count];
        for (int i = 0; i < count; i++)
            textures[i] = Tex(name + " " + i);
        return textures;
    }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    // Index 0 is the speaker screen's clip, index g + 1 is game g's.
    static AudioClip[] Music(int tempo)
    {
        AudioClip[] clips = new AudioClip[9];
        // Index 0 names the speaker screen and index i names games[i - 1]; nine clips cover the
        // eight games.
        for (int i = 0; i < clips.Length; i++)
            clips[i] = Clip(tempo + " bpm " + (i == 0 ? "speaker screen" : games[i - 1]));
        return clips;
    }
}
