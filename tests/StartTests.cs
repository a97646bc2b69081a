using Xunit;

public class StartTests : GameTest
{
	// The start loads the saved player and shows the main menu; menus stack and pop; the
	// back key goes to the menu on top
	[Fact]
	public void StartLoadsThePlayerAndTheMenusStack()
	{
		Save(1234, 7);
		StartGame();
		Assert.Same(Manager.m_MenuMain, Manager.CurrentMenu);
		Assert.Equal(1234, GameData.CoinsToSpend);
		Assert.Equal(7, GameData.GemsToSpend);

		Tap(Manager.m_MenuMain.Shop);
		Assert.Same(Manager.m_MenuShop, Manager.CurrentMenu);
		Assert.False(Manager.m_MenuMain.IsPanelShowing());

		Back();
		Assert.Same(Manager.m_MenuMain, Manager.CurrentMenu);
		Assert.True(Manager.m_MenuMain.IsPanelShowing());
		Assert.False(Manager.m_MenuShop.IsPanelShowing());
	}
}
