using UnityEngine;
using Xunit;

/// <summary>
/// Scene 0: the menu.
/// </summary>
public class MenuTests : Play
{
	[Fact]
	public void ImguiPlayOpensLevelSelectionWhoseButtonsLoadAndGoBack ()
	{
		Load (0);
		Do ("click 0.15 0.55", "click 0.05 0.7", "click 0.05 0.5");
		Assert.Equal ("True", PlayerPrefs.GetString ("Music On"));
		Do ("click 0.15 0.55", "click 0.05 0.5", "wait 0");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Contains ("sound btn_click", Said ());
	}
}
