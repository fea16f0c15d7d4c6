/*
 * Checks GameData against the empty save that Play's constructor leaves: only level one and horse
 * one start open, and the star total counts levels 0 through 100.
 */
using Xunit;

public class GameDataTests : Play
{
    [Fact]
    public void NothingSavedOpensLevelOneAndHorseOneOnly()
    {
        Assert.True(GameData.IsLevelUnlock(1));
        Assert.False(GameData.IsLevelUnlock(2));
        Assert.True(GameData.IsHorseUnlock(1));
        Assert.False(GameData.IsHorseUnlock(2));
        GameData.UnlockLevel(2);
        Assert.True(GameData.IsLevelUnlock(2));
    }

    [Fact]
    public void TotalStarsSumLevelsZeroToHundred()
    {
        GameData.SetCurrentLevelStar(0, 1);
        GameData.SetCurrentLevelStar(100, 2);
        // Level 101 is past the counted range, so its three stars are ignored and the total is 1 +
        // 2 = 3.
        GameData.SetCurrentLevelStar(101, 3);
        Assert.Equal(3, GameData.GetTotalNoOfStars());
    }
}
