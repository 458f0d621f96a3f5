/*
 * Tints an indicator image from color1 toward color2 as its linked scroll element moves away from
 * world x = 0, reaching color2 at effectDistance.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectPoint : MonoBehaviour {
    public ScrollElement element;

    public Color color1;
    public Color color2;

    private Image image;
    public float effectDistance = 4f;

    void Start() {
        image = gameObject.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update() {
        float weight = Mathf.Abs(element.transform.position.x) / effectDistance;
        image.color = Color.Lerp(color1, color2, weight);
    }
}
