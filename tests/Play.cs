using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the game scene as the host does, from a clean start with no saved preferences.
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Restart();
	}

	// A new start of the program, keeping the saved preferences; static state of one run is cleared.
	protected static void Restart()
	{
		Engine.output = null;
		Engine.Reset();
		foreach (System.Type t in new[] { typeof(AppleIAdListener), typeof(ChartboostAdListener), typeof(SmartAdListener) })
			t.GetField("_instanceFound", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		FacebookSDKSingleton.Instance.isLoggedIn = false;
		Scenes.Register();
		Engine.Load(2);
		Wait(1);
	}

	protected static void Wait(float seconds) { Program.Run(seconds); }
	protected static void Do(string command) { Program.Command(command); }
	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static GameState State { get { return ManagerState.instance.CurrentState; } }
}
