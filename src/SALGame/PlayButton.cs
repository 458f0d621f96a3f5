/*
 * Enables the play button and its dice animation only while at least one slot is set to Human or
 * Com, as counted by MapSelect. UpdateState is not called from this component itself, and Start
 * must have run before it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SALGame {
    public class PlayButton : MonoBehaviour {

        public MapSelect mapSelect;
        private Button button;
        private GameObject DiceIcon;
        private Animator animator;

        // Use this for initialization
        void Start() {
            DiceIcon = transform.FindChild("DiceIcon").gameObject;

            if (DiceIcon != null) {
                animator = DiceIcon.GetComponent<Animator>();
            } 

            button = gameObject.GetComponent<Button>();

        }

        public void UpdateState() {
            int count = mapSelect.PlayerCount;

            if (animator != null) {
                // Zero active players stops the dice animation and makes the button
                // non-interactable.
                animator.enabled = count > 0;
            }

            if (button != null) {
                button.interactable = count > 0;
            } 
        }
    }
}
