/*
 * Registers the Menu and Main scene builders, loads Menu, then runs one frame per console line.
 * Words that name a KeyCode are held for that frame. Words that name a public StartButton method
 * call that method on the menu's button. After the frame, each active object is printed with its
 * position, until Application.quit is set or the input ends.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Does Unity's part: builds the Menu and Main scenes, runs a frame for each line of input
// and prints the active objects of the scene
public static class Program
{
	public static void Main()
	{
		Scenes();
		SceneManager.LoadScene("Menu");
		string line;
		while(!Application.quit && (line = Console.ReadLine()) != null)
		{
			// the keys held in this frame, or the menu buttons clicked in it
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Names match case-sensitively, so the line "Space startGame" holds only Space, and a
			// key missing from the next line counts as released.
			Input.held = words.Where(w => Enum.IsDefined(typeof(KeyCode), w)).Select(Enum.Parse<KeyCode>).ToArray();
			foreach(var word in words)
				typeof(StartButton).GetMethod(word)?.Invoke(SceneManager.objects.Select(g => g.GetComponent<StartButton>()).First(b => b != null), null);
			SceneManager.Frame();
			// Prints, for example, Respawn (5, 0, 0), with at most two decimals and two spaces
			// between objects.
			Console.WriteLine(string.Join("  ", SceneManager.Active().Select(g => $"{g.name} ({g.transform.position.x:0.##}, {g.transform.position.y:0.##}, {g.transform.position.z:0.##})")));
		}
	}

	public static void Scenes()
	{
		SceneManager.scenes["Menu"] = () =>
		{
			var text = new GameObject("ControlsText");
			text.SetActive(false);
			new GameObject("Menu").AddComponent<StartButton>().controlsText = text;
		};
		SceneManager.scenes["Main"] = () =>
		{
			var bullet = Prefab("Bullet", "");
			bullet.AddComponent<BulletMover>();
			bullet.AddComponent<DamageOnHit>();

			var tank = new GameObject("Tank");
			tank.AddComponent<TankData>();
			tank.AddComponent<TankShooter>().pfBullet = bullet;
			tank.AddComponent<PlayerController>();
			var reset = tank.AddComponent<Reset>();
			reset.respawn = At("Respawn", 5, 0, 0);
			reset.enemyPrefab = Enemy("Enemy", false);
			reset.jumperPrefab = Enemy("Jumper", true);
			reset.enemySpawn = new();
			reset.jumperSpawn = new();
			// As a trigger collider, every contact with the tank arrives as OnTriggerEnter rather
			// than OnCollisionEnter.
			tank.AddComponent<CharacterController>().isTrigger = true;

			Spawn(reset.enemyPrefab, 0, 0, 5).isEnemySpawn = true;
			Spawn(reset.jumperPrefab, 0, -1.5f, 0).isJumperSpawn = true;
			var wall = At("Wall", 5, 0, 10);
			wall.tag = "wall";
			wall.AddComponent<Collider>();
			new GameObject("Canvas").AddComponent<CanvasFlash>().jumperCanvas = new GameObject("JumperCanvas");
		};
	}

	static GameObject At(string name, float x, float y, float z)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	// a prefab stays out of the scene until it is instantiated
	static GameObject Prefab(string name, string tag)
	{
		var prefab = new GameObject(name) { tag = tag };
		// The constructor added it to SceneManager.objects; removing it without marking it dead
		// keeps it out of frames and contacts while Instantiate can still copy it.
		SceneManager.objects.Remove(prefab);
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<Collider>();
		return prefab;
	}

	static GameObject Enemy(string name, bool jumper)
	{
		var enemy = Prefab(name, "enemy");
		var mover = enemy.AddComponent<AIMover>();
		// Instantiate repoints this field at each copy's own Rigidbody.
		mover.rb = enemy.GetComponent<Rigidbody>();
		mover.jumper = jumper;
		return enemy;
	}

	// a spawn point with an enemy standing on it
	static AddToList Spawn(GameObject prefab, float x, float y, float z)
	{
		var point = At(prefab.name + "Spawn", x, y, z);
		UnityEngine.Object.Instantiate(prefab, point.transform.position, Quaternion.identity);
		return point.AddComponent<AddToList>();
	}
}
