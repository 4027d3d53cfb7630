using UnityEngine;
using UnityEngine.SceneManagement;

namespace Lorrotix.Platform
{
	// for Unity.
	public class LogoScene : MonoBehaviour {
		// The scene that follows the logo, set in the Inspector.
		public string nextScene = "";

		public void goNextScene() {
			SceneManager.LoadScene(nextScene);
		}
	}
}
