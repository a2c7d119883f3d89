/*
 * Recenters the enclosing NGUI scroll view on this object, using a UICenterOnChild in its parents
 * if there is one, or otherwise springing a clipped panel.
 */
using UnityEngine;

/// <summary>
/// Centers the parent scroll view on this object when makeCenter is called.
/// </summary>
[AddComponentMenu("NGUI/Interaction/Center Scroll View on Click")]

public class CenterOnClick : Singleton<CenterOnClick> 
{
	public CenterOnClick()
	{

	}

	public void makeCenter()
	{
		UICenterOnChild centerOnChild = NGUITools.FindInParents<UICenterOnChild>(gameObject);

		UIPanel sp = NGUITools.FindInParents<UIPanel>(gameObject);

		if (centerOnChild != null)
		{
			// If a UICenterOnChild exists but is disabled, nothing happens, because the panel
			// branch is not tried.
			if (centerOnChild.enabled) centerOnChild.CenterOn(transform);
		}
		else if (sp != null && sp.clipping != UIDrawCall.Clipping.None)
		{
			UIScrollView ds = sp.GetComponent<UIScrollView>();
			
			// Negating this object's position in panel space gives the panel offset that brings it
			// to the panel's origin; locked axes keep their current value.
			Vector3 localPos = -sp.cachedTransform.InverseTransformPoint(transform.position);
			
			if (!ds.canMoveHorizontally)
				localPos.x = sp.cachedTransform.localPosition.x;
			if (!ds.canMoveVertically)
				localPos.y = sp.cachedTransform.localPosition.y;
			
			SpringPanel.Begin(sp.cachedGameObject, localPos, 6f);
		}
	}
}
