using UnityEngine;

/// <summary>Use this script to deactivate raycast target on inactive objects.</summary>
/// <remarks>
/// uGUI automatically set's raycast targets independently of active flag on GameObject.
/// This script avoids that and reduces the scene's overhead a lot.
/// It also helps to make clicks on overlapping UI pass through from a visible element to one that's behind an invisible one, that also has an active (uGUI) Graphic (with raycast target active).
/// Because the invisible element won't get raycast targets and therefor allow clicks to pass through ato the other one.
///
/// Note that overlapping controls as described about, will both receive a raycast - compare the position to see which one is closer.
/// Since even the "behind" elements check in, you might have to check the position of raycast hits.
/// </remarks>
public class IgnoreUiRaycastWhenInactive : MonoBehaviour, ICanvasRaycastFilter
{
    /// <summary>
    /// activeInHierarchy is false when any parent is inactive. Hiding a parent therefore also stops
    /// this element from taking raycasts, and clicks pass to what lies behind.
    /// </summary>
    public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        return this.gameObject.activeInHierarchy;
    }
}
