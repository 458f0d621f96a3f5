using UnityEngine;

/// <summary>
/// Snaps the horizontal scroll so that one item of ScrollContent is selected.
/// </summary>
public class ScrollRectSnap : MonoBehaviour {
    public ScrollContent scrollContent;

    /// <summary>
    /// The item nearest the content's position, within the items.
    /// </summary>
    public int CurrentSelectIndex {
        get {
            float index = -scrollContent.GetComponent<RectTransform>().anchoredPosition.x / ItemStep;
            return Mathf.Clamp(Mathf.RoundToInt(index), 0, scrollContent.elementCount - 1);
        }
    }

    /// <summary>
    /// Moves the content left by one item and spacing per index.
    /// </summary>
    public void Snap(int index) {
        RectTransform content = scrollContent.GetComponent<RectTransform>();
        content.anchoredPosition = new Vector2(-index * ItemStep, content.anchoredPosition.y);
    }

    private float ItemStep {
        get { return scrollContent.elementSize.x + scrollContent.elementSpacing.x; }
    }
}
