using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// The scenes the game loads, built from its real classes with the fields a scene would set:
	/// build index 0 (boot), 1 (menu), "LoadingScene", 2, the gameplay scene ("GamePlay", "OpenWorld"),
	/// with the city in the open world (mode 6), and 4 to 8, each mode's scene, the world without the
	/// city. Art is a blank placeholder.
	/// </summary>
	public static partial class Scenes
	{
		/// <summary>Registers every scene, loads scene 0 and runs its first frame.</summary>
		public static void Start()
		{
			EngineHost.Reset();
			SceneManager.ClearRegistry();
			SceneManager.Register(0, BuildBoot, "Boot");
			SceneManager.Register(1, BuildMenu, "MainMenu");
			SceneManager.Register(3, BuildLoading, "LoadingScene");
			SceneManager.Register(2, BuildGameplay, "GamePlay", "OpenWorld");
			string[] modes = { "Chasing", "MegaRamp", "OpenShooting", "Racing", "StuntMode" };
			for (int i = 0; i < modes.Length; i++)
				SceneManager.Register(4 + i, BuildWorld, modes[i]);
			SceneManager.LoadNow(0);
			EngineHost.Frame();
		}

		/// <summary>An object by its path of names from a root, active or not.</summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Split(new[] { '/' }, 2);
			foreach (GameObject root in EngineHost.Objects().Where(g => g.transform.parent == null && g.name == parts[0]))
			{
				Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
				if (t != null)
					return t.gameObject;
			}
			return null;
		}

		public static GameObject Need(string path)
		{
			GameObject go = Find(path);
			if (go == null)
				throw new ArgumentException("no object at " + path);
			return go;
		}

		/// <summary>
		/// OnTrigger... on every script of the object, with the other's collider; as in Unity, only
		/// between enabled colliders of active objects.
		/// </summary>
		public static bool Trigger(GameObject target, string message, GameObject other)
		{
			Collider c = other.GetComponent<Collider>();
			if (c == null || !c.enabled || !other.activeInHierarchy || !target.activeInHierarchy || !target.GetComponentsInChildren<Collider>().Any(x => x.enabled))
				return false;
			foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>())
				EngineHost.Call(mb, message, c, true);
			return true;
		}

		/// <summary>OnCollisionEnter on every script of the object, from the other's collider.</summary>
		public static void Hit(GameObject target, GameObject other)
		{
			var collision = new Collision(other.GetComponent<Collider>());
			foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>())
				EngineHost.Call(mb, "OnCollisionEnter", collision, true);
		}

		// Builders, as the editor makes objects.

		static GameObject Obj(string name, Transform parent = null, bool active = true)
		{
			var go = new GameObject(name);
			if (parent != null)
				go.transform.SetParent(parent, false);
			go.SetActive(active);
			return go;
		}

		static GameObject Obj(string name, GameObject parent, bool active = true)
		{
			return Obj(name, parent == null ? null : parent.transform, active);
		}

		static T Obj<T>(string name, GameObject parent = null, bool active = true) where T : Component
		{
			return Obj(name, parent, active).AddComponent<T>();
		}

		/// <summary>A prefab, as an asset is: inactive here, while Instantiate makes active copies.</summary>
		static GameObject Prefab(string name, GameObject parent = null)
		{
			return EngineHost.Prefab(Obj(name, parent));
		}

		/// <summary>The achievements the game counts, and the row prefab the manager copies for each.</summary>
		static void AchievementRows(AchievementManager am, GameObject prefabs)
		{
			GameObject row = am.achivementPrefeb = Prefab("AchievementRow", prefabs);
			AchievementItem item = row.AddComponent<AchievementItem>();
			item.image = Obj<Image>("Icon", row);
			item.name = Label("Name", row);
			item.Description = Label("Description", row);
			item.rewardText = Label("Reward", row);
			item.progressSlider = Obj<Image>("Bar", row);
			item.progressSlider.fillAmount = 0;
			item.claimBtn = Btn("Claim", row, false).gameObject;
			Sprite todo = new Sprite(), done = new Sprite();
			am.Achievements = new[]
			{
				new Achievement { Name = "KILL 100 PEOPLE", Description = "Take down a hundred people", TargetProgress = 100, RewardPoints = 1000 },
				new Achievement { Name = "DIE 10 TIME", Description = "Fall ten times", TargetProgress = 10, RewardPoints = 200 },
				new Achievement { Name = "DIE BY DROWNING", Description = "Sink in the water", TargetProgress = 1, RewardPoints = 100 },
				new Achievement { Name = "GO TO FITNESS", Description = "Work out at the gym", TargetProgress = 1, RewardPoints = 150 },
				new Achievement { Name = "GO FOR DANCE", Description = "Dance at the club", TargetProgress = 1, RewardPoints = 150 },
				new Achievement { Name = "FIND ALL POINT", Description = "Visit every story point", TargetProgress = 10, RewardPoints = 500 },
				new Achievement { Name = "COMPLETE LEVEL 5", Description = "Finish five story points", TargetProgress = 5, RewardPoints = 300 }
			};
			foreach (Achievement a in am.Achievements)
			{
				a.IconIncomplete = todo;
				a.IconComplete = done;
			}
		}

		static Text Label(string name, GameObject parent, string text = "", bool active = true)
		{
			Text t = Obj<Text>(name, parent, active);
			t.text = text;
			return t;
		}

		static Button Btn(string name, GameObject parent, bool active = true)
		{
			Obj<Image>(name, parent, active);
			return Find(parent, name).AddComponent<Button>();
		}

		static GameObject Find(GameObject parent, string name)
		{
			return parent.transform.Find(name).gameObject;
		}

		static GameObject[] Objs(string name, GameObject parent, int count, bool active = true)
		{
			return Enumerable.Range(0, count).Select(i => Obj(name + i, parent, active)).ToArray();
		}

		/// <summary>The sound manager with its music and effect sources and a blank clip for each sound.</summary>
		static SoundManger Sound()
		{
			SoundManger sound = Obj<SoundManger>("SoundManager");
			sound.musicSource = Obj<AudioSource>("Music", sound.gameObject);
			sound.effectSource = Obj<AudioSource>("Effects", sound.gameObject);
			sound.mainMenuMusic = new AudioClip { name = "mainMenu" };
			sound.raceModeMusic = new AudioClip { name = "raceMode" };
			sound.gamePlayMusic = new AudioClip { name = "gamePlay" };
			sound.clubMusic = new AudioClip { name = "club" };
			sound.btnClick = new AudioClip { name = "click" };
			sound.btnModeClick = new AudioClip { name = "modeClick" };
			sound.playerHited = new AudioClip { name = "hit" };
			return sound;
		}

		/// <summary>Places an object where the editor would, relative to its parent.</summary>
		static GameObject At(GameObject go, float x, float y, float z)
		{
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		/// <summary>Sets fields by name, private ones too, as the editor's inspector does.</summary>
		static void Wire(object target, params object[] pairs)
		{
			for (int i = 0; i < pairs.Length; i += 2)
				target.GetType().GetField((string)pairs[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, pairs[i + 1]);
		}
	}
}
