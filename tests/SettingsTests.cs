/*
 * Tests for the settings screen: that it opens with the stored language, switches and volume, the
 * music and sound buttons, the volume slider, every way of closing, the language buttons and the
 * credits screen.
 */
using System.Linq;
using ArabicSupport;
using Xunit;
using static Igra;

public class SettingsTests {
	[Fact]
	public void OpeningShowsTheSavedLanguageSwitchesAndVolume() {
		string folder = NoviFolder();
		// The first run switches sounds off and sets Greek from the device inside level 1; the
		// second run on the same folder opens Settings to check that all three persisted and that
		// the slider knob sits at x = 5.
		Run(folder, "tap DugmeSettings", "tap DugmeSounds", "tap DugmeBack", "tap DuggmeMedved1", "wait 1.2", "send ZaLokalizaciju Lokalizacija Grcki");
		string o = Run(folder, "tap DugmeSettings", "show ZastavaGrcki", "show ZastavaEngleski", "show MuzikaUkljucena", "show ZvukIskljucen", "show ZvukUkljucen", "show Slider");
		Assert.Contains("active=True", Show(o, "ZastavaGrcki"));
		Assert.Contains("active=False", Show(o, "ZastavaEngleski"));
		Assert.Contains("active=True", Show(o, "MuzikaUkljucena"));
		Assert.Contains("active=True", Show(o, "ZvukIskljucen"));
		Assert.Contains("active=False", Show(o, "ZvukUkljucen"));
		Assert.Contains("pos=(5.00, -3.00", Show(o, "Slider"));
	}

	[Fact]
	public void MusicButtonSwitchesTheMusicAndItsPref() {
		// Turning music off inside level 2 stops the loop, shows the off icon and stores muzika=0;
		// a second tap restores both.
		string o = Play(Level(2, "tap DugmeSettings", "tap DugmeMuzika", "show Muzika", "show MuzikaIskljucena", "prefs", "tap DugmeMuzika", "show Muzika", "show MuzikaUkljucena"));
		Assert.Contains("playing=False", Shows(o, "Muzika")[0]);
		Assert.Contains("active=True", Show(o, "MuzikaIskljucena"));
		Assert.Contains("muzika=0", o);
		Assert.Contains("playing=True", Shows(o, "Muzika")[1]);
		Assert.Contains("active=True", Show(o, "MuzikaUkljucena"));
	}

	[Fact]
	public void SoundsOffSilencesButtonsMagicCurtainAndVoices() {
		// Sounds go off first, then level 1 is played for 90 s; the hat still changes and the
		// talking object still records a clip, but no effect or voice source is playing.
		string o = Play(new[] { "tap DugmeSettings", "tap DugmeSounds", "show ZvukIskljucen", "prefs", "tap DugmeBack" }.Concat(Level(1, "tap Dugme1Sesir",
			"show Kape", "show ZvukMagija", "show ZvukDugme", "show ZvukZavesa", "wait 90", "show Pricanje")).Concat(Glasovi.Select(g => "show " + g)).ToArray());
		Assert.Contains("active=True", Show(o, "ZvukIskljucen"));
		Assert.Equal("0", Pref(o, "zvuk"));
		Assert.Contains("texture=DELOVI/Kape/1/2 ", Show(o, "Kape"));
		Assert.Contains("played=Zenska_1_", Show(o, "Pricanje"));
		foreach (string zvuk in new[] { "ZvukMagija", "ZvukDugme", "ZvukZavesa" }.Concat(Glasovi))
			Assert.Contains("playing=False", Show(o, zvuk));
	}

	/// <summary>
	/// Voice clip objects whose sources must stay silent while sounds are off.
	/// </summary>
	internal static readonly string[] Glasovi = { "zvuk_amazing", "zvuk_awesome", "zvuk_i_like_my_new_clothes", "zvuk_i_look_fabulous", "zvuk_lets_have_some_fun", "zvuk_this_is_amazing" };

	[Fact]
	public void DraggingTheSliderSetsTheVolumeFromThePointer() {
		string o = Play("tap DugmeSettings", "drag Slider -7 0", "show Slider", "show Muzika", "drag Slider -20 0", "show Muzika");
		// Ten frames of 0.7 units: the knob follows the pointer, held last at x = 5 - 6.3.
		Assert.Contains("pos=(-1.30, -3.00", Show(o, "Slider"));
		// The knob's final x of -1.3 gives volume 0.37, and dragging far past the left end drives
		// it to 0.
		Assert.Contains("volume=0.37", Shows(o, "Muzika")[0]);
		Assert.Contains("volume=0.00", Shows(o, "Muzika")[1]);
	}

	[Fact]
	public void EveryCloseSavesAndHidesTheScreen() {
		// Back, Close(Restore) and Escape each hide Settings, and the language pref is written as
		// English even though none was chosen.
		string o = Play("tap DugmeSettings", "tap DugmeBack", "show Settings", "tap DugmeSettings", "tap DugmeClose(Restore)", "show Settings",
			"tap DugmeSettings", "key Escape", "show Settings", "prefs");
		Assert.All(Shows(o, "Settings"), l => Assert.Contains("active=False", l));
		Assert.Equal("Engleski", Pref(o, "setovan_jezik"));
	}

	[Fact]
	public void LanguageButtonsReloadEveryTextIncludingThaiAndArabic() {
		// Serbian keeps Settings open and stores Srpski; Thai switches to the Thai font and
		// material; Arabic texts are shaped; Tekst21 keeps the same English title in every
		// language; Language back then Escape closes the language screen.
		string o = Play(Level(1, "tap DugmeSettings", "tap Dugme5Language", "tap DugmeSrpski", "show Tekst0", "show Settings", "show ZastavaSrpski", "prefs",
			"tap Dugme5Language", "tap DugmeTajlandski", "show Tekst0", "show Tekst21",
			"tap Dugme5Language", "tap DugmeArapski", "show Tekst0", "show Tekst21", "show Tekst14",
			"tap Dugme5Language", "tap DugmeLanguageBack", "tap Dugme5Language", "key Escape", "show Language"));
		string[] tekst0 = Shows(o, "Tekst0");
		Assert.Contains("text=\"Kape\" font=Normalan", tekst0[0]);
		Assert.Contains("active=True", Show(o, "Settings"));
		Assert.Contains("active=True", Show(o, "ZastavaSrpski"));
		Assert.Contains("setovan_jezik=Srpski", o);
		Assert.Contains("material=ThaiMat", tekst0[1]);
		Assert.Contains("text=\"หมวก\" font=Thai", tekst0[1]);
		Assert.Contains("text=\"" + ArabicFixer.Fix("قبعات") + "\" font=Normalan", tekst0[2]);
		Assert.Contains("text=\"" + ArabicFixer.Fix("موسيقى") + "\"", Show(o, "Tekst14"));
		Assert.All(Shows(o, "Tekst21"), l => Assert.Contains("text=\"Bear Dress Up\" font=Normalan", l));
		Assert.Contains("active=False", Show(o, "Language"));
	}

	[Fact]
	public void CreditsOpenOverSettingsAndReturnToThem() {
		// Credits hide Settings while open; both the back button and Escape close Credits and
		// bring Settings back.
		string o = Play("tap DugmeSettings", "tap Dugme4Credits", "show Credits", "show Settings", "tap DugmeCreditsBack", "show Settings",
			"tap Dugme4Credits", "key Escape", "show Credits", "show Settings");
		Assert.Contains("active=True", Shows(o, "Credits")[0]);
		Assert.Contains("active=False", Shows(o, "Settings")[0]);
		Assert.Contains("active=True", Shows(o, "Settings")[1]);
		Assert.Contains("active=False", Shows(o, "Credits")[1]);
		Assert.Contains("active=True", Shows(o, "Settings")[2]);
	}
}
