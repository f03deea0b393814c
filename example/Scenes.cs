// The game's scenes, built in code as a scene file would hold them: objects, tags, positions,
// boxes, active states, clips and inspector values. Clips, sounds and textures are blank
// placeholders. An object is named after the field that refers to it, and Wire points each field
// that a scene leaves unset at the object of its name (see README).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Keys are the level names that Engine.Load looks up; a name missing here loads as an empty
	/// level.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["Logo"] = Logo;
		Engine.Scenes["Main Menu"] = MainMenu;
		Engine.Scenes["async"] = Loading;
		// Both game levels share one layout; only project_2 gets the extra laptops and seekers.
		Engine.Scenes["project"] = () => Game(false);
		Engine.Scenes["project_2"] = () => Game(true);
		Engine.Scenes["endScene"] = EndScene;
		Engine.Scenes["buyScene"] = BuyScene;
	}

	static void Logo()
	{
		// Both logo renderers start hidden.
		O("Logo").With<Logo>();
		O("logo1").With<Renderer>().GetComponent<Renderer>().enabled = false;
		O("logo2").With<Renderer>().GetComponent<Renderer>().enabled = false;
		// Wire runs last so that each unset field can find an object already built in this scene.
		Wire();
	}

	static void MainMenu()
	{
		// The controller is kept so that its arrays can be filled below.
		var controller = O("menuCamera", "MainCamera", z: -10).With<MenuController>().With<Camera>().With<AudioSource>()
			.GetComponent<MenuController>();
		// Menu boxes are unit cubes two apart, so no two overlap: Overlaps needs a gap under 1 on
		// every axis.
		O("PLAY", "PLAY").Box();
		O("next", "NEXT", 2).Box();
		O("back", "BACK", -2).Box();
		O("CHOOSE", "CHOOSE", 0, -2).Box();
		O("settings", "settings", 4).Box();
		O("OtherGames", "moregames", 6).Box();
		O("ixtarel", "latestgame", 8).Box();
		// low and high are children of SettingsBlocker, so they are active only while it is.
		var blocker = O("SettingsBlocker");
		O("low", "low", 4, -2, blocker).Box();
		O("high", "high", 6, -2, blocker).Box();
		var moreGames = O("MoreGames");
		// The links form a row at y 4, at x 0, 2, 4, 6 and 8, under MoreGames.
		var links = new[] { "backToMenu", "IxtarelStudios", "ValmeDor", "DallaNia", "link" };
		for (int i = 0; i < links.Length; i++)
			O(links[i], links[i], 2 * i, 4, moreGames).Box();
		Clips(O("guns").With<Animation>(), "stw25-newrifle", "newrifle-submachine", "newrifle-stw25", "submachine-newrifle");
		O("currentMoneyOBJ").With<TextMesh>();
		// Wire resolves only GameObject, component and clip fields, so the arrays are filled here.
		controller.buyOptions = Enumerable.Range(0, 5).Select(i => O("buyOption" + i).With<TextMesh>()).ToArray();
		controller.buyRect = Enumerable.Range(0, 5).Select(i => O("buyRect" + i)).ToArray();
		controller.moneyToSpend = new[] { 1000, 2000, 3000, 4000, 5000 };
		controller.isBought = new bool[5];
		Wire();
	}

	static void Loading()
	{
		O("async").With<@async>().With<GUIText>();
		O("spinner").With<LoadingSpinner>().GetComponent<LoadingSpinner>().loading = true;
		Wire();
	}

	static void Game(bool extraWeapons)
	{
		// The player is a solid box, not a trigger, so a trigger box that reaches it gets the
		// trigger messages.
		var life = O("Player", "Player").Box().With<playerLife>().With<player>().With<AudioSource>().GetComponent<playerLife>();
		O("FPP", "player", -20).Box().With<gunBone_animation>().With<Animation>();
		var gun = O("Gun").With<GunJS>().With<AudioSource>().GetComponent<GunJS>();
		var master = O("GameMaster").With<GameMaster>().With<END>().With<slowMotion>().With<AudioSource>().GetComponent<GameMaster>();
		Clips(O("gunCamera", z: -10).With<sight>().With<Camera>().With<Animation>(), "inAimMP5", "offAimMP5", "inAimShotgun", "offAimShotgun");
		O("aimer").With<aim>();
		O("gun").With<Animation>();
		Clips(O("mainCamera", "MainCamera", z: -10).With<resolution>().With<Camera>().With<Animation>(), "cameraInitialAnimation_2_(extraWeapons)");
		// The weapons start inactive, so they get no Start or Update until a script turns them on.
		foreach (var weapon in new[] { "deagle", "mp5", "shotgun", "stw25", "ak47", "ump" })
			O(weapon, on: false).With<Animation>();
		foreach (var mesh in new[] { "deagle_mesh", "mp5_mesh", "d_muzzleFlash", "s_muzzleFlash", "stw_muzzleFlash", "ump_MuzzleFlash" })
			O(mesh).With<Renderer>();
		O("SpotLight").With<Light>();
		var sets = new[] { "deagleLaptops", "mp5Laptops", "shotgunLaptops", "stw25Laptops" };
		// Four inactive sets of five trigger laptops: set s puts laptop i at x 10 + 2i and y 10 +
		// 2s, so the first set runs from (12, 10) to (20, 10) and the last reaches (20, 16).
		for (int s = 0; s < sets.Length; s++)
		{
			var set = O(sets[s], on: false);
			for (int i = 1; i <= 5; i++)
				O(sets[s] + i, x: 10 + 2 * i, y: 10 + 2 * s, parent: set).Box(true).With<laptop>().With<rotateRight>();
		}
		// With extraWeapons false the loop never runs; otherwise five active laptops sit at y 18,
		// x 12 to 20.
		for (int i = 1; extraWeapons && i <= 5; i++)
			O("laptop" + i, x: 10 + 2 * i, y: 18).Box(true).With<laptop>().With<rotateRight>();
		O("Servers", "Servers", 30).Box(true).With<serversSound>().With<AudioSource>();
		O("ammo", "ammo", 32).Box(true).With<ammo>();
		// spawner02 to spawner09 stand at x 38 to 52, each with its own tag.
		for (int i = 2; i <= 9; i++)
			O("spawner0" + i, "spawner0" + i, 34 + 2 * i).Box(true);
		O("door", x: 60).Box(true).With<colliderAction>().With<Animation>();
		O("porta", "porta", 62).Box(true).With<porta>();
		O("Door").With<Animation>();
		O("actionSign", "action", 62, 5).Box();
		O("doorAction").With<action>();
		O("porta1").With<Animation>();
		O("box", x: 64).Box(true).With<boxTest>();
		O("Action", "Action", 64, 5).Box();
		// The line of fire: bullets leave bullet_position along +z, meet zombie, then enemy, then Limits.
		O("bullet_position", x: 100);
		// The shotgun start points are 0.2 off centre; a 0.2 pellet box still meets the unit enemy
		// box, since 0.4 is under 1.2.
		O("bullet_position_shotgun01", x: 100, y: 0.2f);
		O("bullet_position_shotgun02", x: 100, y: -0.2f);
		var zombie = O("zombie", "enemy", 100, 0, z: 5).Box().With<zombieLife>();
		// Each enemy script is pointed at its own object.
		zombie.GetComponent<zombieLife>().posicao_inimigo = zombie;
		var enemy = O("enemy", "enemy", 100, 0, z: 8).Box().With<inimigo>();
		enemy.GetComponent<inimigo>().posicao_inimigo = enemy;
		// Limits is stretched to depth 4 around z 40, so it spans z 38 to 42 and catches what
		// passes both enemies.
		O("Limits", "Limits", 100, 0, z: 40).Box(true).GetComponent<Collider>().size = new Vector3(1, 1, 4);
		O("guiText").With<guiText>().With<GUIText>();
		O("gui_playerLife").With<gui_playerLife>().With<GUIText>();
		// LIFEGUI is set by hand because its field name does not match the object's name.
		master.LIFEGUI = O("lifeGui").With<GUIText>();
		O("guiInfos").With<GUIText>();
		var spots = O("spot0110");
		// ToString("00") gives spot01 to spot10, all inactive under spot0110; spot11 goes under
		// spot1020.
		for (int i = 1; i <= 10; i++)
			O("spot" + i.ToString("00"), parent: spots, on: false);
		O("spot11", parent: O("spot1020"), on: false);
		foreach (var hidden in new[] { "serversCamera", "animSpot", "cameraAnim", "spawnerAnim" })
			O(hidden, on: false);
		O("MainMenu", "MainMenu", -14, 5, on: false).Box();
		var menu = O("menu", on: false);
		O("low", "low", -10, 5, menu).Box();
		O("high", "high", -12, 5, menu).Box();
		O("menuMainMenu", "MainMenu", -16, 5, menu).Box();
		// The templates are children of an inactive Prefabs, so they get no Start, Update or
		// triggers; a clone goes to the root with the template's own active flag, so it runs.
		var prefabs = O("Prefabs", on: false);
		O("bullet", "bala", parent: prefabs).Box(true, 0.2f).With<bulletmove_02>().With<balaDestroy>().With<Rigidbody>();
		O("bulletShotgun", "bala", parent: prefabs).Box(true, 0.2f).With<bullet_move>().With<balaDestroy_shotgun>().With<Rigidbody>();
		var enemyBullet = O("balaEnemy", "balaEnemy", parent: prefabs).Box(true, 0.2f).With<BulletJS>();
		O("blood", parent: prefabs);
		O("bulletHole", parent: prefabs);
		O("inimigo_morto", parent: prefabs).With<destroyCorpse>().With<Animation>();
		O("seeker", parent: prefabs).With<randomRotate>();
		// Named throws if either weapon is missing, so the weapons must be built above.
		gun.extraWeapons = new[] { Named("ak47"), Named("ump") };
		gun.bulletPrefab = enemyBullet.GetComponent<BulletJS>();
		// Seekers follows extraWeapons, so only project_2 uses them.
		life.Seekers = extraWeapons;
		Wire();
	}

	static void EndScene()
	{
		O("endScene").With<endScene>().With<AudioSource>();
		O("text").With<GUIText>();
		O("MainMenu", "MainMenu").Box();
		O("latestgame", "latestgame", 2).Box();
		O("mainCamera", "MainCamera", z: -10).With<Camera>();
		Wire();
	}

	static void BuyScene()
	{
		O("buyScene").With<buyScene>().With<AudioSource>();
		O("MainMenu", "MainMenu").Box();
		O("noads", "noads", 2).Box();
		O("mainCamera", "MainCamera", z: -10).With<Camera>();
		Wire();
	}

	/// <summary>
	/// The constructor adds the object to Engine.Objects; building it with on false also stops
	/// coroutines of inactive objects through SetActive.
	/// </summary>
	static GameObject O(string name, string tag = "Untagged", float x = 0, float y = 0, GameObject parent = null, float z = 0, bool on = true)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		go.transform.parent = parent?.transform;
		go.SetActive(on);
		return go;
	}

	/// <summary>
	/// Returns the object, not the component, so calls chain and GetComponent fetches the component
	/// afterwards.
	/// </summary>
	static GameObject With<T>(this GameObject go) where T : Component
	{
		go.AddComponent<T>();
		return go;
	}

	/// <summary>
	/// A cube of side size at the object's position; trigger decides whether it raises trigger
	/// messages.
	/// </summary>
	static GameObject Box(this GameObject go, bool trigger = false, float size = 1)
	{
		var box = go.AddComponent<Collider>();
		box.isTrigger = trigger;
		box.size = new Vector3(size, size, size);
		return go;
	}

	static AnimationClip Clip(string name) => new AnimationClip { name = name };

	/// <summary>
	/// The object must already have an Animation; each clip is added under its own name, which Play
	/// must match.
	/// </summary>
	static void Clips(GameObject go, params string[] names)
	{
		foreach (var name in names)
			go.GetComponent<Animation>().AddClip(Clip(name), name);
	}

	/// <summary>
	/// Unlike GameObject.Find this also finds inactive objects, and it throws when none has the
	/// name.
	/// </summary>
	static GameObject Named(string name) => Engine.Objects.First(o => o.name == name);

	/// <summary>Points each unset field of every script at the object of its name (a blank one
	/// when there is none, with the component the field asks for), or at a 1 s clip.</summary>
	static void Wire()
	{
		// The snapshot is needed because Resolve can create objects, which adds them to
		// Engine.Objects while it is enumerated; objects made here are not in it, so scripts added
		// to them stay unwired.
		foreach (var script in Engine.Objects.ToArray().SelectMany(o => o.GetComponents<MonoBehaviour>()))
			foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (field.GetValue(script) == null && Resolve(field.Name, field.FieldType) is object value)
					field.SetValue(script, value);
	}

	static object Resolve(string name, Type type)
	{
		// Sounds, clips and textures are fresh blanks named after the field.
		if (type == typeof(AudioClip))
			return new AudioClip { name = name };
		if (type == typeof(AnimationClip))
			return Clip(name);
		if (type == typeof(Texture))
			return new Texture { name = name };
		// Strings, arrays and other types give null, so the field stays unset.
		if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
			return null;
		// The first object of that name, active or not; otherwise a new one at the origin, for
		// example a GUIText field named guiInfos gets the guiInfos object's GUIText.
		var go = Engine.Objects.FirstOrDefault(o => o.name == name) ?? new GameObject(name);
		return type == typeof(GameObject) ? go : go.GetComponent(type) ?? go.AddComponent(type);
	}
}
