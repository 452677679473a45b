// Unity's part: the build's scene list. Each builder makes a scene's objects, components and field values;
// the art, clips and materials are blank placeholders named after the fields they fill.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Fills the scene list in build order, so the indexes are fixed: 0 menu, 1 levels, 2 to 11
	/// level1 to level10, 12 guns; clearing first keeps a second call from adding duplicates.
	/// </summary>
	public static void Register()
	{
		Host.scenes.Clear();
		Host.scenes.Add(("menu", Menu));
		Host.scenes.Add(("levels", Levels));
		for (var level = 1; level <= 10; level++)
			Host.scenes.Add(("level" + level, Level));
		Host.scenes.Add(("guns", Guns));
	}

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var obj = new GameObject(name) { tag = tag };
		obj.transform.position = new Vector3(x, y, z);
		return obj;
	}

	/// <summary>Adds the script with a placeholder in each of its texture, material and clip fields.</summary>
	static T Add<T>(GameObject obj) where T : Component, new()
	{
		// Only public fields whose type is exactly one of these four get a placeholder; arrays and
		// other types, such as a GUISkin or an AnimationClip array, are left for the builder to
		// set.
		var script = obj.AddComponent<T>();
		foreach (var field in typeof(T).GetFields().Where(f => new[] { typeof(Texture), typeof(Texture2D), typeof(Material), typeof(AudioClip) }.Contains(f.FieldType)))
			field.SetValue(script, Placeholder(field.FieldType, field.Name));
		return script;
	}

	static UnityEngine.Object Placeholder(Type type, string name)
	{
		// A clip gets length 1, so playing it on the stub AudioSource counts as playing for one
		// second.
		var placeholder = (UnityEngine.Object)Activator.CreateInstance(type);
		placeholder.name = name;
		if (placeholder is AudioClip clip)
			clip.length = 1;
		return placeholder;
	}

	static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };
	static AnimationClip Anim(string name) => new AnimationClip { name = name };
	/// <summary>
	/// Each name's position is its index in customStyles, so empty strings only hold places; in
	/// Menu, "quit" sits at index 3.
	/// </summary>
	static GUISkin Skin(params string[] styles) => new GUISkin { customStyles = styles.Select(s => new GUIStyle { name = s }).ToArray() };

	/// <summary>A box collider standing on the object's position.</summary>
	static Collider Box(GameObject obj, float width, float height, float depth, bool trigger = false)
	{
		var box = obj.AddComponent<Collider>();
		box.size = new Vector3(width, height, depth);
		// The centre is raised by half the height so the box's bottom rests at the object's y:
		// height 2 at y 0 spans 0 to 2.
		box.center = new Vector3(0, height / 2, 0);
		box.isTrigger = trigger;
		return box;
	}

	static GameObject Sound(string name, float length)
	{
		var obj = Obj(name);
		obj.AddComponent<AudioSource>().clip = Clip(name, length);
		return obj;
	}

	static void Menu()
	{
		Add<FirstSceneScript>(Obj("Menu")).skin = Skin("play", "more games", "", "quit", "back");
	}

	static void Levels()
	{
		var menu = Obj("LevelMenu");
		menu.AddComponent<AudioSource>();
		Add<LevelMenu>(menu).skins = Skin("", "", "", "", "", "", "", "back", "next", "play", "previous");
	}

	static void Guns()
	{
		Add<GunSelectionScript>(Obj("GunSelection")).gun = Obj("Gun");
	}

	/// <summary>Levels 1 to 10: the scripts read the level from PlayerPrefs.</summary>
	static void Level()
	{
		var player = Obj("Player", tag: "Player");
		Box(player, 1, 2, 1);
		var guns = Enumerable.Range(1, 4).Select(i => Obj("Gun" + i)).ToArray();
		// Only Gun1 stays active, the one GunHanddle shows while its current index is still 0.
		for (var i = 1; i < 4; i++)
			guns[i].SetActive(false);
		player.AddComponent<GunHanddle>().guns = guns;
		var input = player.AddComponent<FPSInputController>();
		Box(Obj("Attack", tag: "attack"), 8, 2, 8, true);
		// Placed at y -1 with height 1, the ground spans y -1 to 0, so its top is at 0.
		Box(Obj("Ground", 0, -1, 0, "scene"), 200, 1, 200);
		var fireSound = Sound("FireSound", 2);
		var bombSound = Sound("BombSound", 1);
		// Bomb points at x = 10i - 25: -15, -5, 5 and 15, all at z 25.
		var bombPoints = Enumerable.Range(1, 4).Select(i => Obj("BombPoint" + i, 10 * i - 25, 0, 25)).ToArray();
		// Prefab takes the object out of the scene, so Explosion, Enemy, Bullet and Flame serve
		// only as templates; components added later still belong to them.
		var explosion = Host.Prefab(Obj("Explosion"));

		var enemy = Host.Prefab(Obj("Enemy", tag: "stag"));
		Box(enemy, 1, 2, 1);
		enemy.AddComponent<Animation>();
		var patrol = enemy.AddComponent<PatrolBehavior>();
		var status = enemy.AddComponent<Status>();
		var attack = enemy.AddComponent<AttackOnPlayer>();
		attack.patrolBehavior = patrol;
		attack.status = status;
		attack.attackAnimation = new[] { Anim("attack1"), Anim("attack2") };
		enemy.AddComponent<ActiveAllEnemies>().status = status;

		var game = Obj("Game");
		var main = Add<MainGame>(game);
		// Style indexes seen by the game script: 0 next level, 1 restart, 2 main menu, 5 resume,
		// 12 to 16 text, kills, score, score bar and score icon.
		main.skin = Skin("next level", "restart", "main menu", "", "", "resume", "", "", "", "", "", "", "text", "kills", "score", "score bar", "score icon");
		main.inputControler = input;
		main.bombexploin = explosion.transform;
		main.bombGeneratePoint = bombPoints;
		main.other = bombSound;
		main.sound = fireSound;
		main.source = fireSound.GetComponent<AudioSource>();
		var radar = Obj("Radar");
		radar.AddComponent<ObjectRotation>();
		main.redar = radar.AddComponent<RadarSystem>();

		var generate = Add<GeneratePoints>(game);
		generate.generateObject = enemy;
		generate.secondGenerateObject = Obj("SecondGenerator");
		generate.secondGenerateObject.SetActive(false);
		// Spawn points at z 20 with x -10, 10, 0, -20 and 20, numbered from 1.
		generate.generatingPoints = new[] { -10, 10, 0, -20, 20 }.Select((x, i) => Obj("GeneratingPoint" + (i + 1), x, 0, 20).transform).ToArray();
		generate.patrolPoints = new[] { -5, 5 }.Select((x, i) => new GeneratePoints.PatrolPoints
		{
			points = new[] { Obj("PatrolPoint" + (i + 1) + "a", x, 0, 10).transform, Obj("PatrolPoint" + (i + 1) + "b", 0, 0, 2).transform }
		}).ToArray();
		generate.walkAnimationList = new[] { Anim("walk1"), Anim("walk2") };
		generate.walkSpeed = 2;

		var health = Add<HealthBar>(game);
		health.sking = Skin("frame", "bar");
		health.EnergyLowsound = Sound("EnergySound", 2);

		var blast = game.AddComponent<BombBlast>();
		blast.prefeb = explosion.transform;
		blast.bombGeneratePoint = bombPoints;
		blast.other = bombSound;

		var parachutes = game.AddComponent<GeneratePerachuteEnemies>();
		for (var i = 1; i <= 12; i++)
		{
			// Twelve points on a circle of radius 6 at height 10, 0.52 radians apart; for i = 1
			// that is about (5.2, 10, 3.0).
			var parachutist = Obj("Parachutist" + i, 6 * MathF.Cos(i * 0.52f), 10, 6 * MathF.Sin(i * 0.52f));
			parachutist.AddComponent<Rigidbody>().velocity = new Vector3(0, -3, 0);
			var parachute = Obj("Parachute" + i);
			parachute.SetActive(false);
			parachutist.AddComponent<RemoveParachot>().parachot = parachute;
			// Inactive, so the stub's physics leaves them alone until they are activated; then
			// they fall 3 units a second until a step would enter a non-trigger collider.
			parachutist.SetActive(false);
			// GetField finds only a public field named enemy1 to enemy12; any other name gives
			// null and the SetValue call throws.
			typeof(GeneratePerachuteEnemies).GetField("enemy" + i).SetValue(parachutes, parachutist);
		}

		var music = Obj("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<BackgroundMusic>().bg = new[] { Clip("music1", 20), Clip("music2", 30) };

		var bullet = Host.Prefab(Obj("Bullet"));
		bullet.AddComponent<Rigidbody>();
		var guard = Obj("Guard", 25, 0, 25, "stag");
		Box(guard, 1, 2, 1);
		guard.AddComponent<Animation>();
		var guardStatus = guard.AddComponent<Status>();
		var controller = guard.AddComponent<EnemyController>();
		controller.idleAnim = Anim("idle");
		controller.attackAnim = Anim("fire");
		controller.reloadAnim = Anim("reload");
		controller.runAnim = Anim("run");
		controller.bullet = bullet.transform;
		controller.bulletPosition = controller.flamePos = controller.seePlayerFrom = guard.transform;
		controller.flame = Host.Prefab(Obj("Flame"));
		controller.status = guardStatus;
		// All bits are set, so the stub's layer test passes for every layer.
		controller.mask = new LayerMask { value = -1 };
		controller.runTowrdsPlayer = true;
		var fire = guard.AddComponent<EnemyFireControl>();
		fire.status = guardStatus;
		fire.enemyFire = Obj("GuardFire");
		fire.enemyFire.SetActive(false);
	}
}
