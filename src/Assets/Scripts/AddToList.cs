/*
 * Adds this object to Reset.re's enemy or jumper spawn list on start; enemy wins if both are set.
 */
using UnityEngine;

public class AddToList : MonoBehaviour 
{
	
	public bool isEnemySpawn;
	public bool isJumperSpawn;



	void Start()
	{
		if(isEnemySpawn == true)
		{
			Reset.re.enemySpawn.Add(gameObject);
		}
		else if(isJumperSpawn == true)
		{
			Reset.re.jumperSpawn.Add(gameObject);
		}

	}


}
