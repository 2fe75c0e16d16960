using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BuildTests : GameTest
{
    [Fact]
    public void LoadGameOpensTheThemeOfTheSelectedLevelThroughLoading()
    {
        PlayerPrefs.SetInt(MyGamePrefs.SelectedGameMode, 0);
        PlayerPrefs.SetInt(MyGamePrefs.Selected_Level, 12);
        Do("tap MenuManager.LoadGame");
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Assert.Equal("F_Theme_3", LoadingManager.SceneName);
    }

    [Fact]
    public void CoinPackRequestReachesBillingWhichAnswersUnpaid()
    {
        int before = Coins;
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack1, null);
        Engine.Frame();
        Assert.Contains("com.example.game.coinpack1", Log.ToString());
        Assert.Contains("NOT PAID", Log.ToString());
        Assert.Equal(before, Coins);
    }
}
