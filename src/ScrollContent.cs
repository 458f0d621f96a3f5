using UnityEngine; 

public class ScrollContent : MonoBehaviour {
    public RectOffset padding  = null;

    /// <summary>
    /// 아이템 갯수
    /// </summary>
    public int elementCount = 0;

    /// <summary>
    /// 아이템 크기
    /// </summary>
    public Vector2 elementSize = Vector2.zero;

    /// <summary>
    /// 아이템 간격
    /// </summary>
    public Vector2 elementSpacing = Vector2.zero;
    /// <summary>
    /// Content size
    /// </summary>
    private RectTransform rectTransform;

    /// <summary>
    /// 아이템 갯수 설정 후 크기 갱신
    /// </summary>
    public int ElementCount {
        set {
            elementCount = value;
            UpdateContentSize();
        }
    }

    /// <summary>
    /// UpdateContentSize needs the cached RectTransform, and padding must be assigned in the
    /// Inspector.
    /// </summary>
    public void Start() {
        rectTransform = gameObject.GetComponent<RectTransform>();
        UpdateContentSize();
    }

    /// <summary>
    /// 아이템 갯수에 따라서 크기 갱신
    /// </summary>
    public void UpdateContentSize() {
        float x = 0f;
        float y = 0f;

        // Padding plus n items with n-1 gaps. For example, 3 items 200 wide with spacing 20 and
        // padding 10 and 10 give 660. With zero items this is padding minus one spacing.
        x = padding.left + padding.right + elementCount * (elementSize.x + elementSpacing.x) - elementSpacing.x;
        y = padding.top + padding.bottom + elementCount * (elementSize.y + elementSpacing.y) - elementSpacing.y;

        rectTransform.sizeDelta = new Vector2(x, y); 
    }
}
