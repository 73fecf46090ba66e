/*
 * A Unity component, reachable through a static instance, holds shared colours, materials, shaders
 * and prefabs, the car catalogue and per-language fonts. Start calls init, which registers the
 * instance, builds parallel prefab-name and data-ID arrays from CarDataList, sets up the atlas and
 * bitmap-font loaders and loads the preloader sheet. loadMainAssets later loads the remaining
 * sheets and sounds, once only. LoadCars (a coroutine, one prefab per step) or LoadCarsSMG (all at
 * once) pull car prefabs from Resources "cars/" through the same filter into a list and a
 * dictionary keyed by car data ID. The font properties cache the font for the chosen language and
 * fall back to English.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarStat {
	public int distance;
	/// <summary>
	/// Starts empty rather than null, so string comparisons on a fresh instance work.
	/// </summary>
	public string carID = string.Empty;
}

public class GE_Assets : MonoBehaviour {

	static GE_Assets _instance;

	[Space(10)]
	[Header("Colors")]
	public Color color_UI_beige;
	public Color color_UI_gold;
	public Color color_UI_darkGrey;
	public Color citySkyColor;
	public Transform engineSound;

	public Material mat_mask;
	public Material mat_maskText;
	public Shader maskedUiShader;
	public Material mat_black,mat_ground_grass,mat_ground_concrete;
	public Shader fanfareShader;

	[Space(10)]
	CarStringData[] carStringData;
	public string[] carPrefabNames;
	public string[] carDataIDs;
	/// <summary>
	/// Maps a car data ID to its index in carPrefabNames and carDataIDs; filled by
	/// CreateDataStructures.
	/// </summary>
	public Dictionary<string,int> carIDToIndDict;
	public int carAmount;
	public GE_PlayerCar selectedCar;

	[Space(10)]
	[Header("Object Fog Shaders (low, medium, high quality)")]
	public Shader unlitShader;
	public Shader unlitTransparentShader;
	public Shader mediumShader;
	public List<Shader> standardCurvedFogShaders;

	public List<Shader> transparentShaders;

	[Space(10)]
	[Header("Fonts")]
	public Font comboFont;

	[HideInInspector]
	public bool carsLoaded;
	bool _hasLoadedMainAssets;
	/// <summary>
	/// Holds the same cars as _loadedCarsDictionary, which is keyed by carDataID.
	/// </summary>
	public List<GE_PlayerCar> _loadedCars = new List<GE_PlayerCar>();
	Dictionary<string,GE_PlayerCar> _loadedCarsDictionary = new Dictionary<string, GE_PlayerCar>();

	DTranslation.eLanguage lastLoadedFontLanguage_roboto;
	Font chosenfont_roboto;
	public Font currentFont{
		get{
			// The lookup reruns only when the language changed or nothing is cached. Switching
			// from en to fr with no fr entry caches the English font but records fr, so later
			// reads hit the cache.
			if(lastLoadedFontLanguage_roboto != GE_GameSettings.chosenLanguage || chosenfont_roboto == null){
				lastLoadedFontLanguage_roboto = GE_GameSettings.chosenLanguage;
				LocalisedFont lf = fonts_roboto.Find (r => r.lang == GE_GameSettings.chosenLanguage);
				if (lf != null) {
					chosenfont_roboto = lf.font;
				}else{
					lf = fonts_roboto.Find (r => r.lang == DTranslation.eLanguage.en);
					chosenfont_roboto = lf.font;
				}
				return lf.font; 
			}

			return chosenfont_roboto; 
		}
	}
	DTranslation.eLanguage lastLoadedFontLanguage_DIN;
	Font chosenfont_DIN;
	public Font font_DINAlternateBold{
		get{
			// Same caching and English fallback as currentFont, over fonts_DIN.
			if(lastLoadedFontLanguage_DIN != GE_GameSettings.chosenLanguage || chosenfont_DIN == null){
				
				lastLoadedFontLanguage_DIN = GE_GameSettings.chosenLanguage;
				LocalisedFont lf = fonts_DIN.Find (r => r.lang == GE_GameSettings.chosenLanguage);
				if (lf != null) {
					chosenfont_DIN = lf.font;
				}else{
					lf = fonts_DIN.Find (r => r.lang == DTranslation.eLanguage.en);
					chosenfont_DIN = lf.font;
				}
				return lf.font; 
			}

			return chosenfont_DIN; 
		}
	}

	[System.Serializable]
	public class LocalisedFont{
		public Font font;
		public DTranslation.eLanguage lang;
	}

	public List<LocalisedFont> fonts_roboto,fonts_DIN;

	public void Start(){
		init();
	}

	public Font GetFont(DTranslation.eLanguage lang){
		return GetFont (lang, fonts_roboto);
	}

	public Font GetFont_DIN(DTranslation.eLanguage lang){
		return GetFont (lang, fonts_DIN);
	}

	/// <summary>
	/// Exact language match first, then the English entry.
	/// </summary>
	Font GetFont(DTranslation.eLanguage lang, List<LocalisedFont> fontList){
		LocalisedFont lf = fontList.Find (r => r.lang == lang);
		if (lf == null) {
			lf = fontList.Find (r => r.lang == DTranslation.eLanguage.en);
		}
		return lf.font;
	}

	public void RefreshFonts(){
		// Reading both properties refreshes both caches for the current language.
		Font f = currentFont;
		f = font_DINAlternateBold;
		if (f) {
		}
	}

	public Font englishFont{
		get{
			// Always the English DIN font, whatever language is chosen.
			return fonts_DIN.Find(r => r.lang == DTranslation.eLanguage.en).font; 
		}
	}

	public bool DoesFontMatch(Font chosenFont, DTranslation.eLanguage lang){
		// Compares by name, so a font from either family matches, including the English fallback
		// for that language.
		return chosenFont.name == GetFont_DIN (lang).name || chosenFont.name == GetFont (lang).name;
	}

	public void init(){
		_instance = this;
		// Must run before carAmount is read, because carPrefabNames is built here.
		CreateDataStructures();

		carAmount=carPrefabNames.Length;

		// The loaders are constructed before any sheet is loaded through their static calls.
		new MGAtlasLoader();
		new MGBitmapFontLoader();
		MGTextField.defaultColor=Color.white;
	
		MGAtlasLoader.loadSheet("spritesheets/","sheet_ui_preloader");
	}


	public void loadMainAssets(){

		// Later calls do nothing once the first has finished.
		if(_hasLoadedMainAssets){ return;}

		// Only these five UI sheets get the overexpose shader; the rest use the loader's default.
		MGAtlasLoader.loadSheet("spritesheets/","sheet_ui_bg",Shader.Find( "MG/MGBasic_VColor_TexOverexpose"));
		MGAtlasLoader.loadSheet("spritesheets/","sheet_ui_title",Shader.Find( "MG/MGBasic_VColor_TexOverexpose"));
		MGAtlasLoader.loadSheet("spritesheets/","sheet_ui_menu",Shader.Find( "MG/MGBasic_VColor_TexOverexpose"));
		MGAtlasLoader.loadSheet("spritesheets/","sheet_ui_dm",Shader.Find( "MG/MGBasic_VColor_TexOverexpose"));
		MGAtlasLoader.loadSheet("spritesheets/","sheet_ui_levelSelect",Shader.Find( "MG/MGBasic_VColor_TexOverexpose"));
		MGAtlasLoader.loadSheet("spritesheets/","sheet_gp_01");
		MGAtlasLoader.loadSheet("spritesheets/","sheet_ui_sponsorLogos");
		MGAtlasLoader.loadSheet("spritesheets/","sheet_ui_largeThings");

		MGSoundManager.instance.loadSoundsInFolder("sound");

		_hasLoadedMainAssets = true;
	}

	Transform[] cars;
	public void LoadCars(bool loadAll = true, List<string> carsToLoad = null, bool loadIfCarCode = false, string specialUnlockID = "") {
		// Returns at once; callers poll carsLoaded to know when loading is done.
		StartCoroutine(LoadCarsAsync(loadAll, carsToLoad, loadIfCarCode, specialUnlockID));
	}

	public void LoadCarsSMG(bool loadAll = true, List<string> carsToLoad = null, bool loadIfCarCode = false, string specialUnlockID = "") {
		// Loads every Transform under cars/ in one call; unlike the async path it sets no
		// loadedIndex.
		cars = Resources.LoadAll<Transform>("cars/");

		for (int i = 0; i < cars.Length; i++) {

			GE_PlayerCar car = cars [i].GetComponent<GE_PlayerCar> ();
			if (car != null) {
				// A car is kept when loadAll is set, its ID is in carsToLoad, loadIfCarCode is set
				// and it has a non-empty sponsor code, or its specialUnlockID equals a non-empty
				// specialUnlockID; it is added only if its ID is not already loaded.
				if (loadAll
					|| (carsToLoad != null && carsToLoad.Contains (car.carDataID)) //manual add to list
					|| (loadIfCarCode && car != null && car.sponsorUnlockCode != string.Empty)
					|| (!string.IsNullOrEmpty (specialUnlockID) && car.specialUnlockID == specialUnlockID)) {//to allow reload if car has code (i.e. LoadAll) and there is a car with a code (i.e. unlock one)

					if (!loadedCars.ContainsKey (car.carDataID)) {
						loadedCarsList.Add (car);
						if (!loadedCars.ContainsKey (car.carDataID)) {
							loadedCars.Add (car.carDataID, car);
						}
						// Skips the release step below for a car that was kept.
						continue;
					}

				}

				car = null;
				cars [i] = null;
				Resources.UnloadAsset (cars [i]);
			}
		}

		Resources.UnloadUnusedAssets ();

		// Orders the list by sortOrder, then display name.
		_loadedCars.Sort (SortCars);
	}


	IEnumerator LoadCarsAsync(bool loadAll = true, List<string> carsToLoad = null, bool loadIfCarCode = false, string specialUnlockID = ""){
		carsLoaded = false;
		// With 20 prefab names and 20 cars already loaded, the coroutine ends at once.
		if (loadedCars.Count == carPrefabNames.Length) {
			carsLoaded = true;
			yield break;
		}
		Debug.Log ("DEV: Loading cars async");
		float startTime = Time.time;
		// Indexed like carPrefabNames, so loadedIndex = i ties each car to carDataIDs and
		// carIDToIndDict.
		cars = new Transform[carPrefabNames.Length];
		for (int i = 0; i < cars.Length; i++) {
			ResourceRequest request = Resources.LoadAsync<Transform> ("cars/" + carPrefabNames [i]);
			// Waits for each load before starting the next, so cars load one after another.
			yield return request;
			cars [i] = request.asset as Transform;
			GE_PlayerCar carObj = cars [i].GetComponent<GE_PlayerCar> ();
			if (carObj != null) {
				carObj.loadedIndex = i;
				bool added = false;
				if (loadAll
					|| (carsToLoad != null && carsToLoad.Contains (carObj.carDataID)) //manual add to list
					|| (loadIfCarCode && carObj != null && carObj.sponsorUnlockCode != string.Empty)
					|| (!string.IsNullOrEmpty (specialUnlockID) && carObj.specialUnlockID == specialUnlockID)) {//to allow reload if car has code (i.e. LoadAll) and there is a car with a code (i.e. unlock one)

					if (!loadedCars.ContainsKey (carObj.carDataID)) {
						loadedCarsList.Add (carObj);
						if (!loadedCars.ContainsKey (carObj.carDataID)) {
							loadedCars.Add (carObj.carDataID, carObj);
						}
						added = true;
					}

				}

				// Cars that fail the filter or were already loaded are not kept.
				if (!added) {
					carObj = null;
					cars [i] = null;
					Resources.UnloadAsset (cars [i]);
				}

			}
			// An extra frame between cars spreads the work across frames.
			yield return null;
		}
		Debug.Log ("DEV: Cars loaded, it took " + (Time.time - startTime) + "s");

		// Set before the unload finishes, so callers can go on while cleanup runs.
		carsLoaded = true;
		AsyncOperation cleanup = Resources.UnloadUnusedAssets ();
		yield return cleanup;

		Debug.Log ("Memory cleanup done");
	}

	public GE_PlayerCar LoadSingleCar(string prefabName){
		// A cached non-null entry is returned; otherwise a synchronous load whose result is not
		// added to either cache.
		if (_loadedCarsDictionary.ContainsKey (prefabName) && _loadedCarsDictionary [prefabName] != null) {
			return _loadedCarsDictionary [prefabName];
		}

		GE_PlayerCar carObj = Resources.Load<GE_PlayerCar> ("cars/" + prefabName);

		return carObj;
	}

	//adapted sorting avoiding GetComponent
	int SortCars(GE_PlayerCar x, GE_PlayerCar y){
		// Ascending by sortOrder, e.g. 2 against 5 gives -1; equal orders fall back to
		// string.Compare on display names.
		if (x.sortOrder > y.sortOrder) {
			return 1;
		} else if (x.sortOrder < y.sortOrder) {
			return -1;
		} else {
			return string.Compare (x.carDisplayName, y.carDisplayName);
		}
	}

	public void UnloadUnusedCars(){
	}

	public void UnloadCar(GE_PlayerCar car){
	}

	public int getNumLockedCarsFromSheet(){
		int carsLocked = 0;
		// Counts spreadsheet entries reported as free but locked, logging each one.
		foreach (DataTypes.Cars car in Data.Cars) {
			if (car.IsFreeButLocked ()) {
				Debug.LogWarning ("Locked car: " + car.DataID);
				carsLocked++;
			}
		}

		return carsLocked;
	}

	public int getNumNormalLockedCars(){
		int carsLocked = 0;
		// Counts only loaded cars, so the result depends on what LoadCars kept.
		foreach (GE_PlayerCar car in _loadedCars) {
			if (car.IsFreeButLocked ()) {
				carsLocked++;
			}
		}

		return carsLocked;
	}

	[Space(10)]
	[Header("Core Prefabs")]
	public Transform engineTransform;
	public Transform menuTransform;
	[Space(10)]
	[Header("General Prefabs")]
	public Transform carCam,carBoom,carBoom_retro,skidLine,fanfareFlare,coin,coinChina,tutorialFinger,uiSmokeParticles,dynamicBarrier,driver_ragdoll;

	public List<Transform> driftSmoke;
	public Transform defaultCar;

	/// <summary>
	/// Same list instance as _loadedCars, not a copy.
	/// </summary>
	public List<GE_PlayerCar> loadedCarsList{ get{return _loadedCars; }}

	public Dictionary<string,GE_PlayerCar> loadedCars{ get { return _loadedCarsDictionary; }}

	public static GE_Assets instance {
		get {
			// Null until init has run.
			return _instance;
		}
	}

	void CreateDataStructures()
	{
		carIDToIndDict = new Dictionary<string, int>();

		// Builds parallel arrays: index i in carPrefabNames and carDataIDs describes the same car.
		carStringData = new CarDataList().carData;
		carPrefabNames = new string[carStringData.Length];
		carDataIDs = new string[carStringData.Length];

		var i = 0;
		foreach(var data in carStringData)
		{
			carPrefabNames[i] = data.prefabName;
			carDataIDs[i] = data.carDataID;
			// Dictionary.Add throws on a duplicate carDataID, stopping the build part-way.
			carIDToIndDict.Add(data.carDataID, i);
			i++;
		}
	}

}
