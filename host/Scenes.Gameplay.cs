using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// Set by BuildWorld for BuildCity: the scene's controller, its UI and the player characters.
		static GameController gameController;
		static GameUI gameUI;
		static GameObject[] players;

		/// <summary>
		/// Build index 2, loaded as "GamePlay", "OpenWorld", "Chasing", "MegaRamp", "OpenShooting",
		/// "Racing" and "StuntMode": one scene whose GameController holds every mode's handler.
		/// </summary>
		static void BuildGameplay()
		{
			BuildWorld();
			BuildCity();
		}
	}
}
