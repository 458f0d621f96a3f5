/*
 * Stores the screen's height-to-width ratio in a float variable when the state is entered, and, if
 * everyFrame is set, refreshes it on every update; otherwise the action finishes immediately.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.UI)]
	[Tooltip("Gets the Screen size ratio (height/width).")]
	public class GetScreenSizeRatio : FsmStateAction
	{
		[UIHint(UIHint.Variable)]
        [RequiredField]
		[Tooltip("The Screen size ratio (height/width).")]
		public FsmFloat storeScreenSizeRatio;

        public bool everyFrame;
		
		public override void Reset()
		{
            storeScreenSizeRatio = null;
		}

		public override void OnEnter()
		{
			// Multiplying by 1f forces float division, so 1080 / 1920 gives 0.5625 instead of the
			// integer result 0.
			storeScreenSizeRatio.Value = (1f * Screen.height) / Screen.width;

            if (!everyFrame)
            {
                Finish();
            }
		}
        public override void OnUpdate()
        {
            storeScreenSizeRatio.Value = (1f * Screen.height) / Screen.width;
        }
	}
}
