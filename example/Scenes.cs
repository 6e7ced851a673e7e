// The host's part of the engine: lays out the objects that each level of the game holds, as its
// scene file would, and wires the scripts' fields. Art is blank, sounds are silent.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each level's builder runs inside Engine.Load while loading is set, so scripts added here get no
/// Awake or OnEnable until the builder returns. That is why the WireAll calls at the ends of Menu
/// and DressUp can fill fields before those first calls read them.
/// </summary>
static class Scenes {
	/// <summary>In the order of the settings screen's flags.</summary>
	public static readonly string[] Jezici = { "Engleski", "Francuski", "Ruski", "Spanski", "Nemacki", "Portugalski", "Holandski", "Danski", "Poljski",
		"Italijanski", "Tajlandski", "Grcki", "Vijetnamski", "Malezijski", "Arapski", "Srpski", "Hrvatski", "Indonezanski" };

	/// <summary>
	/// Levels are numbered in the order they are added: Biranje is 0, and Mecka1Scena to
	/// Mecka4Scena are 1 to 4. So the n that DressUp receives equals its level index.
	/// </summary>
	public static void Register() {
		Engine.AddLevel("Biranje", Menu);
		for (int n = 1; n <= 4; n++) {
			// The copy gives each lambda its own value. All iterations of a for loop share one n,
			// which is 5 once the loop ends, so capturing n directly would pass 5 to every
			// builder.
			int level = n;
			Engine.AddLevel("Mecka" + n + "Scena", () => DressUp(level));
		}
	}

	/// <summary>
	/// The parent is set before localPosition, so the offset is taken from the parent. An object
	/// made inactive here keeps its scripts asleep: Load wakes only objects active when the builder
	/// returns, so their Awake waits for a later SetActive(true).
	/// </summary>
	static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0, bool active = true) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	/// <summary>A tap target; a name that holds "Dugme" carries the press clip.</summary>
	static GameObject Button(string name, GameObject parent, float x, float y, float z, float width = 1.2f, float height = 1.2f) {
		// The collider spans width by height world units and is one unit deep. Program aims a tap
		// at the object's position, the collider's middle.
		GameObject g = Obj(name, parent, x, y, z);
		g.AddComponent<Collider>().size = new Vector3(width, height, 1);
		// The match is exact and case-sensitive. DugmeBack and Dugme5Language get the clip;
		// KolajderReklame, Slider and DuggmeMedved1 do not.
		if (name.Contains("Dugme")) Clip(g, "DugmeAnim");
		return g;
	}

	/// <summary>A full-screen panel behind its buttons, in front of what it covers.</summary>
	static GameObject Backdrop(string name, GameObject parent, float z) { return Button(name, parent, 0, 0, z, 18, 10); }

	/// <summary>
	/// An existing Animation is reused, so repeated calls pile clips onto one component, as the six
	/// talk clips on Pricanje do. Each name in events becomes one AnimationEvent with that
	/// functionName.
	/// </summary>
	static void Clip(GameObject g, string clip, params string[] events) {
		AnimationClip c = new AnimationClip { name = clip };
		foreach (string e in events) c.AddEvent(new AnimationEvent { functionName = e });
		(g.animation ?? g.AddComponent<Animation>()).AddClip(c, clip);
	}

	/// <summary>
	/// The Material is returned so the caller can hand it to a script, as happens with DeloviMat,
	/// PozadinaMat and mat_slike.
	/// </summary>
	static Material Image(GameObject g, string material) {
		return (g.AddComponent<MeshRenderer>().material = new Material(material));
	}

	/// <summary>
	/// The source sits on its own child object, and both that object and the clip carry the given
	/// name, so show ZvukDugme reports sound=ZvukDugme.
	/// </summary>
	static AudioSource Sound(string name, GameObject parent) {
		AudioSource s = Obj(name, parent).AddComponent<AudioSource>();
		s.clip = new AudioClip(name);
		return s;
	}

	/// <summary>
	/// Static readonly fields are made once per run. Every level's texts therefore share these two
	/// fonts and two materials, and the instances wired as Normalan, thaiFont, NormalanMat and
	/// ThaiMat are the same ones each text starts with.
	/// </summary>
	static readonly Font normalan = new Font("Normalan"), thai = new Font("Thai");
	static readonly Material normalanMat = new Material("NormalanMat"), thaiMat = new Material("ThaiMat");

	static TextMesh Text(string name, GameObject parent, string text = "") {
		GameObject g = Obj(name, parent);
		g.AddComponent<MeshRenderer>().material = normalanMat;
		TextMesh t = g.AddComponent<TextMesh>();
		t.text = text;
		t.font = normalan;
		return t;
	}

	/// <summary>Sets each public field of the target that a property of the values names and can hold.</summary>
	static void Wire(object target, object values) {
		// The values are usually an anonymous object whose property names must equal the target's
		// field names exactly. A property the target lacks is passed over, so one bag can serve
		// many scripts.
		foreach (var p in values.GetType().GetProperties()) {
			// GetField without flags finds public fields only, static as well as instance; private
			// and protected fields are never set.
			var f = target.GetType().GetField(p.Name);
			object v = p.GetValue(values);
			// A null value is always written and clears the field. Otherwise the value must
			// already fit the field's type, with no conversion: rb_u_lejeru = 1 is a boxed int, so
			// it reaches an int field but skips a float one.
			if (f != null && (v == null || f.FieldType.IsInstanceOfType(v))) f.SetValue(target, v);
		}
	}
	/// <summary>
	/// This reaches every behaviour the engine holds, including those on objects kept from an
	/// earlier level. The argument is built first, so scripts added while building it, such as
	/// those from Settings and Music, are wired too.
	/// </summary>
	static void WireAll(object values) { foreach (MonoBehaviour mb in Engine.behaviours.ToList()) Wire(mb, values); }

	/// <summary>
	/// The tag is what Camera.main looks for, and Program turns world positions into screen points
	/// through Camera.main.
	/// </summary>
	static GameObject Camera() {
		GameObject g = Obj("Main Camera", null, 0, 0, -20);
		g.tag = "MainCamera";
		g.AddComponent<Camera>();
		return g;
	}

	static AudioSource Music(GameObject parent) {
		AudioSource s = Sound("Muzika", parent);
		s.loop = true;
		// The chained assignment replaces the Muzika clip that Sound set with loop1. It also gives
		// that same clip to the script's loop1 field, beside a separate loop2.
		Wire(s.gameObject.AddComponent<Skripta_za_pozadinsku_muziku>(), new { loop1 = s.clip = new AudioClip("loop1"), loop2 = new AudioClip("loop2") });
		return s;
	}

	static GameObject Curtain(string name) {
		// The curtain starts inactive at z -19.5, half a unit in front of the camera, so its
		// DontDestoy script wakes only once something activates it.
		GameObject g = Obj(name, null, 0, 0, -19.5f, false);
		Image(g, name + "Mat");
		g.AddComponent<DontDestoy>();
		Clip(g, "ZavesaNaGore");
		return g;
	}

	/// <summary>The settings, language and credits screens, the same in every level.</summary>
	static GameObject[] Settings(GameObject parser, GameObject zvuci, GameObject komunikacija) {
		// All three screens are roots and start inactive, so their scripts sleep until a screen is
		// shown.
		GameObject settings = Obj("Settings", null, active: false), jezik = Obj("Language", null, active: false), autori = Obj("Credits", null, active: false);
		SettingsSkripta s = settings.AddComponent<SettingsSkripta>();
		Skripta_za_dugmice_on_off onOff = settings.AddComponent<Skripta_za_dugmice_on_off>();
		Language_prva_scena l = jezik.AddComponent<Language_prva_scena>();
		CreditsPrvaScena c = autori.AddComponent<CreditsPrvaScena>();
		Backdrop("SettingsPozadina", settings, -18);
		GameObject muzika = Button("DugmeMuzika", settings, -6, 2, -19), zvuk = Button("DugmeSounds", settings, -3, 2, -19), pesme = Button("Dugme3Pesmice", settings, 0, 2, -19);
		Button("Dugme5Language", settings, 3, 2, -19);
		Button("DugmeBack", settings, -7, 4, -19);
		onOff.dugmad = new[] { muzika, zvuk, pesme };
		// This one bag is later wired into all three screen scripts, each taking only the fields
		// it declares. slicice_jezici holds one hidden flag per entry of Jezici, in the same
		// order, so flag i belongs to language i.
		var polja = new {
			MusicONGame = Obj("MuzikaUkljucena", muzika, active: false), MusicOFFGame = Obj("MuzikaIskljucena", muzika, active: false),
			SoundONGame = Obj("ZvukUkljucen", zvuk, active: false), SoundOFFGame = Obj("ZvukIskljucen", zvuk, active: false),
			Slider = Button("Slider", settings, 0, -3, -19, 0.8f, 0.8f).transform, Language_Ekran = jezik, Credits_Ekran = autori,
			Restore_Dugme = Button("DugmeClose(Restore)", settings, 7, 4, -19), Credits_Dugme = Button("Dugme4Credits", settings, 6, 2, -19),
			slicice_jezici = Jezici.Select(j => Obj("Zastava" + j, settings, 0, -1, -19, false)).ToArray(),
			Zvuci_obj = zvuci, Komunikacija = komunikacija, SettingsEkran = settings, XMLParser = parser
		};
		Backdrop("LanguagePozadina", jezik, -18);
		for (int i = 0; i < Jezici.Length; i++) {
			// The grid has six buttons per row, 2.4 units apart, with rows 2.2 apart. For i = 7
			// (Danski): x = -6 + 1 * 2.4 = -3.6 and y = 2 - 1 * 2.2 = -0.2.
			GameObject d = Button("Dugme" + Jezici[i], jezik, -6 + i % 6 * 2.4f, 2 - i / 6 * 2.2f, -19);
			d.AddComponent<MeshFilter>();
			// The atlas counts eight cells per row, not the grid's six. For i = 9 (Italijanski):
			// red = 1 and kolona = 1, though its button sits in row 1, column 3.
			Wire(d.AddComponent<Atlas>(), new { red = i / 8, kolona = i % 8 });
			if (Jezici[i] == "Arapski") Text("TekstArapski", d, "العربية").gameObject.AddComponent<arabic_name>();
		}
		Button("DugmeLanguageBack", jezik, -7, 4, -19);
		Backdrop("CreditsPozadina", autori, -18);
		Button("DugmeCreditsBack", autori, -7, 4, -19);
		foreach (object o in new object[] { s, l, c }) Wire(o, polja);
		// Callers rely on this order: [0] settings, [1] language, [2] credits.
		return new[] { settings, jezik, autori };
	}

	/// <summary>Level 0: the four bears to pick from.</summary>
	static void Menu() {
		GameObject kamera = Camera();
		kamera.AddComponent<UnistiZavesu12>();
		kamera.AddComponent<Oblacenje_Biranje_Scena>();
		GameObject biranje = Obj("BiranjeGlavna", null);
		biranje.AddComponent<BiranjeGlavna>();
		GameObject pozadinska = Obj("Pozadinska", null, 0, 0, 10);
		Image(pozadinska, "PozadinskaMat");
		Wire(pozadinska.AddComponent<SortingLayersGeneral>(), new { ime_lejera = "Pozadina" });
		GameObject zvuci = Obj("SoundHolder", null);
		SoundHolderBiranje sh = zvuci.AddComponent<SoundHolderBiranje>();
		GameObject kom = Obj("Komunikacija", null);
		kom.AddComponent<Komunikacija>();
		// This full-screen collider sits at z -19.9, nearer the camera than any other target in
		// this level; it is built and then switched off.
		GameObject kolajder = Button("KolajderReklame", null, 0, 0, -19.9f, 18, 10);
		kolajder.SetActive(false);
		kom.AddComponent<ChartboostSk>();
		GameObject[] medvedi = new GameObject[4], oo = new GameObject[4], oz = new GameObject[4], uo = new GameObject[4], uz = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// x = -6 + 4i puts the bears at -6, -2, 2 and 6, at z 5, behind their tap targets.
			medvedi[i] = Obj("Medved" + (i + 1), null, -6 + 4 * i, -1, 5);
			Image(medvedi[i], "Medved" + (i + 1) + "Mat");
			oo[i] = Obj("OciOtvorene" + (i + 1), medvedi[i]);
			oz[i] = Obj("OciZatvorene" + (i + 1), medvedi[i], active: false);
			uo[i] = Obj("UstaOtvorena" + (i + 1), medvedi[i]);
			uz[i] = Obj("UstaZatvorena" + (i + 1), medvedi[i], active: false);
			// Each tap target is a separate root at z -4, three by five units. It does not move or
			// hide with the bear it covers.
			Button("DuggmeMedved" + (i + 1), null, -6 + 4 * i, -1, -4, 3, 5);
		}
		Obj("PustiAnimPrva", null).AddComponent<PustiAnimPrva>();
		Button("DugmeSettings", null, -7, 4, -5).AddComponent<ZalepiLevo>();
		GameObject more = Button("DugmeMoreApps", null, 7, 4, -5);
		more.AddComponent<ZalepiDesno>();
		Image(more, "MoreAppsMat");
		Wire(more.AddComponent<SortingLayersGeneral>(), new { ime_lejera = "Dugmici", rb_u_lejeru = 1, random_boja = true });
		// The parser starts inactive, so PrevodiPrvaScena gets no Awake at load. The texts made
		// under it stay inactive too: Find misses them, and show falls back to Engine.objects.
		GameObject parser = Obj("Parser", null, active: false);
		parser.AddComponent<PrevodiPrvaScena>();
		// The members are evaluated in order before WireAll runs. The curtain, sounds, music,
		// texts Tekst0 to Tekst10 and all three settings screens therefore exist and are wired as
		// well. Only the settings screen is passed on, and Kontrolor and Komunikacija are the same
		// object.
		WireAll(new {
			Pozadinska = pozadinska, Zavesa = Curtain("ZavesaIzPrve"), Kontrolor = kom, zvuci = sh, Parser = parser, Komunikacija = kom, kolajder,
			DugmeZvuk = Sound("ZvukDugme", zvuci), ZavesaZvuk = Sound("ZvukZavesa", zvuci), MagijaZvuk = Sound("ZvukMagija", zvuci), pozadinska = Music(zvuci),
			Mecka1 = medvedi[0], Mecka2 = medvedi[1], Mecka3 = medvedi[2], Mecka4 = medvedi[3], OciOtvorene = oo, OciZatvorene = oz, UstaOtvorena = uo, UstaZatvorena = uz,
			Tekstovi = Enumerable.Range(0, 11).Select(i => Text("Tekst" + i, parser)).ToArray(), Normalan = normalan, thaiFont = thai, NormalanMat = normalanMat, ThaiMat = thaiMat,
			EkranSettings = Settings(parser, zvuci, kom)[0]
		});
	}

	/// <summary>Levels 1-4: one bear to dress; the level picks its scripts, folders and buttons.</summary>
	static void DressUp(int n) {
		bool zenska = n % 2 == 1; // levels 1 and 3: accessories, and the talk of Anim_pricanje_1
		string treci = n == 3 ? "Kosa" : "Bluze";
		// The order fixes both each part's height and its slot in DeloviMat. Level 1 puts Kosa
		// seventh; the other levels put treci third.
		string[] delovi = n == 1 ? new[] { "Kape", "Naocare", "Suknje", "Cipele", "Dukserice", "Kajle", "Kosa", "Rukavi" }
			: new[] { "Kape", "Naocare", treci, "Suknje", "Cipele", "Dukserice", "Kajle", "Rukavi" };
		string[] dugmeNaMecki = { "1KapaDug", "2NaocareDug", n == 1 ? "3FrizuraDug" : n == 3 ? "3KosaDug" : "3BluzaDug", "4SuknjaPanDug", "5CipeleDug", "6DuksericaDug", "7KajlaDug" };
		// There are nine slots, and the eighth is null on levels 2 and 4. Positions still follow
		// the slot index, so Dugme7Pozadine stays at y = 3.5 - 1.6 * 8 = -9.3 on every level.
		string[] traka = { "Dugme1Sesir", "Dugme2Naocare", n == 1 ? "Dugme8Frizura" : n == 3 ? "Dugme3Kosa" : "Dugme3Majica", "Dugme4Suknja",
			"Dugme5Dukserica", "Dugme6Cipele", "Dugme8Kajla", zenska ? "Dugme5Dodaci" : null, "Dugme7Pozadine" };

		GameObject kamera = Camera();
		kamera.AddComponent<UnistiZavesuMenjanje>();
		kamera.AddComponent<UnistiZavesu>();
		GameObject zvuci = Obj("SoundHolder", null);
		SoundHolderGlavna sh = zvuci.AddComponent<SoundHolderGlavna>();
		GameObject kom = Obj("Komunikacija", null);
		kom.AddComponent<Komunikacija>();
		// The background is itself a full-screen tap target, at z 10, behind everything else.
		GameObject pozadina = Button("PozadinaMenjajj", null, 0, 0, 10, 18, 10);
		PromeniPozadinu pp = pozadina.AddComponent<PromeniPozadinu>();
		Wire(pozadina.AddComponent<SortingLayersGeneral>(), new { ime_lejera = "Pozadina" });
		GameObject svetla = Obj("Svetla", null, 0, 4, 9);
		// Six lights sit at x = 2i - 7, from -5 to 5, collected in that order.
		svetla.AddComponent<Svetla>().sprajtovi = Enumerable.Range(1, 6).Select(i => Obj("Svetlo" + i, svetla, 2 * i - 7).AddComponent<SpriteRenderer>()).ToArray();
		GameObject ptica = Obj("Ptica", null, 5, 3, 9);
		Image(ptica, "PticaMat");
		ptica.AddComponent<PticaSkripta>().slike = Enumerable.Range(1, 4).Select(i => new Texture2D(1, 1) { name = "Ptica" + i }).ToArray();
		GameObject slikaKamera = Obj("SlikaKamera", null, 0, 0, 9, false), slikaPrava = Obj("SlikaPrava", slikaKamera);
		slikaPrava.transform.localScale = new Vector3(18, 10, 1);
		// Backdrop leaves the object active; switching it off at once leaves a hidden full-screen
		// target at z 0.
		GameObject zatamni = Backdrop("Zatamni", null, 0);
		zatamni.SetActive(false);

		// The array is indexed by level, so level 1 stands at y -0.43 and level 3 at -0.1513792.
		float[] pozaY = { 0, -0.43f, -0.02f, -0.1513792f, 0.3f };
		GameObject mecka = Obj("MeckaFinal", null, 0, pozaY[n], -10);
		mecka.transform.localScale = new Vector3(2.2f, 2.2f, 1);
		mecka.AddComponent<PomerajMecku>().Mecka = mecka.transform;
		// The ", Game" suffix looks the name up in the assembly called Game, so level 2 gets
		// MenjajTeksturu2. The result is typed only as Component, which is why its fields are set
		// through Wire.
		Component menjaj = mecka.AddComponent(Type.GetType("MenjajTeksturu" + n + ", Game"));
		// Part i hangs at y = 1.3 - 0.3i and its material is DeloviMat[i]. On level 1, Kosa is i =
		// 6, at y -0.5.
		Material[] deloviMat = delovi.Select((d, i) => Image(Obj(d, mecka, 0, 1.3f - 0.3f * i), d + "Mat")).ToArray();
		// The buttons alternate sides and step down 0.4: i = 0 is at (-0.5, 1.2), i = 1 at (0.5,
		// 0.8) and i = 6 at (-0.5, -1.2).
		for (int i = 0; i < dugmeNaMecki.Length; i++) Button(dugmeNaMecki[i], mecka, i % 2 == 0 ? -0.5f : 0.5f, 1.2f - 0.4f * i, 0, 0.4f, 0.3f);
		Collider mecka1 = Button("Mecka1", mecka, 0, 0, -0.5f, 1.5f, 2.5f).collider;
		// Program's Target rejects a disabled collider, so tap Mecka1 fails until a script enables
		// it.
		mecka1.enabled = false;
		GameObject glava = Obj("Glava", mecka, 0, 1.4f);
		Clip(glava, "Glava" + n);
		GameObject ociZatvorene = Obj("OciZatvorene", glava, active: false);
		Obj("OciZatvorene1", ociZatvorene);
		Obj("OciZatvorene2", ociZatvorene);
		// Efekat0 to Efekat6 come first, then EfekatDodaci. WireAll passes the first seven as
		// Efekti and the eighth as Efekat.
		ParticleSystem[] efekti = Enumerable.Range(0, 8).Select(i => Efekat(i < 7 ? "Efekat" + i : "EfekatDodaci")).ToArray();
		// This stays null on levels 2 and 4, where Dodaci, ZenskiDodaci and MenjajDodatke are
		// wired as null.
		PromeniDodaotke dodaci = null;
		if (zenska) {
			GameObject d = Obj("Dodaci", mecka, 0, -0.8f);
			for (int i = 1; i <= 10; i++) Obj("Dodatak" + i, d, 0.1f * i - 0.5f, 0, 0, false);
			dodaci = d.AddComponent<PromeniDodaotke>();
			Button("DodaciPlane", mecka, 0, -1.6f, 0, 0.8f, 0.3f);
		}
		Wire(menjaj, new { DeloviMat = deloviMat, Prazna = new Texture2D(1, 1) { name = "Prazna" } });

		// The talk: each clip's event plays one voice line.
		GameObject pricanje = Obj("Pricanje", null);
		Type vrsta = zenska ? typeof(Anim_pricanje_1) : typeof(Anim_pricanje_4);
		Component govor = pricanje.AddComponent(vrsta);
		// The i-th AudioSource field gets a silent source named after itself, and clip i gets an
		// event calling the i-th Pusti_ method. The loop needs at least six of each, or the
		// indexing throws.
		var glasovi = vrsta.GetFields().Where(f => f.FieldType == typeof(AudioSource)).ToArray();
		var pusti = vrsta.GetMethods().Where(m => m.Name.StartsWith("Pusti_")).ToArray();
		for (int i = 0; i < 6; i++) {
			glasovi[i].SetValue(govor, Sound(glasovi[i].Name, pricanje));
			// The clips are Zenska_1_0 to Zenska_1_5, or Muski_1_0 to Muski_1_5, all on Pricanje's
			// single Animation.
			Clip(pricanje, (zenska ? "Zenska_1_" : "Muski_1_") + i, pusti[i].Name);
		}
		GameObject anim = Obj("AnimMecka", null);
		anim.AddComponent<PushtajAnimGlavna>();

		GameObject glavna = Obj("Glavna", null);
		glavna.AddComponent(Type.GetType("GlavnaSkripta" + n + ", Game"));
		// Traka is the strip handed to scripts as obj_koji_se_pomera.
		GameObject dugmici = Obj("Dugmici", null, 0, 0, -12), trakaObj = Obj("Traka", dugmici);
		for (int i = 0; i < traka.Length; i++) if (traka[i] != null) Button(traka[i], trakaObj, -7.5f, 3.5f - 1.6f * i, 0);
		string[] desno = { "Dugme9Home", "DugmeSettings", "Dugme8Kamera", "Dugme11Save", "Dugme10Shuffle" };
		// The right-hand column sits at x 7.5, with y at 4, 2.5, 1, -0.5 and -2.
		for (int i = 0; i < desno.Length; i++) Button(desno[i], dugmici, 7.5f, 4 - 1.5f * i, 0);
		Button("StrelicaNaGore", dugmici, -5.5f, 4, 0);
		Button("StrelicaNaDole", dugmici, -5.5f, -4, 0);

		GameObject menuChoose = Obj("MenuChoose", null, active: false);
		menuChoose.AddComponent<MenuChoose>();
		Backdrop("MenuChoosePozadina", menuChoose, -14);
		Button("DugmeSlikajSe", menuChoose, -3, 0, -15);
		Button("DugmeUcitajSliku", menuChoose, 0, 0, -15);
		Button("DugmeZatvoriProzor", menuChoose, 3, 0, -15);
		GameObject meni = Obj("MeniSlikanje", null, active: false);
		GameObject slikajSe = Obj("SlikajSe", meni, active: false), ucitaj = Obj("UcitajSliku", meni, active: false);
		slikajSe.AddComponent<SlikanjeSkripta>();
		ucitaj.AddComponent<UcitavanjeSlike>();
		// SlikajDugme is kept so that SlicicaTake and the hidden SlicicaRetake can be made its
		// children in the WireAll bag.
		GameObject slikaj = Button("SlikajDugme", meni, 0, -4, -13);
		Button("DoneDugme", meni, 5, -4, -13);
		Button("CancelDugme", meni, -5, -4, -13);

		GameObject zadnji = Obj("ZadnjiEkran", null, active: false), share = Obj("Share", zadnji, active: false);
		zadnji.AddComponent<ZadnjiEkranSkripta>();
		share.transform.localScale = Vector3.zero; // it pops up from nothing
		share.AddComponent<ZaDugmiceVratiScale>();
		string[] deljenje = { "Dugme1Facebook", "Dugme2Wallpaper", "Dugme3SaveToSD", "Dugme4Share", "Dugme5HomeZadnji", "Dugme6Restart" };
		// The buttons are 2.5 units apart, from x -6.25 to 6.25. They sit under Share, whose scale
		// is zero.
		for (int i = 0; i < deljenje.Length; i++) Button(deljenje[i], share, 2.5f * i - 6.25f, -4, -15);
		GameObject fotografija = Obj("Fotografija", zadnji, 0, 0.5f, -13);
		GameObject rate = Obj("Rate", null, active: false), rate2 = Obj("Rate2", null, active: false);
		rate.AddComponent<RateGlavnaScena>();
		rate2.AddComponent<Rate_2_GlavnaScena>();
		Backdrop("RatePozadina", rate, -16);
		Button("DugmeSrecniSmajli", rate, -3, 0, -17);
		Button("DugmeRavnodusniSmajli", rate, 0, 0, -17);
		Button("DugmeTuzniSmajli", rate, 3, 0, -17);
		Button("DugmeRateBack", rate, -7, 4, -17);
		Backdrop("Rate2Pozadina", rate2, -16);
		Button("DugmeYesRate", rate2, -2, 0, -17);
		Button("DugmeNoRate", rate2, 2, 0, -17);
		Button("DugmeRate_2_Back", rate2, -7, 4, -17);

		// Unlike level 0's Parser, this one starts active, so PrevodiDrugaScena wakes at the end
		// of the load.
		GameObject parser = Obj("XMLParser", null);
		parser.AddComponent<PrevodiDrugaScena>();
		Obj("ZaLokalizaciju", null).AddComponent<ZaLokalizaciju>();
		GameObject[] podesavanja = Settings(parser, zvuci, kom);
		// Building the bag creates the rest of the level before any wiring, including texts Tekst0
		// to Tekst25 under XMLParser. MeckaCela is the disabled Mecka1 collider, while Mecka and
		// MeckaSve are the same bear.
		WireAll(new {
			DugmeZvuk = Sound("ZvukDugme", zvuci), SlikanjeZvuk = Sound("ZvukSlikanje", zvuci), ShuffleZvuk = Sound("ZvukShuffle", zvuci),
			ZavesaZvuk = Sound("ZvukZavesa", zvuci), MagijaZvuk = Sound("ZvukMagija", zvuci), pozadinska = Music(zvuci),
			PozadinaMat = Image(pozadina, "PozadinaMat"), PozadinaDodaciUlica = Obj("PozadinaDodaciUlica", pozadina),
			PozadinaDodaciJesen = Obj("PozadinaDodaciJesen", pozadina), PozadinaDodaciZima = Obj("PozadinaDodaciZima", pozadina),
			Mecka = mecka, OciOtvorene = Obj("OciOtvorene", glava), OciZatvorene = ociZatvorene, UstaOtvorena = Obj("UstaOtvorena", glava),
			UstaZatvorena = Obj("UstaZatvorena", glava, active: false), GlavaPivot = glava.transform, Animacije_Pricanja = pricanje,
			Dugmici = dugmici, Efekti = efekti.Take(7).ToArray(), Efekat = efekti[7], Dodaci = dodaci == null ? null : dodaci.gameObject,
			ZenskiDodaci = dodaci, MenjajDodatke = dodaci, Menjaj = menjaj, MenjajPozadinu = pp, zvuci = sh, obj_koji_se_pomera = trakaObj.transform,
			ZadnjiMeni = zadnji, MenuChoose = menuChoose, Zavesa = Curtain("ZavesaMenjanje"), Glavna = glavna, Komunikacija = kom, UcitavanjeGame = ucitaj,
			Settings_meni = podesavanja[0], Language_meni = podesavanja[1], Credits_meni = podesavanja[2], Rate_meni = rate, Rate2_meni = rate2,
			SlikajSe = slikajSe, UcitajSliku = ucitaj, MeniSlikanjeUcitavanje = meni, Zatamni = zatamni, SlikaPrava = slikaPrava,
			SlicicaTake = Obj("SlicicaTake", slikaj), SlicicaRetake = Obj("SlicicaRetake", slikaj, active: false), Slika = Image(slikaPrava, "SlikaMat"),
			SlikaGame = slikaKamera, SwitchCameraDugme = Button("PromeniKameruDugme", meni, 7, 4, -13), MeckaCela = mecka1, MeckaSve = mecka,
			mat_slike = Image(fotografija, "FotografijaMat"), slika = fotografija, tabla = Obj("Okvir", zadnji, 0, 0.5f, -12.9f), Rate_Dijalog = rate,
			Rate_Drugi_Deo = rate2, Zadnja_Tabla = share, xmlholderobj = parser,
			Tekstovi = Enumerable.Range(0, 26).Select(i => Text("Tekst" + i, parser)).ToArray(), Normalan = normalan, thaiFont = thai, NormalanMat = normalanMat, ThaiMat = thaiMat
		});
	}

	static ParticleSystem Efekat(string name) {
		GameObject g = Obj(name, null, 0, 0, -11);
		g.AddComponent<MeshRenderer>();
		ParticleSystem p = g.AddComponent<ParticleSystem>();
		Wire(g.AddComponent<SortingLayersParticles>(), new { ime_lejera = "Efekti", rb_u_lejeru = 5, random_pocetna_boja = true });
		return p;
	}
}
