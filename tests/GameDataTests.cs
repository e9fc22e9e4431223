/*
 * Pins the GameData bet helpers to fixed values: stepping up the bet ladder, wrapping from its
 * top, clamping the bet number and capping the line count at five.
 */
using Xunit;

public class GameDataTests
{
    [Fact]
    public void Next_bet_steps_up_the_ladder_and_wraps()
    {
        Assert.Equal(20f, GameData.next_bet(10, 2));
        Assert.Equal(2f, GameData.next_bet(200, 2));
        Assert.Equal(1f, GameData.next_bet(500, 1));
        // An off-ladder bet of 6 with step 2 is expected to give 200.
        Assert.Equal(200f, GameData.next_bet(6, 2));
    }

    [Fact]
    public void Bet_number_is_clamped_and_lines_reach_five()
    {
        Assert.Equal(600f, GameData.bet_by_num_and_levelup(9, 1));
        Assert.Equal(30f, GameData.bet_by_num_and_levelup(3, 1));
        Assert.Equal(0, GameData.max_lines(0));
        Assert.Equal(5, GameData.max_lines(7));
    }
}
