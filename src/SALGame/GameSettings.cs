/*
 * Asset that holds the chosen map index and one setting per player slot, persisted through
 * PlayerPrefs under fixed keys. Load falls back to the serialized defaults for each key that is
 * missing. Save writes every slot and then flushes.
 */
using UnityEngine;

namespace SALGame {
    public class GameSettings : ScriptableObject {
        public enum PlayerSetting {
            None = 0,
            Human,
            Com
        }
        public int selectMapIndex;
        [SerializeField]
        private Default defaultValue;
        [SerializeField]
        public PlayerSetting[] players = new PlayerSetting[4];

        [System.Serializable]
        public struct Default {
            public int selectMapIndex;
            public PlayerSetting[] players;
        }

        public void Load() {
            selectMapIndex = PlayerPrefs.GetInt("SelectMapIndex", defaultValue.selectMapIndex);
            for (int i = 0; i < players.Length; i++) {
                Debug.Log((PlayerSetting)PlayerPrefs.GetInt("PlayerSetting_" + i, (int)defaultValue.players[i]));
                // Slot i reads the key PlayerSetting_i, so the defaults array needs at least as
                // many entries as players.
                players[i] = (PlayerSetting)PlayerPrefs.GetInt("PlayerSetting_" + i, (int)defaultValue.players[i]);
            }
        }

        public void Save() {
            PlayerPrefs.SetInt("SelectMapIndex", selectMapIndex);
            for (int i = 0; i < players.Length; i++) {
                // Stored as the enum's integer value: None 0, Human 1, Com 2.
                PlayerPrefs.SetInt("PlayerSetting_" + i, (int)players[i]);
            }
            PlayerPrefs.Save();
        }

    }
}
