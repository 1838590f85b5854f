// Stand-in for the GS ad SDK (not the SDK, no ad service): it logs what it is asked.
using UnityEngine;

public class GSSdk {
	public static readonly GSSdk Instance = new GSSdk();

	public void HideBanner(){ Debug.Log("GSSdk: banner hidden"); }
	public void ShowSequence(int sequenceId){ Debug.Log("GSSdk: sequence " + sequenceId + " shown"); }
}
