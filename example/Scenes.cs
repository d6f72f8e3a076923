// The scenes that the engine would load from the build: the menu (0) and one plain level (1 to 4),
// made of blank objects and the game's scripts, wired as the scene files would wire them.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Indexes 0 to 4 load; Load rejects any other with an error and keeps the current scene.
        // Load clears every object before calling the builder, so each build starts empty.
        EngineHost.SceneCount = 5;
        EngineHost.SceneBuilder = index =>
        {
            // Scene 0 is the menu and every other index builds the same level, so levels 1 to 4
            // differ only in loadedLevel.
            if (index == 0)
            {
                Menu();
            }
            else
            {
                Level();
            }
        };
    }

    static void Menu()
    {
        // Win, Loading and PauseMenu start inactive under Canvas while Controls starts shown; the
        // Portal and Pause scripts hold them.
        GameObject canvas = Obj("Canvas");
        GameObject menu = Obj("Menu");
        Portal portal = menu.AddComponent<Portal>();
        portal.win = Obj("Win", canvas, false);
        portal.Controls = Obj("Controls", canvas);
        portal.Loading = Obj("Loading", canvas, false);
        menu.AddComponent<Pause>().pauseMenu = Obj("PauseMenu", canvas, false);
    }

    static void Level()
    {
        // Prefabs are assets: they never play, they are only copied.
        GameObject prefabs = Obj("Prefabs", null, false);
        // Children of the inactive Prefabs object keep their own active flag but are inactive in
        // the hierarchy, so Frame runs none of their scripts or bodies and Contact ignores them.
        GameObject hitEffect = Obj("HitEffect", prefabs);
        GameObject boxPrefab = Body("BoxPrefab", prefabs, tag: "Throwing_obj");
        boxPrefab.AddComponent<Rigidbody>();
        GameObject brokenHouse = Obj("BrokenHouse", prefabs);
        GameObject debris = Obj("Debris", brokenHouse);
        debris.AddComponent<Rigidbody>();
        DebrysImpulse impulse = debris.AddComponent<DebrysImpulse>();
        impulse.DebrysForce = 4;
        impulse.ParentBox = brokenHouse;

        GameObject camera = Obj("Main Camera");
        GameObject canvas = Obj("Canvas");
        GameObject controls = Obj("Controls", canvas);
        GameObject loading = Obj("Loading", canvas, false);
        // Both terrains start inactive, so Terrain.activeTerrain finds none until a script
        // activates one; each samples as height 1 wherever it is asked.
        GameObject terrain = Obj("Terrain", null, false);
        terrain.AddComponent<Terrain>().Height = 1;
        Obj("TerrainOn").AddComponent<TerrainOn>().Terrain = terrain;
        GameObject terrain1 = Obj("Terrain1", null, false);
        terrain1.AddComponent<Terrain>().Height = 1;
        Body("Terrain1On").AddComponent<Terrain1On>().Terrain1 = terrain1;

        GameObject player = Obj("Player");
        // The third argument of Body is trigger, so the hero's collider is solid, as is the
        // ball's; the ball also starts inactive at y = -10.
        GameObject hero = Body("ThirdPersonController", player, false);
        hero.AddComponent<Rigidbody>();
        // The character controller keeps the player on the ground until it jumps.
        hero.AddComponent<Animator>().SetBool("OnGround", true);
        GameObject ball = Body("Chungus Ball", player, false, active: false);
        ball.transform.position = new Vector3(0, -10, 0);
        ball.AddComponent<Rigidbody>();
        GameObject platform = Body("platform");
        GameObject platform1 = Body("platform (1)");
        // Fields are set right after AddComponent and before any frame; Start runs only in the
        // frame after the load, so every reference below is in place by then.
        Chungus_hit chungus = hero.AddComponent<Chungus_hit>();
        chungus.PlayerHP = 3;
        chungus.JumpForce = 5;
        chungus.JumpAccel = 5;
        chungus.ballSpeed = 10;
        chungus.throwForce = 10;
        chungus.Player = player;
        chungus.ChBall = ball;
        chungus.Platform = platform;
        chungus.Platform1 = platform1;
        chungus.cameraTarget = Obj("CameraTarget", hero);
        // Hit and Pick are trigger bodies that start inactive, so contacts with them do nothing
        // until a script shows them; HitDetect, JumpAim and BoxAim all sit at (0, 1, 1).
        chungus.hitColl = Body("Hit", player, active: false);
        chungus.hitDetect = At(Obj("HitDetect", hero), 0, 1, 1);
        chungus.JumpAim = At(Obj("JumpAim", hero), 0, 1, 1);
        chungus.boxAim = At(Obj("BoxAim", hero), 0, 1, 1);
        chungus.pickCol = Body("Pick", hero, active: false);
        chungus.pickableBox = Obj("CarriedBox", hero, false);
        chungus.boxPref = boxPrefab;
        chungus.Controls = controls;
        // ActionBtn, Star2, Star3 and Lose start inactive; Program lists each by name in its
        // status once it becomes active.
        chungus.actionBtn = Obj("ActionBtn", controls, false);
        chungus.coins = Obj("CoinsText", canvas).AddComponent<Text>();
        chungus.Star2 = Obj("Star2", canvas, false);
        chungus.Star3 = Obj("Star3", canvas, false);
        chungus.Lose = Obj("Lose", canvas, false);
        chungus.PickEffect = Obj("PickEffect", prefabs);
        chungus.FallEffect = Obj("FallEffect", prefabs);
        chungus.SplashEffect = Obj("SplashEffect", prefabs);
        chungus.footSteps = Obj("FootSteps", hero, false);
        chungus.jumpSnd = Obj("JumpSound", hero, false);
        chungus.ouchSnd = Obj("OuchSound", hero, false);

        GameObject waypoints = Obj("Waypoints");
        // The enemy starts at z = 10 and its only waypoint is at z = 20.
        GameObject waypoint = At(Obj("Waypoint", waypoints), 0, 0, 20);
        GameObject enemy = At(Body("Enemy"), 0, 0, 10);
        enemy.AddComponent<Rigidbody>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<AudioSource>().enabled = false;
        Enemy_PathFinder finder = enemy.AddComponent<Enemy_PathFinder>();
        // Target is a non-public field, so it is set through reflection; the name must match the
        // field exactly, or GetField returns null and the build stops with an exception.
        typeof(Enemy_PathFinder).GetField("Target", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(finder, waypoint.transform);
        finder.RotationalDamp = 2;
        finder.movementSpeed = 3;
        finder.Waypoint = waypoint;
        finder.Player = hero;
        finder.Waypoints = waypoints;
        finder.enemyAnimator = enemy;
        // The hit zone takes the hero's HitDetect as its aim, and its Enemy-tagged EnemyDamage
        // trigger sits under the enemy beside it.
        GameObject hitZone = Body("EnemyHitZone", enemy);
        hitZone.AddComponent<Animator>();
        hittable_creature creature = hitZone.AddComponent<hittable_creature>();
        creature.HitForce = 8;
        creature.hitAim = chungus.hitDetect;
        creature.enemyTrigger = Body("EnemyDamage", enemy, tag: "Enemy");
        creature.HitEffect = hitEffect;
        creature.Parent = enemy;

        GameObject box = Body("Box", tag: "pickable_obj");
        box.AddComponent<Rigidbody>();
        box.AddComponent<Pickable_obj>().Player = hero;
        // The barrel is solid like the hero, and Contact needs one trigger, so "touch Barrel
        // ThirdPersonController" does nothing; only a trigger such as Hit, once shown, reaches its
        // script.
        GameObject barrel = Body("Barrel", trigger: false);
        barrel.AddComponent<Rigidbody>();
        hittable_obj prop = barrel.AddComponent<hittable_obj>();
        prop.HitForce = 5;
        prop.Player = hero;
        prop.HitEffect = hitEffect;
        for (int i = 1; i <= 3; i++)
        {
            // Three triggers, Coin1 to Coin3, each tagged Coins with its own script.
            Body("Coin" + i, tag: "Coins").AddComponent<Coins>();
        }
        // Water and BallTransform have no script of their own, so on contact only the other side's
        // scripts are told.
        Body("Water", tag: "Water");
        Body("BallTransform");
        SlowMo slowMo = Body("SlowMo").AddComponent<SlowMo>();
        slowMo.Camera1 = camera;
        slowMo.CameraSlow = Obj("SlowCamera", null, false);
        slowMo.Ui = canvas;
        Body("House").AddComponent<HouseSwitch>().DestroyedHouse = brokenHouse;

        // The rock stays solid, with its sound and animation off, until the chase starts.
        GameObject rock = At(Obj("Rock", tag: "Rock"), 0, 5, 40);
        // A SphereCollider whose isTrigger stays false: the rock is solid, so a contact with it
        // needs a trigger on the other side.
        rock.AddComponent<SphereCollider>();
        rock.AddComponent<AudioSource>().enabled = false;
        rock.AddComponent<Animator>().enabled = false;
        GameObject rockChild = Obj("RockModel", rock);
        rockChild.AddComponent<Animator>().enabled = false;
        // Music is one inactive object that RockStarter and Sygn both hold, as they share Rock and
        // RockModel.
        GameObject music = Obj("Music", null, false);
        RockStarter starter = Body("RockStarter").AddComponent<RockStarter>();
        starter.Rock = rock;
        starter.rockChild = rockChild;
        starter.Music = music;
        GameObject pushible = Body("PushibleObj", trigger: false);
        pushible.AddComponent<Animator>().enabled = false;
        pushible.AddComponent<AudioSource>().enabled = false;
        pushible.AddComponent<PushibleObj>();
        // The level's portal starts inactive and Sygn holds it, so its Portal script gets no
        // Start, Update or contact until something activates it; its Win screen belongs to this
        // scene.
        GameObject portalObj = Body("Portal", active: false);
        Portal portal = portalObj.AddComponent<Portal>();
        portal.win = Obj("Win", canvas, false);
        portal.Controls = controls;
        portal.Loading = loading;
        Sygn sygn = Body("Sygn").AddComponent<Sygn>();
        sygn.Rock = rock;
        sygn.rockChild = rockChild;
        sygn.BrokenRock = Obj("BrokenRock", null, false);
        sygn.Music = music;
        sygn.Portal = portalObj;

        // Restart, Pause and Restarter have no collider, so no contact reaches them; taps and
        // their own frames do. Restart shares Loading with the portal, and Restarter shares
        // Controls with the hero.
        Obj("Restart").AddComponent<Restart>().Loading = loading;
        Obj("Pause").AddComponent<Pause>().pauseMenu = Obj("PauseMenu", canvas, false);
        Body("TutorTrigger").AddComponent<TutorTrigger>().Tutor = Obj("Tutor", canvas, false);
        Restarter restarter = Obj("Restarter").AddComponent<Restarter>();
        restarter.Player = player;
        restarter.Controls = controls;
        restarter.Camera = camera;
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        // A null parent leaves the object at the root; an inactive parent makes it inactive in the
        // hierarchy whatever its own flag.
        var obj = new GameObject(name) { tag = tag };
        obj.transform.parent = parent?.transform;
        obj.SetActive(active);
        return obj;
    }

    // An object that touches others; trigger zones are triggers, solid things are not.
    static GameObject Body(string name, GameObject parent = null, bool trigger = true, string tag = "Untagged", bool active = true)
    {
        GameObject obj = Obj(name, parent, active, tag);
        // A base Collider is enough, since Contact looks only for some Collider and its isTrigger;
        // a default Body is a trigger.
        obj.AddComponent<Collider>().isTrigger = trigger;
        return obj;
    }

    static GameObject At(GameObject obj, float x, float y, float z)
    {
        // Returns the same object so placement can wrap a creation call, as in At(Obj(...), 0, 1,
        // 1).
        obj.transform.position = new Vector3(x, y, z);
        return obj;
    }
}
