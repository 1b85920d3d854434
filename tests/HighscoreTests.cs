/*
 * Drives the high score screen through Play, checking the hiscores file and the drawn rows as
 * scores are submitted.
 */
using System.IO;
using Xunit;

/// <summary>
/// Job 13: the high score table, kept in the file hiscores.
/// </summary>
public class HighscoreTests
{
	/// <summary>
	/// Sets the score that the table screen reads, then lets a frame pass before typing the name
	/// and pressing Submit.
	/// </summary>
	static void Submit(string name, float score)
	{
		SpawningBehaviour.hiscore = score;
		Play.Run("wait 0.02");
		Play.Run("type " + name);
		Play.Run("button Submit");
	}

	[Fact]
	public void TableIsWrittenTakesARoundsScoreAndIsReadBack()
	{
		Play.Begin(0);
		Play.Run("click Highscores");
		// Splitting on the row text gives one more piece than there are matches, so five means
		// five empty rows.
		Assert.Equal(5, Play.Run("wait 0.02").Split("gui No one: 0").Length - 1);
		Assert.Equal(new[] { "No one,0", "No one,0", "No one,0", "No one,0", "No one,0" }, File.ReadAllLines("hiscores"));
		Play.Run("button Return");
		Play.Run("click Start");
		Play.Run("wait 168.2");
		Play.Run("wait 3");
		Play.Run("press Escape");
		Play.Run("wait 0.02");
		Play.Run("type Ann, 2nd");
		Play.Run("button Submit");
		Assert.DoesNotContain("Your name", Play.Run("wait 0.02"));
		// The name keeps its own comma, and the score is written after the last one.
		Assert.Equal("Ann, 2nd,3", File.ReadAllLines("hiscores")[0]);
		Play.Run("button Return");
		Assert.Equal(-1, SpawningBehaviour.hiscore);
		Play.Run("click Highscores");
		Assert.Contains("gui Ann, 2nd: 3", Play.Run("wait 0.02"));
	}

	[Fact]
	public void ScoresTakeTheirPlaceAndTheLastFallsOff()
	{
		Play.Begin(4);
		Submit("A", 10);
		Submit("B", 30);
		Submit("C", 20);
		Submit("D", 5);
		Submit("E", 1);
		// Above fifth place, but 1 once rounded, so it beats no row and no name is asked.
		Submit("H", 1.3f);
		Submit("F", 25);
		Submit("G", 40);
		// After A to E the rows are B30, C20, A10, D5, E1; F pushes out E, then G pushes out D.
		Assert.Equal(new[] { "G,40", "B,30", "F,25", "C,20", "A,10" }, File.ReadAllLines("hiscores"));
	}
}
