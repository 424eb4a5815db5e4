using UnityEngine;
using System.Collections;

// CFX_ShurikenThreadFix
// Disables emission on all particle systems, waits one frame, and then re-enables them
// This fixes the problem of first particles lagging in a separate frame

public class CFX_ShurikenThreadFix : MonoBehaviour {
	
	private ParticleSystem[] systems;

	void OnEnable() {
		// Collected again on every enable, so systems added since the last enable are included.
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem ps in systems) {
			ps.enableEmission = false;
		}
		StartCoroutine("WaitFrame");
	}
	
	IEnumerator WaitFrame() {
		// Emission resumes one frame later; Play(true) restarts child systems too.
		yield return null;
		foreach (ParticleSystem ps in systems) {
			ps.enableEmission = true;
			ps.Play(true);
		}
	}
}
