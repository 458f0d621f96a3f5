/*
 * PlayMaker action that copies a map's scene name, preview image and marker object from a
 * GameMapData component into FSM variables, then finishes at once. A missing target object leaves
 * all three outputs untouched.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace SALGame.PlayMakerActions {
    /// <summary>
    /// map data 
    /// </summary>
    [ActionCategory("Snakes and Ladders")]
    public class GameMapGet : FsmStateAction {
        [CheckForComponent(typeof(GameMapData))]
        [Tooltip("Snakes and Ladders - GameSetting")]
        [RequiredField]
        public FsmGameObject gameObject;

        /// <summary>
        /// Map
        /// </summary>
        [ActionSection("Map")]
        [UIHint(UIHint.Variable)]
        public FsmString sceneName;
        [UIHint(UIHint.Variable)]
        public FsmObject mapImage;

        [ActionSection("Marker")]
        [UIHint(UIHint.Variable)]
        public FsmGameObject marker;

        public override void OnEnter() {
            GameObject go = gameObject.Value;
            if(go != null) {
                GameMapData data = go.GetComponent<GameMapData>();
                // UseVariable is true only when the field is bound to an FSM variable, so unbound
                // outputs are skipped rather than overwritten.
                if (sceneName.UseVariable) {
                    sceneName.Value = data.sceneName;
                }

                if (mapImage.UseVariable) {
                    mapImage.Value = data.mapImage;
                }
                
                if (marker.UseVariable) {
                    marker.Value = data.marker;
                }
            }

            Finish();
        }
    }
}
