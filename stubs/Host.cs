// The host's side of the engine stand-in: what the engine's player and the device do around the
// game's scripts. Tests and the example call it; nothing in src/ does.
//   Host.Frame(dt)         runs one frame with the time step dt (Host.Frames for several)
//   Host.Reset()           empties the world and every stand-in's state between tests
//   Host.Touch / Host.Key  input for the next frame only
//   Host.Scene             the name of the scene the host has built (Application.loadedLevelName)
//   Host.Online            internet reachability; Host.DataPath the persistent data folder
namespace UnityEngine
{
	public static class Host
	{
		public static void Frame(float dt = 0.02f)
		{
			FB.Deliver();
			World.Step(dt);
			Input.touches = new Touch[0];
			Input.keys.Clear();
		}

		public static void Frames(int count, float dt = 0.02f) { for (int i = 0; i < count; i++) Frame(dt); }

		/// <summary>Runs frames until the given seconds of game time have passed.</summary>
		public static void Seconds(float seconds, float dt = 0.02f) { Frames((int)System.Math.Ceiling(seconds / dt - 1e-4), dt); }

		public static void Reset()
		{
			World.Clear();
			Time.time = 0; Time.deltaTime = 0;
			Input.touches = new Touch[0]; Input.keys.Clear();
			Application.loadedLevelName = ""; Application.internetReachability = NetworkReachability.NotReachable;
			Application.quitRequested = false;
			Screen.width = 800; Screen.height = 480;
			Random.source = new System.Random(1);
			AdMobAndroid.Reset(); GoogleIAB.Reset(); PlayGameServices.Reset(); FB.Reset();
		}

		public static void Touch(params Touch[] touches) { Input.touches = touches; }
		public static void Key(KeyCode key) { Input.keys.Add(key); }

		public static string Scene { get { return Application.loadedLevelName; } set { Application.loadedLevelName = value; } }
		public static string DataPath { get { return Application.persistentDataPath; } set { Application.persistentDataPath = value; } }
		public static bool Online
		{
			get { return Application.internetReachability != NetworkReachability.NotReachable; }
			set { Application.internetReachability = value ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}
	}
}
