using UnityEngine;

namespace SALGame {
    /// <summary>
    /// On each map prefab: what GameMapGet reads of the map.
    /// </summary>
    public class GameMapData : MonoBehaviour {
        public string sceneName;
        public Sprite mapImage;
        public GameObject marker;
    }
}
