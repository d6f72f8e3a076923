/*
 * Plays the game's main jobs end to end through the scenes and the event lines that Program.Handle
 * reads: taps, touches and leaves between two named objects, waits, runs, jumps and keys. Each
 * test loads a scene through GameTest, plays a few events, then checks what changed: active flags,
 * components, velocities, PlayerPrefs and the console text. Several timings are checked from both
 * sides, once just before and once just after the expected change, so a delay that grows or
 * shrinks fails. Where a later state is needed, a field on the player such as Coins is set
 * directly instead of replaying every step. The static engine state is shared, so each test
 * depends on the reset in GameTest's constructor.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the game, played through the example's scenes and events.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void MenuStartLoadsTheSavedLevel()
    {
        // Load has already played 0.06 s. The tap only shows the loading screen while scene 0
        // stays loaded, and the next 0.1 s lets the switch happen. With an empty save the menu
        // leads to scene 1, just as a saved 3 leads to scene 4 in RuleTests.
        Load(0);
        Play("tap cliclStart");
        Assert.True(Shown("Loading"));
        Assert.Equal(0, Application.loadedLevel);
        Play("wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(Obj("ThirdPersonController"));
    }

    [Fact]
    public void HitKnocksTheEnemyOffAndPushesTheProp()
    {
        Load(1);
        // The two waits bracket the Hit collider's delay: it is still hidden 0.16 s after the tap
        // and shown by 0.18 s.
        Play("tap Hit", "wait 0.16");
        Assert.False(Shown("Hit"));
        Play("wait 0.02");
        Assert.True(Shown("Hit"));
        // Touching the enemy's hit zone turns off its damage zone and its path finding, turns on
        // its sound, and pushes both the enemy and the barrel along +z.
        Play("touch Hit EnemyHitZone", "touch Hit Barrel");
        GameObject enemy = Obj("Enemy");
        Assert.False(Shown("EnemyDamage"));
        Assert.False(enemy.GetComponent<Enemy_PathFinder>().enabled);
        Assert.True(enemy.GetComponent<AudioSource>().enabled);
        Assert.True(enemy.GetComponent<Rigidbody>().velocity.z > 0);
        Assert.True(Obj("Barrel").GetComponent<Rigidbody>().velocity.z > 0);
        // Counted from the tap: the collider is off again by 0.28 s, the HitEffect clone is gone
        // by 1.18 s, and the enemy lasts past that but is removed by 5.18 s.
        Play("wait 0.1");
        Assert.False(Shown("Hit"));
        Play("wait 0.9");
        Assert.Null(Obj("HitEffect(Clone)"));
        Assert.NotNull(Obj("Enemy"));
        Play("wait 4");
        Assert.Null(Obj("Enemy"));
    }

    [Fact]
    public void BoxIsPickedUpAndThrown()
    {
        Load(1);
        // Walking into the box shows the action button. The pick collider touches the box 0.2 s
        // after the tap, and the loose box is then replaced by the carried one.
        Play("touch ThirdPersonController Box");
        Assert.True(Shown("ActionBtn"));
        Play("tap Pick", "wait 0.2", "touch Pick Box");
        Assert.True(PlayerAnimator.GetBool("Carry"));
        Assert.True(Shown("CarriedBox"));
        Assert.Null(Obj("Box"));
        // A second Pick tap throws. The carried box hides, and a BoxPrefab clone tagged
        // Throwing_obj flies along +z. That clone knocks the enemy out just as a hit does, and it
        // is gone within 5 s.
        Play("wait 0.5", "tap Pick", "wait 0.2");
        GameObject thrown = Obj("BoxPrefab(Clone)");
        Assert.Equal("Throwing_obj", thrown.tag);
        Assert.True(thrown.GetComponent<Rigidbody>().velocity.z > 0);
        Assert.False(Shown("CarriedBox"));
        Assert.False(PlayerAnimator.GetBool("Carry"));
        Play("touch BoxPrefab(Clone) EnemyHitZone");
        Assert.False(Shown("EnemyDamage"));
        Assert.False(Obj("Enemy").GetComponent<Enemy_PathFinder>().enabled);
        Play("wait 5");
        Assert.Null(Obj("BoxPrefab(Clone)"));
    }

    [Fact]
    public void CoinsCountAndShowStars()
    {
        Load(1);
        Play("touch ThirdPersonController Coin1");
        Assert.Equal("1", Obj("CoinsText").GetComponent<Text>().text);
        Assert.Null(Obj("Coin1"));
        Assert.NotNull(Obj("PickEffect(Clone)"));
        Play("wait 2");
        Assert.Null(Obj("PickEffect(Clone)"));
        // Worked numbers: 19 plus one coin makes 20, which shows Star2 but not Star3; 35 plus one
        // makes 36, which shows Star3. So Star3 needs more than 20 and at most 36.
        Player.Coins = 19;
        Play("touch ThirdPersonController Coin2");
        Assert.True(Shown("Star2"));
        Assert.False(Shown("Star3"));
        Player.Coins = 35;
        Play("touch ThirdPersonController Coin3");
        Assert.True(Shown("Star3"));
    }

    [Fact]
    public void EnemyKnocksDownThenLoses()
    {
        Load(1);
        // HP starts at 3, as RuleTests shows. The first touch makes it 2, starts a two-second fall
        // and spawns a FallEffect that lasts under 3 s.
        Play("touch ThirdPersonController EnemyDamage");
        Assert.Equal(2, Player.PlayerHP);
        Assert.True(PlayerAnimator.GetBool("fall"));
        Assert.NotNull(Obj("FallEffect(Clone)"));
        Play("wait 2");
        Assert.False(PlayerAnimator.GetBool("fall"));
        Play("wait 1");
        Assert.Null(Obj("FallEffect(Clone)"));
        // The second touch comes at 3 s. The fall is still on at 4.9 s, so its timer starts at its
        // own touch. The third touch at 5 s takes HP from 1 to 0 and ends the level.
        Play("touch ThirdPersonController EnemyDamage", "wait 1.9");
        Assert.True(PlayerAnimator.GetBool("fall")); // each fall lasts its own two seconds
        Play("wait 0.1", "touch ThirdPersonController EnemyDamage");
        Assert.Equal(0, Player.PlayerHP);
        Assert.True(Shown("Lose"));
        Assert.False(Shown("Controls"));
        Assert.True(Shown("OuchSound"));
        Assert.Null(Obj("CameraTarget"));
    }

    [Fact]
    public void MovementSoundsAndAirPush()
    {
        Load(1);
        Rigidbody body = Obj("ThirdPersonController").GetComponent<Rigidbody>();
        // A second of running shows the footstep sound. In the air it gives way to the jump sound,
        // and landing brings the footsteps back.
        Play("run 1");
        Assert.True(Shown("FootSteps"));
        Play("jump", "wait 0.1");
        Assert.False(Shown("FootSteps"));
        Assert.True(Shown("JumpSound"));
        Assert.True(Obj("ThirdPersonController").transform.position.z > 0);
        float push = body.velocity.z;
        Play("land");
        Assert.False(Shown("JumpSound"));
        Assert.True(Shown("FootSteps"));
        // The same time in the air at twice the frame rate pushes as far.
        EngineHost.FrameStep = 0.01f;
        // Measuring from before keeps velocity left over from the first jump out of the
        // comparison, which holds to three decimals. FrameStep is put back to 0.02 before the
        // assert.
        float before = body.velocity.z;
        Play("jump", "wait 0.1");
        EngineHost.FrameStep = 0.02f;
        Assert.Equal(push, body.velocity.z - before, 3);
    }

    [Fact]
    public void PlatformCarriesThePlayer()
    {
        Load(1);
        Transform hero = Obj("ThirdPersonController").transform;
        // Each platform touched becomes the player's parent, so the platform carries the player.
        // The parent setter keeps the world pose on each change. Leaving the last platform returns
        // the player under Player, not to no parent.
        Play("touch ThirdPersonController platform (1)");
        Assert.Same(Obj("platform (1)").transform, hero.parent);
        Play("leave ThirdPersonController platform (1)", "touch ThirdPersonController platform");
        Assert.Same(Obj("platform").transform, hero.parent);
        Play("leave ThirdPersonController platform");
        Assert.Same(Obj("Player").transform, hero.parent);
    }

    [Fact]
    public void BallTakesCoinsBreaksHousesAndSlowsTime()
    {
        Load(1);
        // Touching BallTransform hides the player and activates the ball at height 0, rolling
        // along +z, with CameraTarget moved under it.
        Play("touch ThirdPersonController BallTransform");
        GameObject ball = Obj("Chungus Ball");
        Assert.True(ball.activeSelf);
        Assert.False(Shown("ThirdPersonController"));
        Assert.Equal(0, ball.transform.position.y, 3);
        Assert.True(ball.GetComponent<Rigidbody>().velocity.z > 0);
        Assert.Same(ball.transform, Obj("CameraTarget").transform.parent);
        Play("touch Chungus Ball Coin1", "touch Chungus Ball House");
        Assert.Null(Obj("Coin1"));
        Assert.Null(Obj("House"));
        Assert.NotNull(Obj("BrokenHouse(Clone)"));
        // SlowMo sets timeScale to 0.4, swaps Main Camera for SlowCamera and hides the Canvas.
        // Leaving restores a timeScale of 1 and the Canvas.
        Play("touch Chungus Ball SlowMo");
        Assert.Equal(0.4f, Time.timeScale);
        Assert.True(Shown("SlowCamera"));
        Assert.False(Shown("Main Camera"));
        Assert.False(Shown("Canvas"));
        Play("leave Chungus Ball SlowMo");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("Canvas"));
    }

    [Fact]
    public void EnemyChasesItsWaypointAndThePlayer()
    {
        Load(1);
        Transform enemy = Obj("Enemy").transform;
        Transform waypoint = Obj("Waypoint").transform;
        // After a second the enemy has moved past z 12 at height 1.67. While the player touches
        // the enemy, the Waypoint sits under the player at y 0.67 and z 0, so the enemy heads for
        // the player. Leaving returns it under Waypoints, and z stays 0 because the parent setter
        // keeps the world pose.
        Play("wait 1");
        Assert.True(enemy.position.z > 12);
        Assert.Equal(1.67f, enemy.position.y, 3);
        Play("touch ThirdPersonController Enemy");
        Assert.Same(Obj("ThirdPersonController").transform, waypoint.parent);
        Assert.Equal(0.67f, waypoint.position.y, 3);
        Assert.Equal(0f, waypoint.position.z, 3);
        Play("leave ThirdPersonController Enemy");
        Assert.Same(Obj("Waypoints").transform, waypoint.parent);
        Assert.Equal(0f, waypoint.position.z, 3);
    }

    [Fact]
    public void BoulderChaseRunsToTheSign()
    {
        Load(1);
        GameObject rock = Obj("Rock");
        // RockStarter starts the rock's animations and sound, while Music stays hidden until the
        // rock has rolled for a second. The rolling rock loses the game on touching the player.
        // Sygn stops it, swaps RockModel for BrokenRock, and the portal shows between 3 and 4 s
        // later.
        Play("touch ThirdPersonController RockStarter");
        Assert.True(rock.GetComponent<Animator>().enabled);
        Assert.True(rock.GetComponent<AudioSource>().enabled);
        Assert.True(Obj("RockModel").GetComponent<Animator>().enabled);
        Assert.False(Shown("Music"));
        Play("wait 1", "touch Rock PushibleObj", "touch Rock House");
        Assert.True(Shown("Music"));
        Assert.True(Obj("PushibleObj").GetComponent<Animator>().enabled);
        Assert.True(Obj("PushibleObj").GetComponent<AudioSource>().enabled);
        Assert.NotNull(Obj("BrokenHouse(Clone)"));
        Play("touch Rock ThirdPersonController");
        Assert.True(Shown("Lose"));
        Play("touch Rock Sygn");
        Assert.False(rock.GetComponent<AudioSource>().enabled);
        Assert.False(Shown("RockModel"));
        Assert.True(Shown("BrokenRock"));
        Assert.False(Shown("Music"));
        Play("wait 3");
        Assert.Null(Obj("BrokenRock"));
        Assert.False(Shown("Portal"));
        Play("wait 1");
        Assert.True(Shown("Portal"));
    }

    [Fact]
    public void PortalWinsAndSavesProgress()
    {
        Load(1);
        // The 4 s wait lets the portal appear before the player walks in. The saved value is the
        // loaded scene minus one: scene 2 saves 1 and scene 1 saves 0. Key L in the menu deletes
        // the key.
        Play("touch ThirdPersonController RockStarter", "touch Rock Sygn", "wait 4", "touch ThirdPersonController Portal");
        Assert.True(Shown("Win"));
        Assert.False(Shown("Controls"));
        Play("tap NextLevel");
        Assert.True(Shown("Loading"));
        Play("wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("levelmanager"));
        Play("tap ToMenu", "key L");
        Assert.False(PlayerPrefs.HasKey("levelmanager"));
        Play("tap Level1", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(PlayerPrefs.HasKey("levelmanager"));
        Assert.Equal(0, PlayerPrefs.GetInt("levelmanager"));
    }

    [Fact]
    public void RestartReloadsTheLevel()
    {
        Load(2);
        // The restart shows an interstitial and reloads scene 2. Coin1 is back at once, but Coins
        // reads 0 only after the 0.06 s in which the new scene's start helpers run.
        Play("touch ThirdPersonController Coin1", "tap restart");
        Assert.Contains("interstitial ad shown", Output.ToString());
        Assert.NotNull(Obj("Coin1"));
        Play("wait 0.06");
        Assert.Equal(0, Player.Coins);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void PauseHoldsTimeUntilResume()
    {
        Load(1);
        // While paused, a full second passes without the Hit collider showing, so the pause holds
        // its delay; after Resume, 0.2 s is enough.
        Play("tap Hit", "tap pause", "wait 1");
        Assert.True(Shown("PauseMenu"));
        Assert.False(Shown("Hit"));
        Play("tap Resume", "wait 0.2");
        Assert.False(Shown("PauseMenu"));
        Assert.True(Shown("Hit"));
        Play("tap MoreGamesAndroid", "tap MoreGamesIOS", "tap PrivacyPolicy");
        // Each of the three links prints one line with the prefix. Splitting gives one more piece
        // than matches, hence the minus one.
        Assert.Equal(3, Output.ToString().Split("open URL: https://").Length - 1);
        // Leaving to the menu from the pause also puts timeScale back to 1.
        Play("tap pause", "tap ToMenu");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
        Play("tap Exit");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void TutorialShowsOnce()
    {
        Load(1);
        // OkBtn removes both the tutor and its trigger. The later Reset keeps the same prefs
        // folder, so the saved flag survives it.
        Play("touch ThirdPersonController TutorTrigger");
        Assert.True(Shown("Tutor"));
        Play("tap OkBtn");
        Assert.Null(Obj("Tutor"));
        Assert.Null(Obj("TutorTrigger"));
        // A restart of the game reads the saved flag back.
        EngineHost.Reset(PrefsFolder);
        Load(1);
        Play("touch ThirdPersonController TutorTrigger");
        Assert.False(Shown("Tutor"));
    }

    [Fact]
    public void SceneStartHelpers()
    {
        // Playing in two steps shows why Load waits 0.06 s: Player, Controls and Main Camera are
        // still hidden at 0.04 s but shown by 0.06 s.
        Application.LoadLevel(1);
        Play("wait 0.04");
        Assert.False(Shown("Player"));
        Assert.False(Shown("Controls"));
        Assert.False(Shown("Main Camera"));
        Assert.True(Shown("Terrain"));
        Play("wait 0.02");
        Assert.True(Shown("Player"));
        Assert.True(Shown("Controls"));
        Assert.True(Shown("Main Camera"));
        Assert.False(Shown("Terrain1"));
        // Terrain1On shows Terrain1 within 0.02 s. The rock breaking a house throws Debris along
        // +z, and the BrokenHouse clone is gone within 5 s.
        Play("touch ThirdPersonController Terrain1On", "touch Rock House", "wait 0.02");
        Assert.True(Shown("Terrain1"));
        Assert.True(Obj("Debris").GetComponent<Rigidbody>().velocity.z > 0);
        Play("wait 5");
        Assert.Null(Obj("BrokenHouse(Clone)"));
    }

    [Fact]
    public void AdsShowBannerAndInterstitial()
    {
        Load(0);
        // The menu's banner appears as soon as it loads, and the start tap shows an interstitial
        // but no video ad.
        Assert.Contains("banner ad: Youre_banner_id 320x50 at Top", Output.ToString());
        Play("tap cliclStart");
        Assert.Contains("interstitial ad shown: Youre_interstitial_id", Output.ToString());
        Assert.DoesNotContain("video ad shown", Output.ToString());
        // The 0.12 s covers the switch to level 1 and its start. The restart's 0.06 s lets the
        // reloaded scene post its own banner.
        Play("wait 0.12", "tap restart", "wait 0.06");
        // The menu's and each level start's banners, each removed with its scene.
        Assert.Equal(3, Output.ToString().Split("banner ad:").Length - 1);
        Assert.Equal(2, Output.ToString().Split("banner ad removed:").Length - 1);
    }
}
