/*
 * Blinks jumperCanvas by toggling it on or off each time a per-frame countdown reaches zero.
 */
using UnityEngine;

public class CanvasFlash : MonoBehaviour 
{

	public GameObject jumperCanvas;
	public int countdown = 100;
	public int countdownSet = 100;
	private bool onOff = true;
	
	void Update()
	{
		flashCounter();
		if(onOff)
		{
			jumperCanvas.SetActive(true);
		}
		else if(!onOff)
		{
			jumperCanvas.SetActive(false);
		}
	}

	void flashCounter()
	{
		//copied from AIMover script
		if(countdown != 0)
		{
			countdown--;
		}
		if(countdown == 0)
		{
			if(onOff)
			{
				onOff = false;
			}
			else if(!onOff)
			{
				onOff = true;
			}
			// Each phase then lasts countdownSet frames, 100 by default.
			countdown = countdownSet;
		}
	}


}
