using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void StartButtonStartsARunAfterTheMenuLeaves()
	{
		Do("tap startGameButton");
		Assert.Equal(GameState.MenuMain, State);
		Wait(0.5f);
		Assert.Equal(GameState.Playing, State);
		Assert.Equal("0", ManagerHUD.instance.score.text);
	}
}
