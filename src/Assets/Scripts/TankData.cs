using UnityEngine;

public class TankData : MonoBehaviour {

	// This script holds all data about the tank,
	// so all other scripts can find it

	// Object references
	[HideInInspector] public Transform tf;
	[HideInInspector] public CharacterController controller;
	
	// Combat
	[Header("Combat")]
	public float shellForce = 600f;	// Speed of tank shell
	public float fireRate = 1f;    	// Min time between shots

	public void Awake()
	{
		// Get references
		tf = GetComponent<Transform>();
		// controller is null when the object has no CharacterController.
		controller = GetComponent<CharacterController>();
	}
}
