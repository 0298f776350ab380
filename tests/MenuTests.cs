/*
 * Drives the game with scripted clicks, key presses, messages and frame steps through Game, then
 * checks the loaded level, PlayerPrefs values, scene objects and the ads, url and audio log text
 * the commands return. Tests set up with Game.Start or Game.ToLevel, and each later command
 * depends on the scene and saved values the earlier ones leave.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayOpensTheColourShop()
	{
		Game.Start();
		Game.Run("click play");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("VehicleSelection", Application.loadedLevelName);
	}

	[Fact]
	public void MenuLinksAdsAndExitDialog()
	{
		var start = Game.Start();
		// Start must log banner init, the two interstitial loads and the banner show as one
		// contiguous block in that order.
		Assert.Contains("[ads] initBanner banner\n[ads] loadAd interstitialOnGpEnd\n[ads] loadAd interstitialOnExit\n[ads] showBanner", start);
		var links = Game.Run("click moreapps", "click feedback");
		Assert.Contains("[url] market://search?q=pub:Publisher", links);
		Assert.Contains("[url] mailto:feedback@example.com", links);

		// Escape on the menu shows the exit interstitial and replaces the menu buttons with
		// ExitDialog; No restores them, Yes sets Engine.Quit.
		Assert.Contains("[ads] showAd interstitialOnExit", Game.Run("key Escape"));
		Assert.NotNull(Game.Find("ExitDialog"));
		Assert.Null(Game.Find("play"));
		Assert.Null(Game.Find("moreapps"));
		Assert.Null(Game.Find("feedback"));
		Game.Run("send mainmenu No");
		Assert.Null(Game.Find("ExitDialog"));
		Assert.NotNull(Game.Find("play"));
		Assert.NotNull(Game.Find("feedback"));
		Game.Run("key Escape", "send mainmenu Yes");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void MenuShowsTheGameEndAdAfterALevel()
	{
		// Isabck is cleared before each ToLevel; both routes back to level 0 (the main button and
		// a Btn_Main message to hdCamera) must show the game-end ad, and the second must also
		// leave Time.timeScale at 1.
		mainmenu.Isabck = false;
		Game.ToLevel();
		Assert.Contains("[ads] showAd interstitialOnGpEnd", Game.Run("click pause", "click main"));
		Assert.Equal(0, Application.loadedLevel);

		mainmenu.Isabck = false;
		Game.ToLevel();
		Assert.Contains("[ads] showAd interstitialOnGpEnd", Game.Run("click pause", "send hdCamera Btn_Main"));
		Assert.Equal((0, 1f), (Application.loadedLevel, Time.timeScale));
	}

	[Fact]
	public void ColourShopBrowsesColoursAndPrices()
	{
		Game.Start();
		Game.Run("click play", "frames 30");
		// The score is written after the shop has run 30 frames, so one more frame is needed
		// before cash shows it.
		PlayerPrefs.SetInt("score", 700);
		Game.Run("frames 1");
		Assert.Null(Game.Find("previous"));
		Assert.Equal("700", Game.Find("cash").GetComponent<TextMesh>().text);
		var body = Game.Find("body").renderer.material;
		var price = Game.Find("price").GetComponent<TextMesh>();
		// Prices rise by 5000 per colour: black 0, green 5000, red 10000, yellow 15000; previous
		// is hidden on the first colour and next on the last.
		Assert.Equal(("black", "0"), (body.mainTexture.name, price.text));
		Game.Run("click next");
		Assert.Equal(("green", "5000"), (body.mainTexture.name, price.text));
		Game.Run("click next");
		Assert.Equal(("red", "10000"), (body.mainTexture.name, price.text));
		Game.Run("click next");
		Assert.Equal(("yellow", "15000"), (body.mainTexture.name, price.text));
		Assert.Null(Game.Find("next"));
		Game.Run("click previous");
		// VehicleColor counts from 1 in browse order, so red, the third colour, is 3.
		Assert.Equal((3, "red"), (PlayerPrefs.GetInt("VehicleColor"), body.mainTexture.name));

		Game.Run("key Escape", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Game.Run("click play", "click back", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ColourShopSellsAtAScoreThatCoversThePrice()
	{
		Game.Start();
		PlayerPrefs.SetInt("score", 15000);
		// Buying green for 5000 from 15000 leaves 10000, sets isBuyGreen to 1, keeps green at 0
		// and moves to level 2.
		Game.Run("click play", "frames 30", "click next", "click select");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal((10000, 0, 1), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("green"), PlayerPrefs.GetInt("isBuyGreen")));

		Game.Run("key Escape", "frames 30", "click next");
		// An owned colour then shows price 0, and red at 10000 spends the remaining 10000 exactly.
		Assert.Equal("0", Game.Find("price").GetComponent<TextMesh>().text);
		Game.Run("click next", "click select");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal((0, 0, 1), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("red"), PlayerPrefs.GetInt("isBuyRed")));

		// Yellow at 15000 with score 0 stays on level 1, saves nothing and shows locked, which is
		// gone after 30 frames.
		Game.Run("key Escape", "frames 30", "click next", "click next", "click next", "click select");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Game.Find("locked"));
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("isBuyYellow")));
		Game.Run("frames 30");
		Assert.Null(Game.Find("locked"));
	}

	[Fact]
	public void LevelSelectionOpensTheSavedLevels()
	{
		Game.Start();
		var ads = Game.Run("click play", "click select");
		Assert.Contains("[ads] loadAd interstitialOnSelection\n", ads);
		Assert.Contains("[ads] showAd interstitialOnSelection\n", ads);
		// With no saved progress LevelOpen becomes 1; an open level has its collider on and sprite
		// off, a closed one the reverse, so clicking Level2 logs nothing and stays on level 2.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
		Assert.True(Game.Find("Level1").GetComponent<BoxCollider>().enabled);
		Assert.False(Game.Find("Level1").GetComponent<SpriteRenderer>().enabled);
		Assert.False(Game.Find("Level2").GetComponent<BoxCollider>().enabled);
		Assert.True(Game.Find("Level2").GetComponent<SpriteRenderer>().enabled);
		Assert.Equal("", Game.Run("click Level2"));
		Assert.Equal(2, Application.loadedLevel);

		Assert.Contains("[audio] button", Game.Run("click back"));
		Assert.Equal(1, Application.loadedLevel);
		PlayerPrefs.SetInt("LevelOpen", 21);
		Game.Run("click select");
		// A saved LevelOpen of 21 is clamped to 20 on entering selection.
		Assert.Equal(20, PlayerPrefs.GetInt("LevelOpen"));
		Assert.True(Game.Find("Level20").GetComponent<BoxCollider>().enabled);
		Game.Run("key Escape", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		Game.Run("click select");
		Assert.Contains("[audio] button", Game.Run("click Level2"));
		// Once open, clicking Level2 plays the button sound and loads scene 4, named Level2.
		Assert.Equal((4, "Level2"), (Application.loadedLevel, Application.loadedLevelName));
	}
}
