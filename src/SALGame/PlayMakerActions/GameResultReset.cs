/*
 * PlayMaker action that clears every entry from the GameResult on the owner object, then finishes
 * at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace SALGame.PlayMakerActions {
    /// <summary>
    /// 게임 결과 초기화
    /// </summary>
    [ActionCategory("Snakes and Ladders")]
    public class GameResultReset : FsmStateAction {
        [Tooltip("Snakes and Ladders - GameResult")]
        [RequiredField]
        [CheckForComponent(typeof(GameResult))]
        public FsmOwnerDefault owner;

        public override void OnEnter() {
            GameObject go = Fsm.GetOwnerDefaultTarget(owner);
            GameResult result = go.GetComponent<GameResult>();
            // Without this, entries added in one game stay in the list and mix with the next
            // game's results.
            result.Reset();
            Finish();
        }
    }
}
