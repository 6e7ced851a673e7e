/*
 * Checks the rules behind the dress-up screens: where the scrolling strip comes to rest, how each
 * garment counter wraps, and how photo numbers avoid existing files.
 */
using System.IO;
using Xunit;
using static Igra;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests {
	[Fact]
	public void StripSettlesOnTheNearestPageAndStaysWithinItsLimits() {
		// Expected rests: a drag of 1 returns to 0, a drag of 6 settles at 6.40, downward drags
		// and the down arrow stay at the lower limit 0, and four up-arrow taps stop at the upper
		// limit 9.70.
		string o = Play(Level(1, "drag Dugme1Sesir 0 1", "wait 1", "show Traka", "drag Dugme1Sesir 0 6", "wait 1", "show Traka",
			"drag Dugme1Sesir 0 -9", "wait 2", "show Traka", "drag Dugme1Sesir 0 -3", "wait 1", "show Traka", "tap StrelicaNaDole", "wait 1", "show Traka",
			"tap StrelicaNaGore", "wait 1", "tap StrelicaNaGore", "wait 1", "tap StrelicaNaGore", "wait 1", "tap StrelicaNaGore", "wait 1", "show Traka"));
		string[] traka = Shows(o, "Traka");
		Assert.Contains("pos=(0.00, 0.00,", traka[0]);
		Assert.Contains("pos=(0.00, 6.40,", traka[1]);
		Assert.Contains("pos=(0.00, 0.00,", traka[2]);
		Assert.Contains("pos=(0.00, 0.00,", traka[3]);
		Assert.Contains("pos=(0.00, 0.00,", traka[4]);
		Assert.Contains("pos=(0.00, 9.70,", traka[5]);
		// Lifted at rest between pages above 3.2: the strip settles on the nearest one, in every scene.
		for (int n = 1; n <= 4; n++) Assert.Contains("pos=(0.00, 3.20,", Show(Play(Level(n, "touch Dugme1Sesir 0 4", "wait 2", "show Traka")), "Traka"));
	}

	[Fact]
	public void GarmentCounterWrapsThroughBlankExceptHair() {
		// Ten taps on level 2: the ninth shows hat 20 and the tenth the blank texture; hair on
		// level 1 goes from 10 straight back to 1, skipping the blank.
		string dvojka = Play(Level(2, Repeat(10, "tap Dugme1Sesir", "show Kape")));
		Assert.Contains("texture=DELOVI/Kape/2/20 ", Shows(dvojka, "Kape")[8]);
		Assert.Contains("texture=Prazna ", Shows(dvojka, "Kape")[9]);
		string kosa = Play(Level(1, Repeat(10, "tap Dugme8Frizura", "show Kosa")));
		Assert.Contains("texture=DELOVI/Kosa/1/10 ", Shows(kosa, "Kosa")[8]);
		Assert.Contains("texture=DELOVI/Kosa/1/1 ", Shows(kosa, "Kosa")[9]);
		Assert.Contains("texture=DELOVI/Kosa/3/21 ", Shows(Play(Level(3, Repeat(10, "tap Dugme3Kosa", "show Kosa"))), "Kosa")[9]);
	}

	[Fact]
	public void PhotoNumberSkipsTakenFiles() {
		string folder = NoviFolder();
		Directory.CreateDirectory(Path.Combine(folder, "HipHopDressUp"));
		File.WriteAllBytes(Path.Combine(folder, "HipHopDressUp", "Photo01.png"), new byte[0]);
		File.WriteAllBytes(Path.Combine(folder, "HipHopDressUp", "Photo03.png"), new byte[0]);
		// With Photo01 and Photo03 present, the first save takes Photo02 and the second skips to
		// Photo04 for sharing; the empty Photo03 must keep length 0, so it was not overwritten.
		string o = Run(folder, Level(1, "tap Dugme11Save", "wait 1.5", "tap Dugme6Restart", "tap Dugme11Save", "wait 1.5", "tap Dugme4Share"));
		Assert.Contains(Path.Combine(folder, "HipHopDressUp", "Photo02.png"), o);
		Assert.Contains("activity: ShareObican(" + Path.Combine(folder, "HipHopDressUp", "Photo04.png") + ")", o);
		Assert.Equal(0, new FileInfo(Path.Combine(folder, "HipHopDressUp", "Photo03.png")).Length);
	}
}
