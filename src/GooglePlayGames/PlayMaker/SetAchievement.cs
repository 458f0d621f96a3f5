/*
 * A PlayMaker state action that reports a Google Play Games achievement when its state is entered:
 * it unlocks it by reporting 100 percent progress, reveals it by reporting 0 percent, or
 * increments it by step. The platform's callback fires the success or failure event and then
 * finishes the action.
 */
using HutongGames.PlayMaker;

namespace GooglePlayGames.PlayMaker
{
    [ActionCategory("RENTANIX / Google Play Games")]
	[Tooltip ("Check if a PrefabPool in this Pool exists already.")]
    public class SetAchievement : FsmStateAction
    {
   		public FsmString achievementId;
		public FsmInt step;
		public ActionType actionType;

		public enum ActionType
		{
			Unlock, Reveal, Increment,
		}

		[Tooltip("Report Achievement is Successed.")]
		[ActionSection("Events")]
        public FsmEvent isSuccessed;
		[Tooltip("Report Achievement is Failed.")]
		public FsmEvent isFailed;

        public override void Reset ()
		{
            achievementId = null;
			step = null;
			// The default is Unlock, so a newly reset action reports 100 percent unless configured
			// otherwise.
			actionType = ActionType.Unlock;
            isSuccessed = null;
			isFailed = null;
        }

        public override void OnEnter ()
        {
			// step is read only here; the achievement is incremented by that many steps.
			if (actionType == ActionType.Increment) {
				PlayGamesPlatform.Instance.IncrementAchievement (
					achievementId.Value, step.Value, (bool success) => {
						if (success) {
							Fsm.Event (isSuccessed);
						} else {
							Fsm.Event (isFailed);
						}
						// Finish is called only inside the callback, after the event, so the
						// action stays active until the platform answers.
						Finish ();
					});
			} else if (actionType == ActionType.Unlock) {
				PlayGamesPlatform.Instance.ReportProgress (
					achievementId.Value, 100.0f, (bool success) => {
						if (success) {
							Fsm.Event (isSuccessed);
						} else {
							Fsm.Event (isFailed);
						}
						Finish ();
					});
			} else if (actionType == ActionType.Reveal) {
				// Reveal reuses ReportProgress with 0.0f instead of 100.0f.
				PlayGamesPlatform.Instance.ReportProgress (
					achievementId.Value, 0.0f, (bool success) => {
						if (success) {
							Fsm.Event (isSuccessed);
						} else {
							Fsm.Event (isFailed);
						}
						Finish ();
					});
			}
        }
    }
}
