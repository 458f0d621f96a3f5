using UnityEngine;
using HutongGames.PlayMaker;

namespace SALGame {
    /// <summary>
    /// ----------------
    /// MainMenu script
    /// ----------------
    /// </summary>
    public class MainMenuManager : MonoBehaviour {
        
        /// <summary>
        /// 리뷰 메뉴 프리팹
        /// </summary>
        public GameObject reviewMenuPrefab;
        /// <summary>
        /// 리뷰 부탁 게임 수
        /// </summary>
        [Tooltip("Request for a review to the game play count.")]
        public int reviewLeftCount = 3;
        /// <summary>
        /// 리뷰 요청 
        /// </summary>
        public void ShowReviewBox() {
            // The first time the box is shown, review_ok is stored, and this path never shows the
            // box again.
            if (PlayerPrefs.HasKey("review_ok")) {
                return;
            }

            int count = PlayerPrefs.GetInt("review_count", 0);
            count++;

            PlayerPrefs.SetInt("review_count", count);
            // The count persists across sessions; with reviewLeftCount 3, the third call shows the
            // box.
            if (count >= reviewLeftCount) {

                Instantiate(reviewMenuPrefab);
                PlayerPrefs.SetInt("review_ok", 0);
            } 
        }

        /// <summary>
        /// 리뷰 요청 강제 호출
        /// </summary>
        public void ImmeShowReviewBox() {
            // Skips both the count and the review_ok check, so it shows the box on every call.
            Instantiate(reviewMenuPrefab);
        }

    }
}
