using UnityEngine;
using System.Collections.Generic;

public class Reset : MonoBehaviour 
{

	
	public static Reset re;
	public GameObject respawn;
	private GameObject[] enemies;

	//these are for creating a list of all enemy spawn locations
	//from the object that has the script attached to them
	//-for enemies
	public GameObject enemyPrefab;
	public GameObject jumperPrefab;
	public List<GameObject> enemySpawn;
	public List<GameObject> jumperSpawn;
	

	/// <summary>
	/// A second Reset destroys its whole GameObject, not just this script, so the first instance
	/// stays in re.
	/// </summary>
	void Awake()
	{
		//not most optimal way to do this, but this part of the code
		//literally does what StackOverflow says to do for a singleton
		//destroys all extra instances of this script
		if(re != null)
		{
			Destroy(gameObject);
		}
		else
		{
			re = this;
		}

	}


	void Update()
	{
		//flow chart said gameplay could restart with Q key during level
		//was too difficult to work out the placement of the destroy() line
		//and the instantiate() line for the enemies so I just used a function
		//to do it all on another time.
		if(Input.GetKeyDown(KeyCode.Q))
		{
			// Q works at any time during play and runs the same restart as touching a trigger.
			restart();
		}

		//I put here for a fast way to exit the game without clicking an exit button
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}

	}

	/// <summary>
	/// The enemy search must come before the respawn, or the new enemies would also be found by tag
	/// and destroyed. Destroy removes the old ones at the end of the frame.
	/// </summary>
	void restart()
	{
		//destroy all enemies that exist now.
		destroyAllEnemies();

		//respawn enemies at spawn locations
		respawnEnemies();

		//place player back at mini-spawn near enemy pen room.
		transform.position = respawn.transform.position;
	}

	/// <summary>
	/// There is no parameter, so entering any trigger collider restarts the level.
	/// </summary>
	void OnTriggerEnter()
	{
		restart();
	}

	void destroyAllEnemies()
	{
		//https://docs.unity3d.com/ScriptReference/GameObject.FindGameObjectsWithTag.html
		//-used this link to find out how to find an object with a specific tag.  The specific
		//tag we look for is located on each object we want erased.
		//-this was hard to find in the end because of all the interchanging questions about how
		//to get an enemy and find it's tag instead of making a list.  I found this in a different
		//unity form question page and used it from there.
		enemies = GameObject.FindGameObjectsWithTag("enemy");

		for(int i = 0; i < enemies.Length; i++)
		{
			Destroy(enemies[i]);
		}
	}

	void respawnEnemies()
	{
		//an example of the use of this function can be found in the TankShooter.cs file's
		//Shoot function
		for(int i = 0; i < enemySpawn.Count; i++)
		{
			Instantiate(enemyPrefab, enemySpawn[i].transform.position, enemySpawn[i].transform.rotation);
		}
		for(int i = 0; i < jumperSpawn.Count; i++)
		{
			Instantiate(jumperPrefab, jumperSpawn[i].transform.position, jumperSpawn[i].transform.rotation);

		}
	}



}
