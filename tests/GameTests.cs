/*
 * Drives the scenes through SceneManager directly: each test loads a scene, holds keys for a
 * number of 0.02 s frames with Run, and checks objects by name. The constructor re-registers the
 * scene builders and clears the quit flag, but other engine statics such as Reset.re carry over
 * from test to test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the engine keeps its state in statics, so these don't run in parallel
public class GameTests
{
	public GameTests()
	{
		Program.Scenes();
		Application.quit = false;
	}

	static void Run(int frames, params KeyCode[] keys)
	{
		// The same keys stay held for every frame of the call, so GetKeyDown can be true at most
		// in its first frame.
		Input.held = keys;
		for(int i = 0; i < frames; i++)
			SceneManager.Frame();
	}

	/// <summary>
	/// Searches all of SceneManager.objects, inactive ones included, so ControlsText and
	/// JumperCanvas are found while hidden.
	/// </summary>
	static GameObject Find(string name) => SceneManager.objects.FirstOrDefault(g => g.name == name);
	static int Count(string name) => SceneManager.objects.Count(g => g.name == name);

	static StartButton Menu()
	{
		SceneManager.LoadScene("Menu");
		return Find("Menu").GetComponent<StartButton>();
	}

	[Fact]
	public void ControlsButtonShowsThenHidesTheControls()
	{
		var button = Menu();
		button.gameControls();
		Assert.True(Find("ControlsText").activeSelf);
		button.gameControls();
		Assert.False(Find("ControlsText").activeSelf);
	}

	[Fact]
	public void StartButtonLoadsMain()
	{
		Menu().startGame();
		Assert.NotNull(Find("Tank"));
	}

	[Fact]
	public void ExitButtonQuits()
	{
		Menu().exitGame();
		Assert.True(Application.quit);
	}

	[Fact]
	public void HeldSpaceFiresOncePerFireRate()
	{
		SceneManager.LoadScene("Main");
		Run(1, KeyCode.Space);
		var bullet = Find("Bullet").transform;
		// Fired in the first frame one unit ahead of the tank at the origin; the next frame's 0.24
		// move means a speed of 12 per second.
		Assert.Equal(new Vector3(0, 0, 1), bullet.position);
		Run(1, KeyCode.Space);
		Assert.Equal(1.24f, bullet.position.z, 4);
		Assert.Equal(1, Count("Bullet"));
		// a second one a fireRate later
		Run(60, KeyCode.Space);
		Assert.NotNull(Find("Bullet"));
	}

	[Fact]
	public void BulletIsGoneBulletLifeAfterFiring()
	{
		SceneManager.LoadScene("Main");
		Run(1, KeyCode.Space);
		Run(51);
		// this one misses the enemy, now gone
		Run(1, KeyCode.Space);
		// Fired in frame 53, this bullet lasts through 99 more frames and is removed after the
		// 100th, which is 2 s at 0.02 s a frame.
		Run(99);
		Assert.NotNull(Find("Bullet"));
		Run(1);
		Assert.Null(Find("Bullet"));
	}

	[Fact]
	public void BulletDestroysAnEnemyAndItselfButNotAWall()
	{
		SceneManager.LoadScene("Main");
		Run(1, KeyCode.Space);
		Run(20);
		Assert.Null(Find("Enemy"));
		Assert.Null(Find("Bullet"));
		// from the respawn point shots hit the wall
		Run(1, KeyCode.Q);
		Run(30);
		Run(1, KeyCode.Space);
		Run(40);
		Assert.Null(Find("Bullet"));
		Assert.NotNull(Find("Wall"));
	}

	[Fact]
	public void WalkerTurnsAndJumperPushesUpAtEachTurn()
	{
		SceneManager.LoadScene("Main");
		Run(100);
		var walker = Find("Enemy").transform;
		var jumper = Find("Jumper").transform;
		float x = walker.position.x, y = jumper.position.y;
		Assert.True(x > 0.3f);
		Run(5);
		// pushed back, the walker stands; pushed up again, the jumper rises faster
		Assert.Equal(x, walker.position.x);
		Assert.True(jumper.position.y - y > 0.03f);
	}

	[Fact]
	public void JumperSignFlashes()
	{
		SceneManager.LoadScene("Main");
		Run(99);
		Assert.True(Find("JumperCanvas").activeSelf);
		Run(1);
		Assert.False(Find("JumperCanvas").activeSelf);
		Run(100);
		Assert.True(Find("JumperCanvas").activeSelf);
	}

	[Fact]
	public void SpawnPointsRegisterWithTheLevel()
	{
		SceneManager.LoadScene("Main");
		Run(1);
		Assert.Equal("EnemySpawn", Reset.re.enemySpawn.Single().name);
		Assert.Equal("JumperSpawn", Reset.re.jumperSpawn.Single().name);
	}

	[Fact]
	public void HeldQRestartsOnce()
	{
		SceneManager.LoadScene("Main");
		Run(1);
		var first = Find("Enemy");
		Run(1, KeyCode.Q);
		var fresh = Find("Enemy");
		// The destroyed enemy is dead but still referenced, so only the overloaded == reports it
		// as null; Assert.Null would see a live reference.
		Assert.True(first == null);
		Assert.Equal(new Vector3(0, 0, 5), fresh.transform.position);
		Assert.Equal(new Vector3(5, 0, 0), Find("Tank").transform.position);
		// Q is still held from the frame before, so GetKeyDown is false and no second restart
		// happens.
		Run(1, KeyCode.Q);
		// not restarted again, and moved by its own Rigidbody
		Assert.Same(fresh, Find("Enemy"));
		Assert.True(fresh.transform.position.x > 0);
	}

	[Fact]
	public void JumperTouchingTheTankRestarts()
	{
		SceneManager.LoadScene("Main");
		Run(120);
		Assert.Equal(new Vector3(5, 0, 0), Find("Tank").transform.position);
	}

	[Fact]
	public void EscapeQuits()
	{
		SceneManager.LoadScene("Main");
		Run(1, KeyCode.Escape);
		Assert.True(Application.quit);
	}

	[Fact]
	public void OnlyOneResetWhenMainIsBuiltAgainOrCopied()
	{
		SceneManager.LoadScene("Main");
		Run(1);
		SceneManager.LoadScene("Main");
		Run(1);
		var reset = Find("Tank").GetComponent<Reset>();
		Assert.Same(reset, Reset.re);
		// Copying the tank also copies its Reset; after a frame only one Tank is left, and
		// Reset.re still points at the first.
		Object.Instantiate(Find("Tank"), new Vector3(), Quaternion.identity);
		Run(1);
		Assert.Equal(1, Count("Tank"));
		Assert.Same(reset, Reset.re);
	}
}
