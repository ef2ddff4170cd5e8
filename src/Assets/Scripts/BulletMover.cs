/*
 * Destroys its own object bulletLife seconds after it starts, two seconds by default.
 */
using UnityEngine;

public class BulletMover : MonoBehaviour 
{
	public float bulletLife = 2f;

	void Start()
	{
		Destroy(gameObject, bulletLife);
	}
}
