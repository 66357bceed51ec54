/*
 * Checks the nut scene's rules directly by setting fields and calling the scene's methods, without
 * going through menu taps. It covers throw pacing per score band, clock formatting and rollover,
 * storing the timed best, and how long crack and minus-ten copies last.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Game
{
	public RuleTests() => Host.Load("nuts");

	static NutHit hit => Find("NutHit").GetComponent<NutHit>();

	/// <summary>
	/// Rerolls 300 times. The smallest rate must lie within 0.02 above low and the largest within
	/// 0.02 below high, so both ends of the band are actually reached. For example, .7 to .8 needs
	/// a minimum in [.7, .72] and a maximum in [.78, .8]. A (1, 1) band forces exactly 1.
	/// </summary>
	static void AssertBand(Action reroll, Func<float> rate, float low, float high)
	{
		var rates = Enumerable.Range(0, 300).Select(_ => { reroll(); return rate(); }).ToList();
		Assert.InRange(rates.Min(), low, low + 0.02f);
		Assert.InRange(rates.Max(), high - 0.02f, high);
	}

	[Fact]
	public void ThrowPacingFollowsTheScoreBands()
	{
		var classic = Find("classicLevel").GetComponent<NutThrow>();
		// Score 19, one below the first listed band, keeps a fixed rate of 1.
		foreach (var (score, low, high) in new[] { (19, 1f, 1f), (20, .7f, .8f), (35, .6f, .7f), (50, .5f, .6f), (70, .4f, .5f), (85, .3f, .4f), (110, .2f, .3f), (140, .1f, .2f) })
		{
			NutHit.score = score;
			AssertBand(classic.ThrowNutsRateOne, () => classic.timeRate, low, high);
		}
		var timed = Find("timeLevel").GetComponent<TimeNutThrow>();
		// The timed mode uses its own thresholds, starting from 25.
		foreach (var (score, low, high) in new[] { (24, 1f, 1f), (25, .6f, .8f), (40, .5f, .8f), (60, .4f, .7f), (80, .3f, .6f), (95, .2f, .5f), (150, .2f, .4f), (180, .2f, .3f) })
		{
			NutHit.timeScore = score;
			AssertBand(timed.ThrowNutsRateOne, () => timed.timeRate, low, high);
		}
	}

	[Fact]
	public void ClocksRollOverAndPadWithALeadingZero()
	{
		var h = hit;
		h.timeLevelActive = true;
		// 1 minute 0 seconds rolls over to 0 : 59. Seconds are padded to two digits and rounded,
		// so 9.6 shows 10. Reaching 0 : 00 ends the round.
		foreach (var (minutes, seconds, shown) in new[] { (1f, 0f, "0 : 59"), (0f, 7.3f, "0 : 07"), (0f, 9.6f, "0 : 10"), (0f, 0f, "0 : 00") })
		{
			(h.Minutes, h.Seconds) = (minutes, seconds);
			h.FixedUpdate();
			Assert.Equal(shown, h.time.text);
		}
		Assert.False(h.timeLevelActive);
		Assert.True(h.GameOverGUI.enabled);

		var clock = Find("clock").GetComponent<timeCount>();
		// timeCount writes its clock without spaces and rounds the same way: 8.6 shows 09.
		foreach (var (minutes, seconds, shown) in new[] { (1f, 0f, "0:59"), (1f, 8.6f, "1:09"), (0f, 0f, "0:00") })
		{
			(clock.Minutes, clock.Seconds) = (minutes, seconds);
			clock.Update();
			Assert.Equal(shown, clock.time.text);
		}
	}

	[Fact]
	public void ATimedBestIsStoredOnlyWhenBeaten()
	{
		PlayerPrefs.SetInt("TimeHighScore", 5);
		NutHit.timeScore = 3;
		hit.SetHighScoreTime();
		Assert.Equal(5, PlayerPrefs.GetInt("TimeHighScore"));
		Assert.False(hit.ifnewBest);
		Assert.Equal("Best :   5", hit.timeGuiHighScore.text);
		NutHit.timeScore = 6;
		hit.SetHighScoreTime();
		Assert.Equal(6, PlayerPrefs.GetInt("TimeHighScore"));
		Assert.True(hit.ifnewBest);
	}

	[Fact]
	public void CrackAndMarkerCopiesGoAfterTheirTime()
	{
		Tap("mwalnut");
		// The crack copy lasts about three seconds: it is still present at 2.9 and gone by 3.0.
		Host.Run(2.9f);
		Assert.Contains(Host.Objects, o => o.name == "crack(Clone)");
		Host.Run(0.1f);
		Assert.DoesNotContain(Host.Objects, o => o.name == "crack(Clone)");

		Host.Run(1.5f);
		Tap("swalnut");
		Host.Run(1.5f);
		GameObject Marked() => Host.Objects.FirstOrDefault(o => o.GetComponent<timeChestnut>() != null && Math.Abs(o.transform.position.y) < 4);
		Assert.True(Until(() => Marked() != null, 10));
		TapOn(Marked());
		// The minus-ten copy shown after tapping a marked nut lasts about a second after the tap.
		Host.Run(0.98f);
		Assert.Contains(Host.Objects, o => o.name == "minusTen(Clone)");
		Host.Run(0.02f);
		Assert.DoesNotContain(Host.Objects, o => o.name == "minusTen(Clone)");
	}
}
