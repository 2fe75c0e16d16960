using UnityEngine;
using Xunit;

public class BuildTests : GameTest
{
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
