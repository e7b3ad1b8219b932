using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>The city's people, stores, story points and small scene helpers.</summary>
		static void BuildCity()
		{
		}
	}
}
