/*
 * Calls Shoot on this object's TankShooter every frame the fire key is held; that script's timer
 * limits the shot rate.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	TankShooter ts;

	[Header("Keys")]
    public KeyCode fireBullet = KeyCode.Space;

	void Start () 
	{
		ts = GetComponent<TankShooter> ();
	}

	void Update () 
	{
		//press space to fire gun
		if(Input.GetKey(fireBullet))
			ts.Shoot ();

	}
}
