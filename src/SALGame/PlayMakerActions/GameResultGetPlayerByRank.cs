/*
 * PlayMaker action that reads the player at a zero-based position in the owner's GameResult and
 * copies its object, number and score into bound FSM variables. The results should already be
 * sorted so that position 0 is the top score. An out-of-range rank leaves every output as it was.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace SALGame.PlayMakerActions {
    /// <summary>
    /// GameResult의 순위별 플레이어 가져오기
    /// </summary>
    [ActionCategory("Snakes and Ladders")]
    public class GameResultGetPlayerByRank : FsmStateAction {

        [CheckForComponent(typeof(GameResult))]
        [Tooltip("Snakes and Ladders - GameResult")]
        [RequiredField]
        public FsmOwnerDefault owner;

        [RequiredField]
        public FsmInt rank;


        [UIHint(UIHint.Variable)]
        public FsmGameObject ranker;
        [UIHint(UIHint.Variable)]
        public FsmInt playerNo;
        [UIHint(UIHint.Variable)]
        public FsmInt score;

        public bool debug = false;

        public override void Reset() {
            rank = null; 
            ranker = null;
            debug = false;
        }

        public override void OnEnter() {
            GameObject go = Fsm.GetOwnerDefaultTarget(owner);
            GameResult result = go.GetComponent<GameResult>();

          
            // A default Player is passed by ref, and GetPlayerByOrder overwrites it only when the
            // rank exists.
            GameResult.Player outPlayer = new GameResult.Player();
            bool exist = result.GetPlayerByOrder(rank.Value, ref outPlayer);

            if (exist) {
                if (ranker.UseVariable) {
                    // playerGo is null for entries that were added by number, so ranker can be set
                    // to null.
                    ranker.Value = outPlayer.playerGo;
                }

                if (playerNo.UseVariable) {
                    playerNo.Value = outPlayer.playerNo;
                }

                if (score.UseVariable) {
                    score.Value = outPlayer.score;
                }

                if (debug) {
                    // Logs the entry through Player.ToString, which shows its number, score and
                    // object.
                    Debug.Log("rank: " + rank.Value + ", ranker: " + outPlayer);
                }

            } else {
                if(debug) {
                    Debug.Log("rank: " + rank.Value + ", ranker: none");
                }
            }


            Finish();
        }
    }
}
