/*
 * Per-player component on a marker object. GameResult reads playerNo and score from it when the
 * player is added to the results. It also holds serialized sprites for four players and a back
 * image.
 */
using UnityEngine; 

namespace SALGame {
    public class Marker : MonoBehaviour {
        /// <summary>
        /// player num
        /// </summary>
        public int playerNo;
        /// <summary>
        /// inner player 지표 
        /// </summary>
        public int score;

        [SerializeField]
        public Sprite player1_image;
        [SerializeField]
        public Sprite player2_image;
        [SerializeField]
        public Sprite player3_image;
        [SerializeField]
        public Sprite player4_image;
        [SerializeField]
        public Sprite back_image;


    }
}
