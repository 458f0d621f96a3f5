/*
 * Drives the map selection screen. A snapping scroll view picks the map, and this component copies
 * that choice into GameSettings, a "n / total MAP" label and the visibility of the left and right
 * arrows. It also loads and saves the first four player slot buttons. Start loads the saved
 * settings before it snaps the scroll. Each frame, Update pulls the scroll's index through Select,
 * which refreshes the UI only when the index changes. Next and Prev change the index directly and
 * snap the scroll to it.
 */
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;

namespace SALGame {
    public class MapSelect : MonoBehaviour {
        [SerializeField]
        private int mapSelect;

        public GameSettings gameSettings;
        public GameMapTable GameMapTable;
        public Text MapInfoText;
        public ScrollRectSnap ScrollRectSnap;
        public GameObject LScrollIcon;
        public GameObject RScrollIcon;

        //PlayerManager UI Script
        public PlayerSelectButton[] players = new PlayerSelectButton[0];
        /// <summary>
        /// Setter only. An unchanged value returns early, so the per-frame poll does no UI work. A
        /// new value is copied into gameSettings before the label and arrows refresh.
        /// </summary>
        public int Select {
            set {
                //같으면 리턴
                if (mapSelect == value) {
                    return;
                }

                mapSelect = value;
                gameSettings.selectMapIndex = mapSelect;

                Update_SelectInfo();
                Update_ScrollIcon();
            }

        }

        void Start() {
            if (MapInfoText == null || GameMapTable == null) {
                Debug.LogWarning("MapSelect - Required\n - MapInfoText\n - GameMapTable");
            }

            // Loading runs before the snap so the scroll opens on the saved map rather than on the
            // serialized index.
            LoadGameSetting();

            ScrollRectSnap.Snap(mapSelect);
            Update_SelectInfo();
            Update_ScrollIcon();
        }

        void Update() {
            // Polling each frame picks up selections that the user makes by dragging the scroll
            // view.
            Select = ScrollRectSnap.CurrentSelectIndex;
        }

        /// <summary>
        /// mapSelect 화면
        /// </summary>
        public void Update_SelectInfo() {
            if (MapInfoText != null) {
                // Shown one-based: index 2 with 5 maps reads "3 / 5 MAP".
                MapInfoText.text = string.Format("{0} / {1} MAP", mapSelect + 1, GameMapTable.Count);
            }
        }

        public void NextMapSelect() {
            mapSelect++;
            // With 5 maps, index 4 plus one becomes 5 and is clamped back to 4, so the last map
            // stays selected.
            mapSelect = Mathf.Clamp(mapSelect, 0, GameMapTable.Count - 1);

            ScrollRectSnap.Snap(mapSelect);
            Update_SelectInfo();
            Update_ScrollIcon();
        }

        public void PrevMapSelect() {
            mapSelect--;
            // At the first map, the decrement to -1 is clamped back to 0.
            mapSelect = Mathf.Clamp(mapSelect, 0, GameMapTable.Count - 1);

            ScrollRectSnap.Snap(mapSelect);
            Update_SelectInfo();
            Update_ScrollIcon();
        }

        

        /// <summary>
        /// 가능한 map 선택 표시
        /// </summary>
        public void Update_ScrollIcon() {
            // Left arrow hidden at the first map, right arrow hidden at the last; with a single
            // map both are hidden.
            if (mapSelect <= 0) {
                LScrollIconShow(false);
                RScrollIconShow(mapSelect < GameMapTable.Count - 1); 
            } else if (mapSelect >= GameMapTable.Count - 1) {
                LScrollIconShow(true);
                RScrollIconShow(false);    
            } else {
                LScrollIconShow(true);
                RScrollIconShow(true);
            }       
        }

        private void LScrollIconShow(bool show) {
            if(LScrollIcon == null) {
                return;
            }

            // Only the Image component is toggled, so the arrow objects themselves stay active.
            Image image = LScrollIcon.GetComponent<Image>();
            if(image != null) {
                image.enabled = show;
            }
        }

        private void RScrollIconShow(bool show) {
            if (RScrollIcon == null) {
                return;
            }

            Image image = RScrollIcon.GetComponent<Image>();
            if (image != null) {
                image.enabled = show;
            }
        }


        /// <summary>
        /// 인원수
        /// </summary>
        public int PlayerCount {
            get {
                int count = 0;
                // Counts the first four buttons whose type is Human or Com. None slots are not
                // counted, and the array needs at least four entries.
                for (int i = 0; i < 4; i++) {
                    if (players[i].Type == PlayerSelectButton.PlayerType.Com ||
                        players[i].Type == PlayerSelectButton.PlayerType.Human) {
                        count++;
                    }
                }
                return count;
            }
        }

        public void SaveGameSetting() {
            gameSettings.selectMapIndex = mapSelect;
            for (int i = 0; i < 4; i++) {
                // The cast relies on PlayerType and PlayerSetting sharing the values None 0, Human
                // 1 and Com 2.
                gameSettings.players[i] = (GameSettings.PlayerSetting)players[i].Type;
            }

            gameSettings.Save();
        }

        public void LoadGameSetting() {
            // Refreshes gameSettings from PlayerPrefs before the buttons and the map index are
            // read from it.
            gameSettings.Load();

            for (int i = 0; i < 4; i++) {
                players[i].Type = (PlayerSelectButton.PlayerType)gameSettings.players[i];
            }

            // Goes through Select so the label and arrows update. If the loaded index equals the
            // current one, nothing refreshes here.
            Select = gameSettings.selectMapIndex;
        }


    }
}
