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
}
