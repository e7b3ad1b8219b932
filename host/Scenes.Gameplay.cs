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
		/// every mode's handler, and the city when it plays the open world (GlobalConstant.Mode 6).
		/// In any other mode it is that mode's world, as the modes' scenes hold it.
		/// </summary>
		static void BuildGameplay()
		{
			BuildWorld();
			if (GlobalConstant.Mode == 6)
				BuildCity();
		}
	}
}
