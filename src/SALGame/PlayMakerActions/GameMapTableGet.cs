/*
 * PlayMaker action that takes a map name from a GameMapTable, either at the given index or at
 * random. It loads that prefab from Resources into an FSM variable and can also report the table
 * size. It then sends successEvent or failureEvent and finishes in the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace SALGame.PlayMakerActions {
    /// <summary>
    /// MapTable 어떤 씬을 돌릴지 설정 
    /// </summary>
    [ActionCategory("Snakes and Ladders")]
    public class GameMapTableGet : FsmStateAction {
        [CheckForComponent(typeof(GameMapTable))]
        [Tooltip("Snakes and Ladders - GameSetting")]
        [RequiredField]
        public FsmGameObject gameObject;
        public FsmInt index;
        public bool random;
        /// <summary>
        /// 인덱스로 로드
        /// </summary>
        [ActionSection("Outputs by Index")]
        [UIHint(UIHint.Variable)]
        public FsmGameObject gameMap;
        public FsmEvent successEvent;
        public FsmEvent failureEvent;

        /// <summary>
        /// 전체 갯수
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ActionSection("Global")]
        public FsmInt count;

        public override void Reset() {
            gameObject = null;
            index = null;
            random = false;

            gameMap = null;
            successEvent = null;
            failureEvent = null;
            count = null;
        }

        public override void OnEnter() {
            // Starts as true, so a missing target object or an unbound gameMap output still counts
            // as success.
            bool isSuccess = true;
            GameObject go = gameObject.Value;
            if (go != null) {
                GameMapTable data = go.GetComponent<GameMapTable>();
                if (gameMap.UseVariable) { 
                    // Random.Range with int arguments excludes the upper bound, so with 4 maps it
                    // picks 0 to 3. A fixed index out of range is clamped by GetMapName: 9 with 4
                    // maps loads map 3.
                    string assetPath = data.GetMapPath(random ? Random.Range(0, data.Count) : index.Value);
                    Debug.Log("Load Asset Path: " + assetPath);
                    // The path is resourcePath, a slash and the map name, resolved relative to a
                    // Resources folder.
                    GameObject prefab = (GameObject)Resources.Load(assetPath, typeof(GameObject));
                   
                    if (prefab == null) {
                        isSuccess = false;
                    }
                    // A failed load still stores null in gameMap and then routes to failureEvent.
                    gameMap.Value = prefab;
                }

                if (count.UseVariable) {
                    count.Value = data.Count;
                }
            }

            if (isSuccess) {
                Fsm.Event(successEvent);
            } else {
                Fsm.Event(failureEvent);
            }

            Finish();
        }
    }
}
