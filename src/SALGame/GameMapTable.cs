using UnityEngine; 
using System.Collections.Generic;

namespace SALGame {
    /// <summary>
    /// MapLoad
    /// </summary>
    public class GameMapTable : MonoBehaviour {

        /// <summary>
        /// Reosurce path
        /// </summary>
        public string resourcePath;
        /// <summary>
        /// Game play mapsSelect
        /// </summary>
        public List<string> mapPaths = new List<string>();

        /// <summary>
        /// Length
        /// </summary>
        public int Count {
            get { return mapPaths.Count; }
        }
        /// <summary>
        /// Assets path
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetMapPath(int index) {
            // Joins resourcePath and the clamped map name with "/", so resourcePath "Maps" and map
            // name "Forest" give "Maps/Forest", a path usable with Resources.Load.
            return resourcePath + "/" + GetMapName(index);
        }
        /// <summary>
        /// Map name, index clamped to the valid range
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetMapName(int index) {
            // Callers may pass any index; it snaps to the nearest end, so index 7 with three maps
            // reads map 2 and index -1 reads map 0.
            index = Mathf.Clamp(index, 0, mapPaths.Count - 1);
            return mapPaths[index];
        }
    }
}
