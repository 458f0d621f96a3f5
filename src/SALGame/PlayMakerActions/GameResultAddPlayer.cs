/*
 * PlayMaker action that appends the player object's Marker data to the GameResult on the owner,
 * then finishes immediately.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace SALGame.PlayMakerActions {
    /// <summary>
    /// 결과 플레이어 추가
    /// </summary>
    [ActionCategory("Snakes and Ladders")]
    public class GameResultAddPlayer : FsmStateAction {
        [Tooltip("Snakes and Ladders - GameResult")]
        [RequiredField]
        [CheckForComponent(typeof(GameResult))]
        public FsmOwnerDefault owner;

        [CheckForComponent(typeof(Marker))]
        public FsmGameObject player;

        public override void OnEnter() {
            GameObject go = Fsm.GetOwnerDefaultTarget(owner);
            GameResult result = go.GetComponent<GameResult>();

            // AddPlayer ignores a null player or one without a Marker, so in that case nothing is
            // added.
            result.AddPlayer(player.Value);

            Finish();
        }
    }
}
