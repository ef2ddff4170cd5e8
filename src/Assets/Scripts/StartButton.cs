using UnityEngine;
using UnityEngine.SceneManagement;

public class StartButton : MonoBehaviour 
{
		public GameObject controlsText;
		/// <summary>
		/// This assumes controlsText starts inactive, so the first click shows it.
		/// </summary>
		bool isOpen = false;
	
		
		public void gameControls()
		{
			// toggle the controls on the controls start button.
				if(isOpen)
				{
					controlsText.SetActive(false);
					isOpen = false;
				}
				else if (!isOpen)
				{
					controlsText.SetActive(true);
					isOpen = true;
				}


		}

		public void exitGame()
		{
			// for the start button, but also wanted to leave hooks in case I needed to restructure it.
			Application.Quit();
		}

		public void startGame()
		{
			// for start button, load the main scene
			SceneManager.LoadScene("Main");
		}
			


}
