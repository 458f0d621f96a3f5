// Stand-in for Unity's UI (UnityEngine.UI), which does not run here: only the members that the
// game's scripts, the example and the tests call; nothing is drawn.
namespace UnityEngine.UI {
    public class Image : MonoBehaviour {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);

        public RectTransform rectTransform {
            get { return (RectTransform)transform; }
        }

        // The placeholder sprites here have no pixels, so there is no native size to take.
        public void SetNativeSize() {
        }
    }

    public class Text : MonoBehaviour {
        public string text;
    }

    public class Button : MonoBehaviour {
        public bool interactable = true;
    }
}
