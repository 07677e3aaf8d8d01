using Xunit;

public class SmokeTests
{
	[Fact]
	public void NewGameConfirmShowsTheMap()
	{
		Scenes.Game();
		Scenes.Run("click UIRoot/MainMenu-View/NewGame-Button", "click UIRoot/MessageWindow/Window(Clone)/OKButton");
		Assert.Equal("Stage 1", Scenes.Get<UILabel>("UIRoot/Map-View/Stage-Label").text);
	}
}
