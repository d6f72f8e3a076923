using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void DamageRules()
    {
        Load(1);
        Play("touch ThirdPersonController EnemyDamage", "touch ThirdPersonController EnemyDamage");
        Assert.Equal(2, Player.PlayerHP); // no HP lost while down
        Play("tap Hit", "wait 0.2");
        Assert.False(Shown("Hit")); // no hit collider while down
        Play("wait 3");
        Player.PlayerHP = 1;
        Play("touch ThirdPersonController EnemyDamage");
        Assert.False(PlayerAnimator.GetBool("fall")); // the fall only at HP 1 or more
        Assert.Null(Obj("FallEffect(Clone)"));
        Assert.True(Shown("Lose"));
    }

    [Fact]
    public void WaterLosesAtOnce()
    {
        Load(1);
        Play("touch ThirdPersonController Water");
        Assert.Equal(0, Player.PlayerHP);
        Assert.True(Shown("Lose"));
        Assert.NotNull(Obj("SplashEffect(Clone)"));
    }

    [Fact]
    public void TheRockHurtsOnlyWhileRolling()
    {
        Load(1);
        Play("touch Rock ThirdPersonController");
        Assert.Equal(3, Player.PlayerHP);
        Play("touch ThirdPersonController RockStarter", "touch Rock Sygn", "touch Rock ThirdPersonController");
        Assert.Equal(3, Player.PlayerHP);
    }

    [Fact]
    public void LastLevelStartsFromSaveAndWrapsProgress()
    {
        PlayerPrefs.SetInt("levelmanager", 3);
        Load(0);
        Play("tap cliclStart", "wait 0.1");
        Assert.Equal(4, Application.loadedLevel);
        Play("touch ThirdPersonController RockStarter", "touch Rock Sygn", "wait 4", "tap NextLevel", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("levelmanager"));
        // The build holds no scene after the fourth level, so the engine stays where it is.
        Assert.Equal(4, Application.loadedLevel);
        Assert.Contains("scene 5 couldn't be loaded", Output.ToString());
    }

    [Fact]
    public void KeyLShowsTheTutorialAgain()
    {
        Load(1);
        Play("touch ThirdPersonController TutorTrigger", "key L", "tap restart", "wait 0.06");
        Play("touch ThirdPersonController TutorTrigger");
        Assert.True(Shown("Tutor"));
    }
}
