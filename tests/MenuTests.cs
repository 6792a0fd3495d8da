/*
 * Builds the example's menu and drives MenuMouseover through SendMessage and direct calls. It
 * checks the cursor after the first frame, the hover state kept in MainMenuController, panels
 * opening with Return and closing together, and the scene, quit and console records.
 */
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest {
	[Fact]
	public void HoverShowsOnlyItsEntryAndStoresItsIndex() {
		MenuMouseover[] entries = Program.BuildMenu();
		// This entry lies outside the menu, with no panels and a text that is not in main;
		// hovering it stores -1.
		MenuMouseover outside = new GameObject("Back").AddComponent<MenuMouseover>();
		outside.myText = new GameObject("Back text");
		// The cursor is set false first, so the check shows that a Start on the first frame turns
		// it on.
		Cursor.visible = false;
		Engine.Frame(0);
		Assert.True(Cursor.visible);

		MainMenuController menu = GameObject.Find("Canvas").GetComponent<MainMenuController>();
		// Entry 0's text is switched on first, so the check shows that hovering entry 1 hides it.
		entries[0].myText.SetActive(true);
		entries[1].gameObject.SendMessage("ShowText");
		Assert.Equal(new[] { false, true, false }, menu.main.ConvertAll(text => text.activeSelf));
		Assert.Equal(1, menu.MenuLocation);
		entries[1].gameObject.SendMessage("HideText");
		Assert.False(entries[1].myText.activeSelf);
		outside.gameObject.SendMessage("ShowText");
		Assert.Equal(-1, menu.MenuLocation);
	}

	[Fact]
	public void PanelsOpenWithReturnAndCloseTogether() {
		MenuMouseover entry = Program.BuildMenu()[0];
		string[] shows = { "ShowAbout", "ShowControls", "ShowCredits" };
		for (int i = 0; i < 3; i++) {
			entry.gameObject.SendMessage(shows[i]);
			Assert.Equal(new[] { i == 0, i == 1, i == 2, true }, new[] { entry.About.activeSelf, entry.Controls.activeSelf, entry.Credits.activeSelf, entry.Return.activeSelf });
			entry.ReturnMenu();
			Assert.DoesNotContain(true, new[] { entry.About.activeSelf, entry.Controls.activeSelf, entry.Credits.activeSelf, entry.Return.activeSelf });
		}
		entry.gameObject.SendMessage("CloseMenu");
		Assert.False(entry.menu.activeSelf);
	}

	[Fact]
	public void NavigationLoadsScenesQuitsAndLogs() {
		MenuMouseover entry = Program.BuildMenu()[0];
		entry.Play();
		Assert.Equal("PLAYME", Engine.scene);
		entry.gameObject.SendMessage("GoToMain");
		Assert.Equal("Main Menu", Engine.scene);
		entry.quitGame();
		Assert.True(Engine.quit);
		Assert.Equal("Test" + System.Environment.NewLine, Output(() => entry.gameObject.SendMessage("Testy")));
	}
}
