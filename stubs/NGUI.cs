// Stand-in for the UI library's components: labels keep their text, bars their value, and the
// scroll panel moves to where it is sent. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UIProgressBar : MonoBehaviour
{
    float current;

    public float value
    {
        get => current;
        set => current = Mathf.Clamp(value, 0f, 1f);
    }
}

public class UIPlayTween : MonoBehaviour
{
    public int timesPlayed;

    /// <summary>
    /// Only counts the calls; unlike the library, no tween is played.
    /// </summary>
    public void Play(bool forward) { timesPlayed++; }
}

public class UIDrawCall
{
    public enum Clipping { None, SoftClip }
}

public class UIPanel : MonoBehaviour
{
    public UIDrawCall.Clipping clipping;
    public Transform cachedTransform => transform;
    public GameObject cachedGameObject => gameObject;
}

public class UIScrollView : MonoBehaviour
{
    public bool canMoveHorizontally = true;
    public bool canMoveVertically = true;
}

public class UICenterOnChild : MonoBehaviour
{
    public void CenterOn(Transform target)
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        SpringPanel.Begin(panel.cachedGameObject, -panel.cachedTransform.InverseTransformPoint(target.position), 8f);
    }
}

public static class SpringPanel
{
    public static void Begin(GameObject go, Vector3 pos, float strength)
    {
        // Jumps straight to the position, where the library's spring moves there over several
        // frames.
        go.transform.localPosition = pos;
    }
}

public static class NGUITools
{
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T found = t.GetComponent<T>();
            if (found != null) return found;
        }
        return null;
    }
}
