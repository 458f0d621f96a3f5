/*
 * Collects one entry per player for a finished game (number, score and, when there is one, the
 * marker object), orders the entries by score and answers rank queries. Entries come from
 * AddPlayer, either from raw numbers or from an object that carries a Marker. SortResultByScore
 * must run before Winner or GetPlayerByOrder if index 0 is to mean the top score. Reset empties
 * the list for the next game.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SALGame {
    /// <summary>
    /// 게임 결과 
    /// </summary>
    public class GameResult : MonoBehaviour {
        public struct Player {
            public int playerNo;
            public int score;
            public GameObject playerGo;

            public Player(int playerNo, int score, GameObject playerGo) {
                this.playerNo = playerNo;
                this.score = score;
                this.playerGo = playerGo;
            }

            public override string ToString() {
                return "PlayerNo: " + playerNo + ", Score: " + score + ", Go: " + playerGo;
            }
        }
        public List<Player> players = new List<Player>();
        
        public void Reset() {
            players.Clear();
        }

        public void AddPlayer(int playerNo, int score) {
            // Entries added from numbers have no game object, so their playerGo is null.
            players.Add(new Player(playerNo, score, null));
        }

        public void AddPlayer(GameObject player) {
            // An object without a Marker is ignored and leaves the list unchanged.
            if (player == null ||
                player.GetComponent<Marker>() == null) {
                return;
            }
            Marker marker = player.GetComponent<Marker>();
            players.Add( 
                new Player(
                    marker.playerNo,
                    marker.score,
                    marker.gameObject));
        }

        static int ComparePlayerResultByScore(Player result1, Player result2) {
            if(result1.score == result2.score) {
                return 0;
            }

            // Returning 1 when the first score is lower puts higher scores first. Scores 5 and 9
            // compare as 1, so 9 sorts ahead.
            return  result1.score < result2.score ? 1 : -1;
        } 
         

        /// <summary>
        /// 점수가 높은 순으로 정렬
        /// </summary>
        public void SortResultByScore() {
            // Equal scores compare as 0, and List.Sort keeps no guaranteed order between them.
            players.Sort(ComparePlayerResultByScore);
        }

        public Player Winner() {
            // Reads index 0 directly, so the list must not be empty.
            return players[0];
        }

        /// <summary>
        /// Order is zero-based. An out-of-range order returns false and leaves outPlayer as it was
        /// passed in.
        /// </summary>
        public bool GetPlayerByOrder(int order, ref Player outPlayer) {
            if (order < 0 || order >= players.Count) {
                return false;
            } 
            outPlayer = players[order];
            return true;
        }
    }
}
