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
		/// Build index 2, loaded as "GamePlay" and "OpenWorld": the world, whose GameController holds
		/// every mode's handler, and the city. The modes' scenes hold the world alone.
		/// </summary>
		static void BuildGameplay()
		{
			BuildWorld();
			BuildCity();
		}
	}
}
