/*
 * Sends one of two FSM events depending on whether a Vector2 variable equals Vector2.zero,
 * checking once when the state is entered or again on every frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Vector2")]
	[Tooltip("Check Vector2.Zero of Vector2 Variable.")]
	[HelpUrl("https://hutonggames.fogbugz.com/default.asp?W1015")]
	public class Vector2IsZero : FsmStateAction
	{
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("The vector to invert")]
		public FsmVector2 vector2Variable;

		[Tooltip("Repeat every frame")]
		public bool everyFrame;

		public FsmEvent IsZero;
		public FsmEvent IsNotZero;

		public override void Reset()
		{
			vector2Variable = null;
			everyFrame = false;
		}

		public override void OnEnter()
		{
			Fsm.Event(vector2Variable.Value == Vector2.zero ? IsZero : IsNotZero);

			// Without everyFrame, the action finishes after this single check; otherwise OnUpdate
			// repeats the check and the action never finishes by itself.
			if (!everyFrame)
			{
				Finish();
			}
		}

		public override void OnUpdate()
		{
			Fsm.Event(vector2Variable.Value == Vector2.zero ? IsZero : IsNotZero);
		}
	}
}
