/*
 * Fades a scroll item by its horizontal distance from world x = 0. It is fully opaque at the
 * centre and transparent at effectDistance or beyond.
 */
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class ScrollElement : MonoBehaviour {
    private CanvasGroup canvasGroup;
    private ScrollContent scrollContent;

    public int elementIndex;
    /// <summary>
    /// 페이드 아웃 마무리 거리
    /// </summary>
    public float effectDistance = 4f;

    void Start() {
        canvasGroup = gameObject.GetComponent<CanvasGroup>();

        scrollContent = transform.parent.GetComponent<ScrollContent>(); 
    }

    void Update() {
        // Lerp clamps the weight to the range 0 to 1. With a distance of 4, x = 2 gives an alpha
        // of 0.5 and x = 6 gives 0.
        float weight = Mathf.Abs(transform.position.x) / effectDistance;
        float alpha = Mathf.Lerp(1.0f, 0.0f, weight);

        canvasGroup.alpha = alpha;
    }

    /// <summary>
    /// Scroll 할때 아이템 갯수만큼 인덱스 이동
    /// </summary>
    public void NextPosition() {
        // Advances by the parent's child count, so the item's index moves ahead by one full set of
        // items.
        elementIndex += scrollContent.transform.childCount;         
    }


}
