using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>The gameplay scene's controller, UI, player characters, vehicles and modes.</summary>
		static void BuildWorld()
		{
		}
	}
}
