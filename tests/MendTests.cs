/*
 * Each test drives one fresh run of the program through Igra and checks what it prints: the menu
 * faces' idle animation, a language sent from the device, the rating prompt on a later launch and
 * the songs button.
 */
using System.Linq;
using Xunit;
using static Igra;

/// <summary>The jobs that the first commit's code stopped, each mended in place.</summary>
public class MendTests {
	[Fact]
	public void MenuBearsBlinkAndYawnNowAndThen() {
		// Eight objects are polled, eyes-closed and mouth-closed for indices 1 to 4; 400 rounds of
		// 0.1 s give 40 s of play, and one active line anywhere is enough.
		string[] pogled = Enumerable.Range(1, 4).SelectMany(i => new[] { "show OciZatvorene" + i, "show UstaZatvorena" + i }).ToArray();
		string o = Play(Repeat(400, new[] { "wait 0.1" }.Concat(pogled).ToArray()));
		Assert.Contains(o.Split('\n'), l => (l.StartsWith("OciZatvorene") || l.StartsWith("UstaZatvorena")) && l.Contains("active=True"));
	}

	[Fact]
	public void DeviceLanguageSentToTheMenuIsStoredAndShown() {
		string o = Play("send BiranjeGlavna Lokalizacija Srpski", "show Tekst0", "prefs");
		Assert.Contains("text=\"Podešavanja\"", Show(o, "Tekst0"));
		Assert.Equal("Srpski", Pref(o, "setovan_jezik"));
	}

	[Fact]
	public void DressUpFallsBackToEnglishForAnUnlistedLanguage() {
		// An unlisted language makes the dress-up texts fall back to English without the program
		// printing an error.
		string o = Play(new[] { "send BiranjeGlavna Lokalizacija Klingonski" }.Concat(Level(1, "show Tekst0")).ToArray());
		Assert.Contains("text=\"Hats\"", Show(o, "Tekst0"));
		Assert.DoesNotContain("error", o);
	}

	[Fact]
	public void SaveOnALaterLaunchAsksForARatingInsteadOfAds() {
		// Two earlier runs make this the third launch, so the stored launch count reads 4.
		string folder = ThirdLaunch();
		string o = Run(folder, Level(1, "tap Dugme11Save", "wait 1.5", "show Rate", "prefs"));
		Assert.Equal("4", Pref(o, "paljenje"));
		Assert.Contains("active=True", Show(o, "Rate"));
		Assert.DoesNotContain("DrugeReklame", o);
	}

	[Fact]
	public void SongsButtonSwitchesToTheOtherLoop() {
		// The first tap starts loop2 and stores 2, the second returns to loop1, and with music
		// switched off a third tap selects loop2 without playing it.
		string o = Play("tap DugmeSettings", "tap Dugme3Pesmice", "show Muzika", "prefs", "tap Dugme3Pesmice", "show Muzika", "tap DugmeMuzika", "tap Dugme3Pesmice", "show Muzika");
		Assert.Contains("sound=loop2 playing=True", Shows(o, "Muzika")[0]);
		Assert.Equal("2", Pref(o, "rb_pozadinske"));
		Assert.Contains("sound=loop1 playing=True", Shows(o, "Muzika")[1]);
		Assert.Contains("sound=loop2 playing=False", Shows(o, "Muzika")[2]);
		string glavna = Play(Level(2, "tap DugmeSettings", "tap Dugme3Pesmice", "show Muzika", "prefs"));
		Assert.Contains("sound=loop2 playing=True", Show(glavna, "Muzika"));
		Assert.Equal("2", Pref(glavna, "rb_pozadinske"));
	}
}
