/*
 * SetTotalCash adds to the saved total, 300 then 200 giving 500, and consuming 800 stops at zero.
 */
using Xunit;

public class ConstantsTests
{
    [Fact]
    public void TotalCashAddsAndNeverGoesBelowZero()
    {
        Game.StartAt("MainMenu");
        Constants.SetTotalCash(300);
        Constants.SetTotalCash(200);
        Assert.Equal(500, Game.Cash);
        Constants.ConsumeTotalCash(800);
        Assert.Equal(0, Game.Cash);
    }
}
