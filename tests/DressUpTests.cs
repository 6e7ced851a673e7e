using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Igra;

public class DressUpTests {
	[Fact]
	public void EnteringLoadsTheStartOutfitBackgroundMusicAndLife() {
		string o = Play(Level(1, "show Kape", "show Naocare", "show Kosa", "show PozadinaMenjajj", "show PozadinaDodaciUlica", "show PozadinaDodaciJesen",
			"show Dodatak1", "show Muzika", "show Tekst0", "prefs", "show Ptica", "wait 0.1", "show Ptica", "wait 90", "show Glava"));
		Assert.Contains("texture=Prazna ", Show(o, "Kape"));
		Assert.Contains("texture=DELOVI/Naocare/1/7 ", Show(o, "Naocare"));
		Assert.Contains("texture=DELOVI/Kosa/1/7 ", Show(o, "Kosa"));
		Assert.Contains("texture=Pozadine/1 ", Show(o, "PozadinaMenjajj"));
		Assert.Contains("active=True", Show(o, "PozadinaDodaciUlica"));
		Assert.Contains("active=False", Show(o, "PozadinaDodaciJesen"));
		Assert.Contains("active=True", Show(o, "Dodatak1"));
		// The music clip's name is "loop" plus the saved rb_pozadinske value, read back from the
		// prefs dump.
		Assert.Contains("sound=loop" + Pref(o, "rb_pozadinske") + " playing=True", Show(o, "Muzika"));
		Assert.Contains("text=\"Hats\"", Show(o, "Tekst0"));
		// Two looks at Ptica 0.1 s apart must differ: the bird is already moving.
		Assert.NotEqual(Shows(o, "Ptica")[0], Shows(o, "Ptica")[1]);
		Assert.Contains("played=Glava1", Show(o, "Glava"));
		// A second run: after 90 s at least one light is no longer white and one of the Glasovi
		// sounds is playing.
		string zivot = Play(Level(1, new[] { "show Svetlo1", "show Svetlo2", "show Svetlo3", "show Svetlo4", "show Svetlo5", "show Svetlo6", "wait 90" }
			.Concat(SettingsTests.Glasovi.Select(g => "show " + g)).ToArray()));
		Assert.Contains(zivot.Split('\n'), l => l.StartsWith("Svetlo") && !l.Contains("color=RGBA(1.000, 1.000, 1.000"));
		Assert.Contains(zivot.Split('\n'), l => l.StartsWith("zvuk_") && l.Contains("playing=True"));
	}

	[Fact]
	public void GarmentButtonsAndTheirTwinsShowTheNextTexture() {
		// 1KapaDug is a twin of Dugme1Sesir: both step the hats on, to 2 and then 3.
		string o = Play(Level(1, "tap Dugme1Sesir", "show Kape", "show ZvukMagija", "show Efekat0", "tap 1KapaDug", "show Kape", "tap 6DuksericaDug", "show Dukserice"));
		Assert.Contains("texture=DELOVI/Kape/1/2 ", Shows(o, "Kape")[0]);
		Assert.Contains("playing=True", Show(o, "ZvukMagija"));
		// A garment tap emits a burst of 4 particles; the same count is expected for shuffle and
		// accessories.
		Assert.Contains("emitted=4 ", Show(o, "Efekat0"));
		Assert.Contains("texture=DELOVI/Kape/1/3 ", Shows(o, "Kape")[1]);
		Assert.Contains("texture=DELOVI/Dukserice/1/2 ", Show(o, "Dukserice"));
		Assert.Contains("texture=DELOVI/Bluze/2/12 ", Show(Play(Level(2, "tap Dugme3Majica", "show Bluze")), "Bluze"));
		Assert.Contains("texture=DELOVI/Kosa/3/22 ", Show(Play(Level(3, "tap 3KosaDug", "show Kosa")), "Kosa"));
		string cetiri = Play(Level(4, "show Kape", "tap Dugme3Majica", "show Bluze"));
		Assert.Contains("texture=DELOVI/Kape/4/34 ", Show(cetiri, "Kape"));
		Assert.Contains("texture=DELOVI/Bluze/4/32 ", Show(cetiri, "Bluze"));
	}

	[Fact]
	public void BackgroundsCycleWithTheirProps() {
		// The three backgrounds cycle 1, 2, 3, 1, each switching its own props on and the street
		// props off while away.
		string o = Play(Level(1, "tap Dugme7Pozadine", "show PozadinaMenjajj", "show PozadinaDodaciJesen", "show PozadinaDodaciUlica",
			"tap PozadinaMenjajj", "show PozadinaMenjajj", "show PozadinaDodaciZima", "tap PozadinaMenjajj", "show PozadinaMenjajj", "show PozadinaDodaciUlica"));
		string[] pozadina = Shows(o, "PozadinaMenjajj");
		Assert.Contains("texture=Pozadine/2 ", pozadina[0]);
		Assert.Contains("active=True", Show(o, "PozadinaDodaciJesen"));
		Assert.Contains("active=False", Shows(o, "PozadinaDodaciUlica")[0]);
		Assert.Contains("texture=Pozadine/3 ", pozadina[1]);
		Assert.Contains("active=True", Show(o, "PozadinaDodaciZima"));
		Assert.Contains("texture=Pozadine/1 ", pozadina[2]);
		Assert.Contains("active=True", Shows(o, "PozadinaDodaciUlica")[1]);
	}

	[Fact]
	public void AccessoryButtonsShowTheNextAccessoryWithABurst() {
		string o = Play(Level(1, "tap Dugme8Kajla", "show Dodatak1", "show Dodatak2", "show EfekatDodaci", "tap Dugme5Dodaci", "show Dodatak3", "tap DodaciPlane", "show Dodatak4"));
		Assert.Contains("active=False", Show(o, "Dodatak1"));
		Assert.Contains("active=True", Show(o, "Dodatak2"));
		// The burst is placed at the newly shown accessory, matched by its pos text.
		Assert.Contains("pos=" + Regex.Match(Show(o, "Dodatak2"), @"pos=(\(.*?\))").Groups[1].Value, Show(o, "EfekatDodaci"));
		Assert.Contains("emitted=4 ", Show(o, "EfekatDodaci"));
		Assert.Contains("active=True", Show(o, "Dodatak3"));
		Assert.Contains("active=True", Show(o, "Dodatak4"));
		Assert.Contains("active=True", Show(Play(Level(3, "show Dodatak5")), "Dodatak5"));
	}

	[Fact]
	public void ShufflePicksEveryPartAccessoryAndBackground() {
		string[] delovi = { "Kape", "Naocare", "Suknje", "Cipele", "Dukserice", "Kajle", "Kosa" };
		string o = Play(Level(1, new[] { "tap Dugme10Shuffle", "wait 1", "show PozadinaMenjajj", "show Efekat6", "show ZvukShuffle" }
			.Concat(delovi.Select(d => "show " + d)).Concat(Enumerable.Range(1, 10).Select(i => "show Dodatak" + i)).ToArray()));
		// Shuffle gives every part a texture from 1 to 10, a background from 1 to 3 and exactly
		// one accessory.
		foreach (string d in delovi) Assert.Matches("texture=DELOVI/" + d + "/1/([1-9]|10) ", Show(o, d));
		Assert.Matches("texture=Pozadine/[123] ", Show(o, "PozadinaMenjajj"));
		Assert.Contains("emitted=4 ", Show(o, "Efekat6"));
		Assert.Contains("playing=True", Show(o, "ZvukShuffle"));
		Assert.Single(Enumerable.Range(1, 10), i => Show(o, "Dodatak" + i).Contains("active=True"));
	}

	[Fact]
	public void TheStripScrollsWithTheFingerAndStepsByArrows() {
		string o = Play(Level(1, "drag Dugme1Sesir 0 2.5", "wait 1", "show Traka", "tap StrelicaNaGore", "wait 1", "show Traka",
			"tap StrelicaNaDole", "wait 1", "show Traka", "drag Dugme1Sesir 0 20", "wait 2", "show Traka", "show Kape"));
		string[] traka = Shows(o, "Traka");
		// A 2.5 drag settles at 3.20, one arrow step further is 6.40, and the 20 drag stops at
		// 9.70.
		Assert.Contains("pos=(0.00, 3.20,", traka[0]);
		Assert.Contains("pos=(0.00, 6.40,", traka[1]);
		Assert.Contains("pos=(0.00, 3.20,", traka[2]);
		Assert.Contains("pos=(0.00, 9.70,", traka[3]);
		// The drags start on the hat button but must not count as taps: the hats stay Prazna.
		Assert.Contains("texture=Prazna ", Show(o, "Kape"));
		Assert.Contains("pos=(0.00, 3.20,", Show(Play(Level(3, "drag Dugme3Kosa 0 3", "wait 1", "show Traka")), "Traka"));
	}

	[Fact]
	public void HomeAndBackDrawTheCurtainAndReturnToTheMenu() {
		string o = Play(Level(1, "tap DugmeSettings", "key Escape", "wait 1.2", "key Escape", "show ZavesaMenjanje", "wait 1.2",
			"show ZavesaMenjanje", "show Tekst0", "show ZvukZavesa", "tap DuggmeMedved2", "wait 1.2", "tap Dugme9Home", "wait 1.2"));
		Assert.Equal(3, Regex.Matches(o, "Loading level 0 ").Count);
		// The menu loads only after the curtain has been seen; starting at 30 skips the output's
		// opening.
		Assert.True(o.IndexOf("Loading level 0 ", 30) > o.IndexOf("ZavesaMenjanje: active=True"));
		Assert.Contains("played=ZavesaNaGore", Shows(o, "ZavesaMenjanje")[1]);
		Assert.Contains("text=\"Settings\"", Show(o, "Tekst0"));
		Assert.Contains("playing=True", Show(o, "ZvukZavesa"));
	}

	[Fact]
	public void PhotoMenuHidesTheButtonsAndReturns() {
		string o = Play(Level(1, "tap Dugme8Kamera", "show Dugmici", "show MenuChoose", "tap DugmeZatvoriProzor", "show Dugmici", "show Glavna",
			"tap Dugme8Kamera", "key Escape", "show MenuChoose", "show Dugmici"));
		Assert.Contains("active=False", Shows(o, "Dugmici")[0]);
		Assert.Contains("active=True", Shows(o, "MenuChoose")[0]);
		Assert.Contains("active=True", Shows(o, "Dugmici")[1]);
		Assert.Contains("active=True", Show(o, "Glavna"));
		Assert.Contains("active=False", Shows(o, "MenuChoose")[1]);
		Assert.Contains("active=True", Shows(o, "Dugmici")[2]);
	}

	[Fact]
	public void CameraBackdropPlaysStopsSwitchesAndCancels() {
		string o = Play(Level(1, "tap Dugme8Kamera", "tap DugmeSlikajSe", "wait 0.2", "show SlikaPrava", "show Zatamni", "tap SlikajDugme", "show SlicicaRetake",
			"tap SlikajDugme", "show SlicicaTake", "tap PromeniKameruDugme", "wait 0.2", "show SlikaPrava", "touch Mecka1 2 0", "tap CancelDugme",
			"show MeckaFinal", "show SlikaKamera", "show Zatamni", "show Dugmici", "show Mecka1",
			"tap Dugme8Kamera", "tap DugmeSlikajSe", "tap DoneDugme", "show ZadnjiEkran"));
		Assert.Contains("scale=(32.00, 10.00, 1.00) rot=0 layer=Default/0 material=SlikaMat color=RGBA(1.000, 1.000, 1.000, 1.000) texture=Camera 0 1280x720", Shows(o, "SlikaPrava")[0]);
		Assert.Contains("active=True", Shows(o, "Zatamni")[0]);
		Assert.Contains("active=True", Show(o, "SlicicaRetake"));
		Assert.Contains("active=True", Show(o, "SlicicaTake"));
		Assert.Contains("texture=Camera 1 ", Shows(o, "SlikaPrava")[1]);
		// Cancel puts the bear back at (0, -0.43, -10) after the touch moved it.
		Assert.Contains("pos=(0.00, -0.43, -10.00)", Show(o, "MeckaFinal"));
		Assert.Contains("active=False", Show(o, "SlikaKamera"));
		Assert.Contains("active=False", Shows(o, "Zatamni")[1]);
		Assert.Contains("active=True", Show(o, "Dugmici"));
		Assert.Contains("collider=off", Show(o, "Mecka1"));
		Assert.Contains("active=True", Show(o, "ZadnjiEkran"));
	}

	[Fact]
	public void GalleryBackdropShowsThePickedImageAtItsAspect() {
		string slika = Path.Combine(AppContext.BaseDirectory, "slika.png");
		string o = Play(Level(1, "tap Dugme8Kamera", "tap DugmeUcitajSliku", "send Komunikacija PutanjaSlike /nema/slike.png", "show SlikaKamera",
			"send Komunikacija PutanjaSlike " + slika, "show SlikaKamera", "show SlikaPrava", "tap SlikajDugme", "tap DoneDugme", "show ZadnjiEkran"));
		Assert.Equal(2, Regex.Matches(o, Regex.Escape("activity: pickImage()")).Count);
		Assert.Contains("active=False", Shows(o, "SlikaKamera")[0]);
		Assert.Contains("active=True", Shows(o, "SlikaKamera")[1]);
		Assert.Contains("scale=(36.00, 10.00, 1.00)", Show(o, "SlikaPrava"));
		Assert.Contains(" 2x1", Show(o, "SlikaPrava"));
		Assert.Contains("active=True", Show(o, "ZadnjiEkran"));
	}

	[Fact]
	public void OneFingerMovesTheBearAndTwoScaleAndTurnIt() {
		string o = Play(Level(1, "tap Dugme8Kamera", "tap DugmeUcitajSliku", "touch Mecka1 1 1", "show MeckaFinal", "pinch Mecka1 2 30", "show MeckaFinal",
			"pinch Mecka1 20 0", "show MeckaFinal"));
		string[] mecka = Shows(o, "MeckaFinal");
		// From (0, -0.43), where Cancel leaves the bear, the move (1, 1) gives (1.00, 0.57).
		Assert.Contains("pos=(1.00, 0.57, -10.00) scale=(2.20, 2.20, 1.00)", mecka[0]);
		// The first pinch doubles 2.20 to 4.40 and turns the bear 30 degrees without moving it.
		Assert.Contains("pos=(1.00, 0.57, -10.00) scale=(4.40, 4.40, 1.00) rot=30", mecka[1]);
		Assert.Contains("scale=(20.00, 20.00, 1.00)", mecka[2]);
		Assert.DoesNotContain("error", o);
	}

	[Fact]
	public void SavingWritesTheScreenshotAndShowsItInTheFrame() {
		string folder = NoviFolder();
		string o = Run(folder, Level(1, "tap Dugme11Save", "wait 1.5", "show Fotografija", "show Share", "show MeckaFinal", "show Dugmici"));
		string photo = Path.Combine(folder, "HipHopDressUp", "Photo01.png");
		byte[] png = File.ReadAllBytes(photo);
		// A PNG's width and height are bytes 16 to 23, big-endian: 0x0500 = 1280 and 0x02D0 = 720,
		// the stub screen's size.
		Assert.Equal(new byte[] { 0, 0, 5, 0, 0, 0, 2, 208 }, png.Skip(16).Take(8).ToArray()); // 1280 x 720
		// 6.75 / 12 = 720 / 1280: the frame keeps the screen's aspect.
		Assert.Contains("scale=(12.00, 6.75, 0.10)", Show(o, "Fotografija"));
		Assert.Contains("activity: DrugeReklame()", o);
		Assert.Contains("active=True", Show(o, "Share"));
		Assert.Contains("active=False", Show(o, "MeckaFinal"));
		Assert.Contains("active=False", Show(o, "Dugmici"));
	}

	[Fact]
	public void ShareButtonsHandThePhotoToTheActivity() {
		string folder = NoviFolder();
		string o = Run(folder, Level(1, "tap Dugme11Save", "wait 1.5", "tap Dugme1Facebook", "tap Dugme2Wallpaper", "tap Dugme3SaveToSD", "tap Dugme4Share",
			"tap Dugme6Restart", "show Glavna", "show ZadnjiEkran", "show MeckaFinal", "tap Dugme11Save", "wait 1.5", "tap Dugme5HomeZadnji", "wait 1.2"));
		string photo = Path.Combine(folder, "HipHopDressUp", "Photo01.png");
		// Each share button hands the saved photo's full path to its own activity method.
		foreach (string call in new[] { "Facebook", "Wallpaper", "SaveToSD", "ShareObican" })
			Assert.Contains("activity: " + call + "(" + photo + ")", o);
		Assert.Contains("active=True", Show(o, "Glavna"));
		Assert.Contains("active=False", Show(o, "ZadnjiEkran"));
		Assert.Contains("active=True", Show(o, "MeckaFinal"));
		// Three loads in all, the last being the menu after Home.
		Assert.Equal(3, Regex.Matches(o, "Loading level").Count);
		Assert.Equal("Loading level 0 (Biranje)", o.Split('\n').Last(l => l.StartsWith("Loading")));
	}

	[Fact]
	public void RatingHappyThenYesRatesTheGameAndShowsTheSharePanel() {
		string folder = ThirdLaunch();
		string o = Run(folder, Level(1, "tap Dugme11Save", "wait 1.5", "show Rate", "prefs", "tap DugmeSrecniSmajli", "show Rate2", "tap DugmeYesRate", "show Rate2", "show Share"));
		Assert.Contains("active=True", Show(o, "Rate"));
		// rateovao is already 1 while the Rate panel shows, before any smiley is tapped.
		Assert.Equal("1", Pref(o, "rateovao"));
		Assert.Contains("active=True", Shows(o, "Rate2")[0]);
		string posle = o.Substring(o.IndexOf("Rate2: "));
		// Rating the game must reach the activity before the ads request.
		Assert.True(posle.IndexOf("activity: OceniIgricu()") < posle.IndexOf("activity: DrugeReklame()"));
		Assert.Contains("active=False", Shows(o, "Rate2")[1]);
		Assert.Contains("active=True", Show(o, "Share"));
	}

	[Fact]
	public void RatingClosedAnyOtherWayAsksForAdsAndShowsTheSharePanel() {
		string folder = ThirdLaunch();
		string o = Run(folder, Level(1, "tap Dugme11Save", "wait 1.5", "tap DugmeTuzniSmajli", "show Rate", "show Share"));
		Assert.Contains("active=False", Show(o, "Rate"));
		Assert.Contains("activity: DrugeReklame()", o);
		Assert.Contains("active=True", Show(o, "Share"));
		// A sad smiley closes the panel without ever rating the game.
		Assert.DoesNotContain("OceniIgricu", o);
	}

	[Fact]
	public void ResumingPlaysTheMusicAgainWhenItIsOn() {
		string o = Play(Level(1, "pause", "show Muzika", "resume", "show Muzika", "tap DugmeSettings", "tap DugmeMuzika", "tap DugmeBack", "pause", "resume", "show Muzika"));
		string[] muzika = Shows(o, "Muzika");
		// Pausing stops the music and resuming restarts it, but not once the settings switch it
		// off.
		Assert.Contains("playing=False", muzika[0]);
		Assert.Contains("playing=True", muzika[1]);
		Assert.Contains("playing=False", muzika[2]);
	}
}
