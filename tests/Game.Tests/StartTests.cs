using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void MenuOpensPaysTheWelcomeOnceAndTheTutorialFighterWalksIn()
    {
        string menu = Show();
        Assert.Contains("scene: Menu", menu);
        Assert.Contains("coins: 0", menu);
        Assert.Contains("open: MainMenu", menu);

        Do("wait 3");
        Assert.Contains("WelcomePopup", Show());
        Do("tap Tween_Welcome.Tween_Out", "wait 2");
        Assert.Equal(500, Coins);
        Assert.DoesNotContain("WelcomePopup", Show());
        Assert.Contains("toast: Congratulations you Got Welcome Reward of 500 Cash!", Log.ToString());

        Do("tap MenuManager.CheckForTutorial", "wait 3");
        Assert.Equal("F_Theme_4", SceneManager.GetActiveScene().name);
        Assert.Contains("[Scene] Loading", Log.ToString());
        Assert.Contains("AI_Tutorial(Clone) x=1.2 health=100 AI_Idle", Show());

        Relaunch();
        Do("wait 3");
        Assert.Equal(500, Coins);
        Assert.Contains("open: MainMenu", Show());
        Assert.DoesNotContain("WelcomePopup", Show());
    }
}
