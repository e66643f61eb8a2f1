/*
 * Tests two screens, EnvironmentSelection and GameOverScript, by driving them through
 * Program.Build and Program.Play against the stub engine. Results are read back from PlayerPrefs,
 * Application.loadedLevelName, object states and everything the stubs printed. Arguments follow
 * Play's rules: each Key=Value seeds PlayerPrefs, then Start runs, then each other word is either
 * a public method call or a tap on the object with that name.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The screens share the engine's static state, so these tests run one after another in one class.
public class ScreenTests {
	/// <summary>
	/// Holds all console output from one test; xUnit creates a new class instance per test, so each
	/// test starts with an empty writer.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public ScreenTests() {
		// PlayerPrefs and loadedLevelName are static and would otherwise carry values such as
		// UnlockedLevel=4 or a loaded level into the next test.
		PlayerPrefs.DeleteAll();
		Application.loadedLevelName = null;
		Console.SetOut(output);
	}

	/// <summary>
	/// Build makes one object per public GameObject field, then Play applies the args in order; the
	/// script is returned so tests can read those fields.
	/// </summary>
	static EnvironmentSelection Selection(params string[] args) {
		var screen = (EnvironmentSelection)Program.Build("EnvironmentSelection");
		Program.Play(screen, args);
		return screen;
	}

	// The panels that the scene holds hidden are hidden before Start.
	static GameOverScript Result(params string[] args) {
		var screen = (GameOverScript)Program.Build("GameOverScript");
		// Build leaves every new object active, so without this the crash, timeUp and
		// levelComplete checks would see them shown whatever GameOver says.
		foreach (var panel in new[] { screen.crash, screen.timeUp, screen.levelComplete, screen.loading }) panel.SetActive(false);
		Program.Play(screen, args);
		return screen;
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void OpeningSelectionShowsLockUntilCityIsOpenAndLoadsAds(int cityEnv, bool locked) {
		var screen = Selection("CityEnv=" + cityEnv);
		Assert.Equal(locked, screen.Lock.activeSelf);
		// Assert.Contains matches substrings, so the interstitial line passes whatever bool
		// follows it in the printed text.
		foreach (var line in new[] { cityEnv + "env selection", "Analytics screen Main Menu", "Admob load banner SmartBanner Bottom",
			"Admob show banner", "Admob load interstitial", "Chartboost cache interstitial Default" })
			Assert.Contains(line, output.ToString());
	}

	[Theory]
	[InlineData("greenEnv", "Level Selection", 0)]
	[InlineData("Back", "Truck Selection", 1)]
	public void TapOnSelectionLoadsItsLevel(string tap, string level, int env) {
		// Env starts at 1, so the expected 0 after greenEnv shows that this tap stores it, while
		// Back leaves it at 1.
		Selection("Env=1", tap);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(env, PlayerPrefs.GetInt("Env"));
	}

	[Theory]
	[InlineData(1, 1, "Level SelectionCity")]
	[InlineData(0, 0, null)]
	public void CityTapWorksOnlyOnceCityIsOpen(int cityEnv, int env, string level) {
		// With CityEnv 0 the tap should change nothing: the level stays null from the
		// constructor's reset and Env keeps its seeded 0.
		Selection("Env=0", "CityEnv=" + cityEnv, "cityEnv");
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(env, PlayerPrefs.GetInt("Env"));
		Assert.Equal(cityEnv == 1, output.ToString().Contains("City env is selected"));
	}

	[Fact]
	public void FeedbackMailGoesToTheEmailPlugin() {
		Selection("SendFeedbackMail");
		Assert.Contains("Android com.oas.emailcompose.EmailActivity.static instance()", output.ToString());
		Assert.Contains("Android com.oas.emailcompose.EmailActivity.sendEmail(", output.ToString());
		Assert.Contains(" 1, 1.0 , admin@feedback.example)", output.ToString());
	}

	[Fact]
	public void CompletedLevelUnlocksNextAddsEarningAndShowsTexts() {
		// Worked numbers: Earning 40 plus TotalEarning 100 gives 140, and UnlockedLevel 3 equal to
		// Level 3 becomes 4.
		var screen = Result("GameOver=LevelComplete", "Level=3", "UnlockedLevel=3", "Earning=40", "Time=55", "TotalEarning=100");
		Assert.True(screen.levelComplete.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.Equal(140, PlayerPrefs.GetInt("TotalEarning"));
		// The iTween stub sets y to the tween's end value, so 0 here means the dialog was moved
		// in.
		Assert.Equal(0f, screen.dialog.transform.position.y);
		Assert.Contains("Play levelCompleteClip", output.ToString());
		Assert.Equal("3", screen.levelTxt.GetComponent<TextMesh>().text);
		Assert.Equal(" 55 Sec", screen.timeTxt.GetComponent<TextMesh>().text);
		Assert.Equal(" You Earned XP 40", screen.earningTxt.GetComponent<TextMesh>().text);
		Assert.Equal(" XP 140", screen.totalEarningTxt.GetComponent<TextMesh>().text);
	}

	[Theory]
	[InlineData("Env=0", "UnlockedLevel", "Level=2", 3)]
	[InlineData("Env=1", "UnlockedLevelcity", "Level0=3", 4)]
	[InlineData("Env=1", "UnlockedLevelcity", "Level0=2", 3)]
	public void OnlyTheHighestUnlockedLevelUnlocksMore(string env, string unlocked, string level, int expected) {
		// Env 0 uses the Level and UnlockedLevel keys, Env 1 uses Level0 and UnlockedLevelcity;
		// level 2 against unlocked 3 leaves it at 3.
		Result("GameOver=LevelComplete", env, unlocked + "=3", level);
		Assert.Equal(expected, PlayerPrefs.GetInt(unlocked));
	}

	[Theory]
	[InlineData("Crash", true, false, 25)]
	[InlineData("TimeUp", false, true, 26)]
	[InlineData("Quit", false, false, 25)]
	public void GameOverShowsItsPanel(string gameOver, bool crash, bool timeUp, int level) {
		var screen = Result("GameOver=" + gameOver, "Level=" + level);
		// GetInt returns 0 for an absent key, so this passes only if CityEnv was never set to a
		// non-zero value.
		Assert.Equal(0, PlayerPrefs.GetInt("CityEnv"));
		Assert.DoesNotContain("Play levelCompleteClip", output.ToString());
		Assert.Equal(crash, screen.crash.activeSelf);
		Assert.Equal(timeUp, screen.timeUp.activeSelf);
		Assert.False(screen.levelComplete.activeSelf);
		Assert.Equal(crash || timeUp, output.ToString().Contains("Play gameOverClip"));
	}

	[Fact]
	public void LastLevelHidesNext() {
		var screen = Result("GameOver=LevelComplete", "Level=26");
		Assert.True(screen.levelComplete.activeSelf);
		Assert.False(screen.nextButton.activeSelf);
	}

	[Theory]
	[InlineData("Env=0", "restartButton", "Level3")]
	[InlineData("Env=1", "restartButton", "Level04")]
	[InlineData("Env=0", "mainMenuButton", "Main Menu")]
	[InlineData("Env=1", "mainMenuButton", "Main Menu")]
	public void RestartAndMainMenuShowLoading(string env, string tap, string level) {
		// Both counters are seeded so each Env picks its own: Level plus 3 gives Level3, Level0
		// plus 4 gives Level04.
		var screen = Result(env, "Level=3", "Level0=4", tap);
		Assert.True(screen.loading.activeSelf);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Env=0", "Level=3", "Level", 4, "Level4")]
	[InlineData("Env=1", "Level0=3", "Level0", 4, "Level04")]
	[InlineData("Env=1", "Level0=26", "Level0", 26, "Level026")]
	public void NextGoesUpTheChainOrReloadsTheLast(string env, string start, string counter, int next, string level) {
		// nextButton can be tapped because Result hides only the four panels, and Physics.Raycast
		// skips inactive objects.
		var screen = Result(env, start, "nextButton");
		Assert.True(screen.loading.activeSelf);
		Assert.Equal(next, PlayerPrefs.GetInt(counter));
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void NextAfterCountryLevel25OpensTheCity() {
		Result("GameOver=LevelComplete", "Env=0", "Level=25", "nextButton");
		Assert.Equal(1, PlayerPrefs.GetInt("CityEnv"));
		Assert.Equal("Level01", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("dialogYesButton", 1, true)]
	[InlineData("dialogNoButton", 0, false)]
	public void RatingDialogAnswerMovesItAway(string tap, int rateUs, bool store) {
		var screen = Result("RateUs=0", tap);
		Assert.Equal(-5f, screen.dialog.transform.position.y);
		Assert.Equal(rateUs, PlayerPrefs.GetInt("RateUs"));
		Assert.Equal(store, output.ToString().Contains("OpenURL market://details?id="));
		// Split yields one more piece than there are matches, so Length minus 1 counts the
		// interstitial loads: one for yes, two for no.
		Assert.Equal(store ? 1 : 2, output.ToString().Split("Admob load interstitial").Length - 1);
	}

	[Fact]
	public void RatedPlayerKeepsTheDialogAway() {
		var screen = Result("RateUs=1");
		// Build placed every field object at y 1, so 1 means the dialog was never moved.
		Assert.Equal(1f, screen.dialog.transform.position.y);
	}
}
