/*
 * Tests for the main menu: launch counting and saved music and sound switches across two runs on
 * one folder, the curtain and level load after a bear tap, More Apps, the back key, device
 * language, and ad messages from the activity.
 */
using System.Linq;
using Xunit;
using static Igra;

public class MenuTests {
	[Fact]
	public void StartCountsLaunchesAndAppliesTheSavedSwitches() {
		string folder = NoviFolder();
		// On the first run the count already reads 2, so each launch stores one more than the
		// launches before it; the music and sounds switched off here are read back on the second
		// run.
		string first = Run(folder, "show Muzika", "tap DugmeSettings", "tap DugmeMuzika", "tap DugmeSounds", "prefs");
		Assert.Contains("playing=True", Show(first, "Muzika"));
		Assert.Equal("2", Pref(first, "paljenje"));
		string second = Run(folder, "show Muzika", "tap DuggmeMedved1", "show ZvukZavesa", "prefs");
		Assert.Contains("playing=False", Show(second, "Muzika"));
		Assert.Contains("playing=False", Show(second, "ZvukZavesa"));
		Assert.Equal("3", Pref(second, "paljenje"));
	}

	[Fact]
	public void PickingABearDrawsTheCurtainAndLoadsItsLevel() {
		// Looks at 0, 0.9, 1.4 and 2.4 seconds: the level must not load before 0.9 s, the third
		// look sees the raise animation, and by 2.4 s the curtain object is gone.
		string o = Play("tap DuggmeMedved3", "show ZavesaIzPrve", "show ZvukZavesa", "wait 0.9", "show ZavesaIzPrve", "wait 0.5", "show ZavesaIzPrve", "wait 1", "show ZavesaIzPrve");
		Assert.Contains("active=True", Shows(o, "ZavesaIzPrve")[0]);
		Assert.Contains("playing=True", Show(o, "ZvukZavesa"));
		Assert.DoesNotContain("Loading level 3", o.Substring(0, o.IndexOf(Shows(o, "ZavesaIzPrve")[1])));
		Assert.Contains("Loading level 3 (Mecka3Scena)", o);
		Assert.Contains("played=ZavesaNaGore", Shows(o, "ZavesaIzPrve")[2]);
		Assert.Contains("error: show ZavesaIzPrve: no object", o);
		foreach (int n in new[] { 1, 2, 4 })
			Assert.Contains("Loading level " + n + " (Mecka" + n + "Scena)", Play("tap DuggmeMedved" + n, "wait 1.2"));
	}

	[Fact]
	public void MoreAppsAsksTheActivity() {
		Assert.Contains("activity: MoreApps()", Play("tap DugmeMoreApps"));
	}

	[Fact]
	public void BackClosesAdsThenQuitsButNotOverSettings() {
		// The first Escape only closes Settings; the second turns ads off and calls
		// PrekiniReklame, the third quits, so the later More Apps tap prints nothing.
		string o = Play("tap DugmeSettings", "key Escape", "show Settings", "key Escape", "key Escape", "tap DugmeMoreApps");
		Assert.Contains("active=False", Show(o, "Settings"));
		string[] lines = o.Split('\n');
		int ugasi = System.Array.IndexOf(lines, "Ugasi reklame");
		Assert.True(ugasi > System.Array.FindIndex(lines, l => l.StartsWith("Settings:")));
		Assert.Equal("activity: PrekiniReklame()", lines[ugasi + 1]);
		Assert.Contains("Application.Quit", lines.Skip(ugasi + 2));
		Assert.DoesNotContain("activity: MoreApps()", o);
	}

	[Fact]
	public void DeviceLanguageToZaLokalizacijuStoresTheKnownSpellingAndReloads() {
		// Vietnamski is stored as Vijetnamski; Klingonski is unknown, so English is stored and
		// shown.
		string o = Play(Level(1, "send ZaLokalizaciju Lokalizacija Vietnamski", "show Tekst0", "prefs", "send ZaLokalizaciju Lokalizacija Klingonski", "show Tekst0", "prefs"));
		Assert.Contains("text=\"Mũ\"", Shows(o, "Tekst0")[0]);
		Assert.Contains("text=\"Hats\"", Shows(o, "Tekst0")[1]);
		Assert.Equal("Engleski", Pref(o, "setovan_jezik"));
		Assert.Contains("setovan_jezik=Vijetnamski", o);
	}

	[Fact]
	public void AdStateAndAdColliderFollowTheActivity() {
		// While the ad collider is up, the bear tap loads nothing and Escape only stops the ads;
		// ChartboostSklonjen drops the collider again.
		string o = Play("send Komunikacija UcitaneReklame ima", "show Komunikacija", "send Komunikacija UcitaneReklame nema", "show Komunikacija",
			"send Komunikacija ChartboostPrikazan", "show KolajderReklame", "tap DuggmeMedved1", "key Escape", "send Komunikacija ChartboostSklonjen",
			"show KolajderReklame", "send Komunikacija Reklame");
		Assert.Contains("imaReklame=True", Shows(o, "Komunikacija")[0]);
		Assert.Contains("imaReklame=False", Shows(o, "Komunikacija")[1]);
		Assert.Contains("active=True", Shows(o, "KolajderReklame")[0]);
		Assert.DoesNotContain("Mecka1Scena", o);
		Assert.Contains("activity: PrekiniReklame()", o);
		Assert.Contains("active=False", Shows(o, "KolajderReklame")[1]);
		Assert.Contains("activity: Reklame()", o);
	}
}
