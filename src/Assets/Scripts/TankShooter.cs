using UnityEngine;

public class TankShooter : MonoBehaviour 
{
	//has the bullet prefab as a game object
	public GameObject pfBullet;

	//has the timeRemaining veriable for fire rate timing
	public float timeRemaining;

	//has the created bullet location
	[HideInInspector] public GameObject temp;

	//has the data about the tank from TankData.cs
	TankData data;

	void Start () 
	{
		//setup for the script TankData.cs, so variables like fireRate can be 
		//used in this script
		data = GetComponent<TankData> ();
	}
	

	void Update () 
	{
		//-every frame lowers a number over zero
		timeRemaining -= Time.deltaTime;
	}

	public void Shoot()
	{
		//if the last shot is at least equal to the fireRate in the data 
		//file, then create a bullet
		if(timeRemaining <= 0)
		{
			//creating a bullet clone from prefab bullet with a rigidbody component,
			//and then adding forward force based on shellforce in the data script
			//attached to the tank with a 0 rotation before placement into the
			//created bullet as a component to modify and not a game object variable
			Vector3 bulletPosition;
			bulletPosition = data.tf.position;
			// One unit ahead along forward: a tank at the origin fires from (0, 0, 1), as the
			// tests expect.
			bulletPosition += data.tf.forward;
			GameObject temp = Instantiate (pfBullet, bulletPosition, Quaternion.identity) as GameObject;
			Rigidbody rb = temp.GetComponent<Rigidbody> ();
			rb.AddForce (data.tf.forward * data.shellForce);
			// Update counts this down in seconds, so the next shot waits fireRate seconds however
			// far below zero the timer had gone.
			timeRemaining = data.fireRate;
		}
	}



}
