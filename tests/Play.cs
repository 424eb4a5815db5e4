using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the game scene as the host does, from a clean start with no saved preferences.
public abstract class Play
{
	protected Play()
	{
		Engine.output = null;
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Scenes.Register();
		Engine.Load(2);
		Wait(1);
	}

	protected static void Wait(float seconds) { Program.Run(seconds); }
	protected static void Do(string command) { Program.Command(command); }
	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static GameState State { get { return ManagerState.instance.CurrentState; } }
}
