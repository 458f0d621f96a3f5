/*
 * PlayMaker action that copies the first entry of the owner's GameResult, which is the top score
 * once the list is sorted, into bound FSM variables for object, player number and score. Logging
 * is optional.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace SALGame.PlayMakerActions {
    /// <summary>
    /// 게임 결과 받아오기 
    /// </summary>
    [ActionCategory("Snakes and Ladders")]
    public class GameResultGetWinner : FsmStateAction {

        [CheckForComponent(typeof(GameResult))]
        [Tooltip("Snakes and Ladders - GameResult")]
        [RequiredField]
        public FsmOwnerDefault owner;

        [UIHint(UIHint.Variable)]
        public FsmGameObject winner;
        [UIHint(UIHint.Variable)]
        public FsmInt playerNo;
        [UIHint(UIHint.Variable)]
        public FsmInt score;

        public bool debug;

        public override void Reset() {
            winner = null;
            debug = false;
        }

        public override void OnEnter() {
            GameObject go = Fsm.GetOwnerDefaultTarget(owner);
            GameResult result = go.GetComponent<GameResult>();

            // Winner reads index 0 directly, so the result list must not be empty when this state
            // is entered.
            GameResult.Player outWinner = result.Winner();

            if (winner.UseVariable) {
                // For an entry added by number, playerGo is null, so winner is set to null.
                winner.Value = outWinner.playerGo;
            }

            if (playerNo.UseVariable) {
                playerNo.Value = outWinner.playerNo;
            }

            if (score.UseVariable) {
                score.Value = outWinner.score;
            }

            if (debug) {
                Debug.Log("winner: " + outWinner);
            }

            Finish();
        }
    }
}
