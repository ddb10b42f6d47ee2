/*
 * Keeps the object selected in the EventSystem visible by shifting the ScrollRect's vertical
 * normalized position whenever the object sticks out above or below the viewport. The
 * RectExtensions helpers map rects into the viewport's local space, so all edges are compared in
 * one space.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


[RequireComponent(typeof(ScrollRect))]
public class AutoScrollRect : MonoBehaviour
{
    public ScrollRect scrollRect;
    public RectTransform viewportRectTransform;
    public RectTransform contentRectTransform;
    RectTransform selectedRectTransform;

    void Update()
    {
        GameObject selectedGameObject = EventSystem.current.currentSelectedGameObject;
        if (selectedGameObject == null)
        {
            return;
        }

        // Only auto-scroll within the content rectTransform
        if (selectedGameObject.transform.IsChildOf(contentRectTransform) == false)
        {
            return;
        }

        selectedRectTransform = selectedGameObject.GetComponent<RectTransform>();

        Rect viewportRect = viewportRectTransform.rect;
        Rect selectedRect = selectedRectTransform
            .Transform(selectedRectTransform.rect)
            .InverseTransform(viewportRectTransform);

        // yMax is how far the selection pokes above the viewport top and yMin how far below its
        // bottom; a negative value means that edge is inside, so it is clamped to zero.
        float yMax = selectedRect.yMax - viewportRect.yMax;
        float yMin = viewportRect.yMin - selectedRect.yMin;

        if (yMax < 0)
        {
            yMax = 0;
        }
        if (yMin < 0)
        {
            yMin = 0;
        }

        // Overflow at the top takes precedence: a selection 30 units above the top gives 30, and
        // one only 20 units below the bottom gives -20.
        float yDelta = yMax > 0 ? yMax : -yMin;
        if (yDelta == 0)
        {
            return;
        }

        Rect contentRect = contentRectTransform
            .Transform(contentRectTransform.rect)
            .InverseTransform(viewportRectTransform);

        float yDeltaMax = contentRect.height - viewportRect.height;
        // Dividing by the scrollable range turns units into the 0..1 position: content 1000 and
        // viewport 600 give 400, so a yDelta of 40 moves it by 0.1.
        float normalizedDelta = 1f / yDeltaMax;
        scrollRect.verticalNormalizedPosition += yDelta * normalizedDelta;
    }
}
public static class RectExtensions
{
    /// <summary>
    /// Maps a rect from this transform's local space to world space.
    /// </summary>
    public static Rect Transform(this RectTransform rectTransform, Rect rect)
    {
        Vector2 min = rectTransform.TransformPoint(rect.min);
        Vector2 max = rectTransform.TransformPoint(rect.max);

        return Rect.MinMaxRect(min.x, min.y, max.x, max.y);
    }

    /// <summary>
    /// Maps a world-space rect into the given transform's local space by mapping only its min and
    /// max corners and rebuilding an axis-aligned rect.
    /// </summary>
    public static Rect InverseTransform(this Rect rect, RectTransform rectTransform)
    {
        Vector2 min = rectTransform.InverseTransformPoint(rect.min);
        Vector2 max = rectTransform.InverseTransformPoint(rect.max);

        return Rect.MinMaxRect(min.x, min.y, max.x, max.y);
    }
}
