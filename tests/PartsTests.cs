/*
 * Checks single scene parts: atlas UVs on language buttons, sorting layers and random colours, Q
 * and E toggling listed buttons, edge-snapped buttons, the pop-up scale, the curtain kept across a
 * level load, and Arabic shaping.
 */
using ArabicSupport;
using System.Text.RegularExpressions;
using Xunit;
using static Igra;

public class PartsTests {
	[Fact]
	public void AtlasSetsTheCellUvsAndRemovesItself() {
		string o = Play("tap DugmeSettings", "tap Dugme5Language", "show DugmeFrancuski", "show DugmeIndonezanski");
		// The corners are multiples of 0.125 printed to two places, so Francuski sits one cell
		// across in the top row and Indonezanski two rows lower; no output line names Atlas.
		Assert.Contains("uv=(0.13, 0.00) (0.25, 0.00) (0.13, 0.13) (0.25, 0.13)", Show(o, "DugmeFrancuski"));
		Assert.Contains("uv=(0.13, 0.25) (0.25, 0.25) (0.13, 0.38) (0.25, 0.38)", Show(o, "DugmeIndonezanski"));
		Assert.DoesNotContain("Atlas.", o);
	}

	[Fact]
	public void SortingLayersAreAppliedWithARandomColourWhereAsked() {
		// The pattern accepts any one of seven fixed opaque RGBA values, since the colour is
		// picked at random.
		string sedam = "RGBA\\((1.000, 0.000, 0.000|0.000, 1.000, 1.000|1.000, 0.920, 0.016|0.000, 0.000, 1.000|0.000, 1.000, 0.000|1.000, 0.000, 1.000|1.000, 1.000, 1.000), 1.000\\)";
		string o = Play("show DugmeMoreApps", "show Pozadinska");
		Assert.Matches("layer=Dugmici/1 material=MoreAppsMat color=" + sedam, Show(o, "DugmeMoreApps"));
		Assert.Contains("layer=Pozadina/0 ", Show(o, "Pozadinska"));
		Assert.Matches("layer=Efekti/5 .* startColor=" + sedam, Show(Play(Level(2, "show Efekat3")), "Efekat3"));
	}

	[Fact]
	public void QHidesAndEShowsTheListedButtons() {
		string o = Play("tap DugmeSettings", "key Q", "show DugmeMuzika", "show Dugme3Pesmice", "key E", "show DugmeMuzika", "show Dugme3Pesmice");
		Assert.Contains("active=False", Shows(o, "DugmeMuzika")[0]);
		Assert.Contains("active=False", Shows(o, "Dugme3Pesmice")[0]);
		Assert.Contains("active=True", Shows(o, "DugmeMuzika")[1]);
		Assert.Contains("active=True", Shows(o, "Dugme3Pesmice")[1]);
	}

	[Fact]
	public void ButtonsSnapToTheScreenEdges() {
		string o = Play("show DugmeSettings", "show DugmeMoreApps");
		Assert.Contains("pos=(-8.89, 4.00", Show(o, "DugmeSettings"));
		Assert.Contains("pos=(8.89, 4.00", Show(o, "DugmeMoreApps"));
	}

	[Fact]
	public void ThePopUpPanelComesBackAtFullScale() {
		// The Share panel starts at zero scale and is back at full scale 1.5 s after Save.
		string o = Play(Level(1, "show Share", "tap Dugme11Save", "wait 1.5", "show Share"));
		Assert.Contains("scale=(0.00, 0.00, 0.00)", Shows(o, "Share")[0]);
		Assert.Contains("scale=(1.00, 1.00, 1.00)", Shows(o, "Share")[1]);
	}

	[Fact]
	public void TheMenuCurtainSurvivesTheLevelLoad() {
		string o = Play("tap DuggmeMedved4", "wait 1.1", "show ZavesaIzPrve");
		// Level 4 loads after 1.1 s, and the menu curtain is still reported active after that
		// line.
		Assert.True(o.IndexOf("ZavesaIzPrve: active=True") > o.IndexOf("Loading level 4"));
	}

	[Fact]
	public void ArabicLabelIsShapedAtStart() {
		// The label is unshaped before the language screen opens and shaped afterwards, matching
		// both ArabicFixer.Fix and a fixed escaped code-point sequence.
		string o = Play("show TekstArapski", "tap DugmeSettings", "tap Dugme5Language", "show TekstArapski");
		Assert.Contains("text=\"العربية\"", Shows(o, "TekstArapski")[0]);
		Assert.Contains("text=\"" + ArabicFixer.Fix("العربية") + "\"", Shows(o, "TekstArapski")[1]);
		Assert.Matches("text=\"\uFE94\uFEF4\uFE91\uFEAE\uFECC\uFEDF\uFE8D\"", Shows(o, "TekstArapski")[1]);
	}
}
