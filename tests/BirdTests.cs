using System.Linq;
using UnityEngine;
using Xunit;

public class BirdTests : Game
{
	birdController bird;

	public BirdTests()
	{
		Host.Load("s");
		bird = Find("bird").GetComponent<birdController>();
	}

	int Count(string name) => Host.Objects.Count(o => o.name == name);

	[Fact]
	public void FirstTapStartsTheRoundAndFlaps()
	{
		Host.Run(1);
		Assert.True(bird.rigidbody2D.isKinematic);
		Assert.Equal(0, bird.transform.position.y);
		Assert.True(bird.startObject.activeInHierarchy);
		Assert.False(throwTree.canInstantiate || move.canMove);

		Host.Touch(400, 240);
		Host.Run(0.02f);
		Assert.False(bird.rigidbody2D.isKinematic);
		Assert.False(bird.startObject.activeInHierarchy);
		Assert.True(throwTree.canInstantiate && move.canMove);
		Assert.Equal(5, bird.rigidbody2D.velocity.y, 3);
		Assert.Contains("sound: flap", Host.Printed);
	}

	[Fact]
	public void EachTapGivesTheSameLiftAndTiltsTheMesh()
	{
		Host.Touch(400, 240);
		Host.Run(0.3f);
		Assert.Equal(10, bird.mesh.eulerAngles.z);
		Host.Touch(400, 240);
		Host.Run(0.02f);
		var rising = bird.rigidbody2D.velocity.y;
		Host.Run(1);
		Assert.Equal(330, bird.mesh.eulerAngles.z);
		Assert.True(bird.rigidbody2D.velocity.y < 0);
		Host.Touch(400, 240);
		Host.Run(0.02f);
		Assert.Equal(rising, bird.rigidbody2D.velocity.y);
	}

	[Fact]
	public void RowsAreLaidOutAndNewOnesComeEveryOneAndAHalfSecondsOnceStarted()
	{
		Host.Run(1);
		Assert.Equal(new[] { 8, 8, 13 }, new[] { Count("tree(Clone)"), Count("scoreCollision(Clone)"), Count("grass(Clone)") });
		var first = Host.Objects.First(o => o.name == "tree(Clone)");
		Assert.Equal(6, first.transform.position.x);

		Host.Touch(400, 240);
		Host.Run(0.4f);
		Assert.Equal(8, Count("tree(Clone)"));
		Host.Run(0.2f);
		Assert.Equal(new[] { 9, 9, 14 }, new[] { Count("tree(Clone)"), Count("scoreCollision(Clone)"), Count("grass(Clone)") });
		Assert.Equal(6 - 2 * 0.58f, first.transform.position.x, 2);
	}

	[Fact]
	public void PassingAGateScoresAndTheBestIsKeptOnlyWhenBeaten()
	{
		FlyToTheFirstGate(bird);
		Assert.Equal("1", bird.guiScore.text);
		Assert.Equal("1", bird.tableScoreGUINumber.text);
		Assert.Equal("1", bird.tableBestGUINumber.text);
		Assert.Contains("sound: coin", Host.Printed);

		PlayerPrefs.SetInt("HighScore", 5);
		Host.Load("s");
		bird = Find("bird").GetComponent<birdController>();
		FlyToTheFirstGate(bird);
		Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal("5", bird.tableBestGUINumber.text);
	}

	[Fact]
	public void ACrashStopsTheRoundShowsTheTableAndPlayStartsANewOne()
	{
		PlayerPrefs.SetInt("HighScore", 3);
		Host.Touch(400, 240);
		Assert.True(Until(() => bird.play.enabled, 3));
		Assert.False(throwTree.canInstantiate || move.canMove);
		Assert.Contains("sound: hit", Host.Printed);
		Host.Run(0.9f);
		Assert.False(bird.tableScore.activeInHierarchy);
		Host.Run(0.1f);
		Assert.True(bird.tableScore.activeInHierarchy);
		Assert.False(bird.guiScore.enabled);
		Assert.Equal(("0", "3"), (bird.tableScoreGUINumber.text, bird.tableBestGUINumber.text));

		Tap("play");
		var next = Find("bird").GetComponent<birdController>();
		Assert.NotSame(bird, next);
		Assert.False(next.tableScore.activeInHierarchy || next.play.enabled || move.canMove);
		Assert.True(next.startObject.activeInHierarchy && next.rigidbody2D.isKinematic);
	}

	[Fact]
	public void EscapeQuits()
	{
		Host.Key(KeyCode.Escape);
		Host.Run(0.02f);
		Assert.True(Host.quit);
		Assert.Contains("quit", Host.Printed);
	}

	[Fact]
	public void TheGuiScalesToTheScreenAspect()
	{
		Assert.Equal(0.1f * 800 / 480, bird.play.transform.localScale.y, 4);
		Assert.Equal(0.3f * 1.3333334f / (800f / 480), bird.startObject.transform.localScale.x, 4);
	}
}
