/*
 * Checks on quality scene "o" that Increase raises the level from 3 to 4 and saves it to prefs,
 * and that Continue loads theintro.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void QualityScreenIncreaseRaisesTheLevelAndStoresIt()
	{
		Play.Start("o");
		Play.Wait(0.6f);
		Assert.NotNull(Play.Drawn("Welcome to the Gluddle Beta! Set quality level if you like: 3 Good"));
		Play.Press("Increase");
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Assert.Equal(4, PlayerPrefs.GetInt("SetQualityOnAndroid"));
		Play.Press("Continue");
		Assert.Equal("theintro", Application.loadedLevelName);
	}
}
