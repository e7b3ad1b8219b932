using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>Build index 0: the splash that switches to the menu, and the objects that live on.</summary>
		static void BuildBoot()
		{
		}

		/// <summary>Build index 1: the main menu.</summary>
		static void BuildMenu()
		{
		}

		/// <summary>"LoadingScene": loads the mode's scene after a second.</summary>
		static void BuildLoading()
		{
		}
	}
}
