using UnityEngine;
using UnityEngine.UI;
using VolumetricLines;
public class LightMover : MonoBehaviour
{
    private VolumetricLineBehavior parentVLB;
    private RectTransform rt;
    private Vector2 startPosition;
    private void Awake()
    {
        parentVLB = GetComponentInParent<VolumetricLineBehavior>();
        rt = GetComponent<RectTransform>();
        startPosition = rt.anchoredPosition;
    }
    private void Update()
    {
        // The offset grows by 10% a frame while both axes are at or below the parent's EndPos.
        // Once either axis passes it, the offset goes back to where it started.
        if (rt.anchoredPosition.x <= parentVLB.EndPos.x && rt.anchoredPosition.y <= parentVLB.EndPos.y)
        {
             rt.anchoredPosition = new Vector2(rt.anchoredPosition.x * 1.1f, rt.anchoredPosition.y * 1.1f);
        }
        else
		{
            rt.anchoredPosition = startPosition;
		}
    }
}
