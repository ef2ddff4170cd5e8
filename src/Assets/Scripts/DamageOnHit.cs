using UnityEngine;

[RequireComponent(typeof(Collider))]
public class DamageOnHit : MonoBehaviour 
{
	private TankData data;
	private float damageTaken;

	/// <summary>
	/// Hitting a wall removes only the bullet, and hitting an enemy removes both. Any other tag
	/// leaves the bullet alive.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		// does the bullet hit a wall?
		if(other.gameObject.tag == "wall")
		{
			Destroy(gameObject);
		}
		//does the bullet hit an enemy?
		else if(other.gameObject.tag == "enemy")
		{
			Destroy(other.gameObject);
			Destroy(gameObject);
		}
	}
}
