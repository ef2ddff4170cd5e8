using UnityEngine;

public class AIMover : MonoBehaviour 
{
	// add a RigidBody component to make force
	// add this script component to the entity being controlled by the force
	public Rigidbody rb;
	//you should be able to change this on the editor window for the object.
	public bool walkDirection;
	public bool forceGiven;
	public int speed = 10;
	public int countdown = 100;
	public int countdownSet = 100;
	public bool jumper = false;

	void FixedUpdate()
	{
		// The timer runs before the force checks, so a direction flip on this step gets its push
		// on the same physics step.
		counter();

		//these lines added for additional direction
		if(!walkDirection && !forceGiven && !jumper)
		{
			// Force is added only once per flip, because forceGiven stays true until counter
			// clears it.
			rb.AddRelativeForce(speed, 0, 0);
			forceGiven = true;
		}
		else if(walkDirection && !forceGiven && !jumper)
		{
			rb.AddRelativeForce(-speed, 0, 0);
			forceGiven = true;
		}

		//add the jump event
		if(jumper && !forceGiven)
		{
			// A jumper never gets sideways force and gets one upward push after every countdown.
			rb.AddRelativeForce(0, speed, 0);
			forceGiven = true;
		}

	}

		void counter()
		{
		// A countdownSet of 0 flips direction on every physics step, and a negative countdown
		// never reaches zero.
		if(countdown != 0)
		{
			countdown--;
		}
		if(countdown == 0)
		{
			if(walkDirection)
			{
				walkDirection = false;
				forceGiven = false;
			}
			else if(!walkDirection)
			{
				walkDirection = true;
				forceGiven = false;
			}
			countdown = countdownSet;
		}
	}


}
