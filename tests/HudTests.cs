/*
 * Checks the HUD singleton: tips chosen by the current language, enemy indicators placed under the
 * HUD camera, and progress bars that stack downward and close gaps when one is removed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : Play
{
	static ManagerHUD Hud { get { return ManagerHUD.instance; } }

	[Fact]
	public void TipsFollowTheLanguageAndIndicatorsComeAndGo()
	{
		Hud.ShowTip(HUDTipType.Jump);
		Hud.ShowTip(HUDTipType.DashDown);
		// Showing a second tip while one is up leaves the first shown and the second hidden.
		Assert.True(Hud.jumpTip[0].activeSelf);
		Assert.False(Hud.dashDownTip[0].activeSelf);
		Hud.HideTip();
		Assert.False(Hud.jumpTip[0].activeSelf);
		GameTextsManager.instance.CurrentLanguage = Language.Arabic;
		Hud.ShowTip(HUDTipType.DashDown);
		// With Arabic selected, the tip at index 1 is the one expected to show.
		Assert.True(Hud.dashDownTip[1].activeSelf);

		GameObject indicator = Hud.CreatEnemyIndicator(new Vector3(5, 1, 0));
		Assert.Equal(Hud.hudCamera.transform, indicator.transform.parent);
		Assert.Equal(new Vector3(5, 1, 0), indicator.transform.localPosition);
		Hud.RemoveEnemyIndicator(indicator);
		Assert.False(indicator.activeInHierarchy);
	}

	[Fact]
	public void ProgressBarsStackAndTheOthersCloseUpWhenOneGoes()
	{
		tk2dUIProgressBar[] bars = { Hud.CreatProgressBar(), Hud.CreatProgressBar(), Hud.CreatProgressBar() };
		Wait(1);
		// Bars stack 1.5 units apart, starting at -4.5.
		Assert.Equal(new[] { -4.5f, -6f, -7.5f }, Heights(bars));
		Assert.True(bars.All(b => b.gameObject.activeInHierarchy));
		Hud.RemoveProgressBar(bars[0]);
		Wait(1);
		// The two remaining bars move up into the freed slots.
		Assert.Equal(new[] { -4.5f, -6f }, Heights(bars.Skip(1)));
		// While a new bar slides in, a removal waits for the slide to end.
		tk2dUIProgressBar last = Hud.CreatProgressBar();
		Hud.RemoveProgressBar(bars[1]);
		Wait(0.1f);
		// A destroyed Unity object converts to false, so this checks that bars[1] still exists.
		Assert.True(bars[1]);
		Wait(1);
		Assert.False(bars[1]);
		Hud.RemoveProgressBar(last);
		Wait(0.6f);
		Assert.Equal(new[] { -4.5f }, Heights(new[] { bars[2] }));
		Assert.Equal(1, Hud.progressBarsParent.childCount);
	}

	static float[] Heights(System.Collections.Generic.IEnumerable<tk2dUIProgressBar> bars)
	{
		// Rounding to two places stops small float error in the positions from failing the exact
		// comparisons.
		return bars.Select(b => (float)System.Math.Round(b.transform.localPosition.y, 2)).ToArray();
	}
}
