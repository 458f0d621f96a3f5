using UnityEngine;

/// <summary>
/// Guarantees at least one FSM receives each event.
/// </summary>
[RequireComponent(typeof(PlayMakerFSM))]
public class PlayMakerAnimatorEventProxy : MonoBehaviour
{
	/// <summary>
	/// Animation clip events call this by name, so keep its name and string parameter.
	/// </summary>
	void OnAnimationEvent(string eventName)
	{
		// Send event to all FSM's since different events might be in different FSM's
		// But you should keep all event-driven FSM's on a single object for simplified logic.
		PlayMakerFSM[] fsmList = gameObject.GetComponents<PlayMakerFSM>();
		foreach (PlayMakerFSM fsm in fsmList)
		{			
			fsm.SendEvent(eventName);
		}
	}
}
