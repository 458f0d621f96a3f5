/*
 * UI button for one player slot. Each click cycles the slot through None, Human and Com and swaps
 * the frame, icon and label sprites to match. MapSelect reads and writes Type to count players and
 * to save or restore settings. Each change of type is followed by UpdateType, which picks one of
 * three layout methods.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SALGame {
    /// <summary>
    ///     플레이어 선택 버튼
    /// |  ----
    /// | |    |
    /// |  ----
    /// </summary>
    public class PlayerSelectButton : MonoBehaviour {
        public enum PlayerType {
            None = 0,
            Human,
            Com
        }

        [System.Serializable]
        public struct SpriteInfo {
            /// <summary>
            /// Sprites are grouped by state: unActivate and none_icon serve None, while activate
            /// with the human or com icon and text serve the other two.
            /// </summary>
            public Sprite unActivate; // 0
            public Sprite none_icon;

            public Sprite activate; // 1
            public Sprite human_icon;
            public Sprite com_icon;

            public Sprite human_text;
            public Sprite com_text;
        }

        public SpriteInfo Setting;
        public Image frameImage;
        public Image InfoImage;
        public Image InfoText;

        private PlayerType type = PlayerType.None;

        public PlayerType Type {
            get {
                return type;
            }
            set {
                Debug.Log("Type: " + type);
                // Assigning Type refreshes the sprites immediately. The log line above prints the
                // value from before the change.
                type = value;
                UpdateType();
            }
        }

        // Use this for initialization
        void Start() {
            UpdateType();
        }

        // Update is called once per frame
        void Update() {

        }

        public void Click() {
            // Increments the backing field directly: None goes to Human, Human to Com, and past
            // Com the value wraps back to None.
            type++;
            if (type > PlayerType.Com) {
                type = PlayerType.None;
            }

            UpdateType();

        }

        public void UpdateType() {
            switch (type) {
                case PlayerType.None: SetNoneType(); break;
                case PlayerType.Human: SetHumanType(); break;
                case PlayerType.Com: SetComType(); break;
            }
        }

        public void SetNoneType() {
            frameImage.sprite = Setting.unActivate;
            InfoImage.sprite = Setting.none_icon;

            InfoImage.SetNativeSize();
            // The None icon sits 3 units up with no label. The Human and Com icons sit 10 units up
            // above their text image.
            InfoImage.rectTransform.anchoredPosition = new Vector2(0, 3f);

            // Hiding the text object is what removes the label for None. The other two states set
            // it active again.
            InfoText.gameObject.SetActive(false);
        }

        public void SetHumanType() {
            frameImage.sprite = Setting.activate;
            InfoImage.sprite = Setting.human_icon;

            InfoImage.SetNativeSize();
            InfoImage.rectTransform.anchoredPosition = new Vector2(0, 10f);

            InfoText.sprite = Setting.human_text;
            InfoText.SetNativeSize();

            InfoText.gameObject.SetActive(true);
        }

        public void SetComType() {
            frameImage.sprite = Setting.activate;
            InfoImage.sprite = Setting.com_icon;

            InfoImage.SetNativeSize();
            InfoImage.rectTransform.anchoredPosition = new Vector2(0, 10f);

            InfoText.sprite = Setting.com_text;
            InfoText.SetNativeSize();

            InfoText.gameObject.SetActive(true);
        }
    }

}
