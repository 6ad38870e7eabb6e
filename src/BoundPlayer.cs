/*
 * Clamps the object's x each LateUpdate so its sprite stays inside the camera's horizontal view.
 * SetSize must be called again after the sprite's scale changes.
 */
using UnityEngine;

public class BoundPlayer : MonoBehaviour
{
    Vector2 playerSize;
    Vector2 screenSize;
    float objectWidth;

    void Start()
    {
        screenSize = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        SetSize();
    }

    public void SetSize()
    {
        objectWidth = transform.GetComponent<SpriteRenderer>().bounds.extents.x;
    }
    private void LateUpdate()
    {
        Bound();
    }

    private void Bound()
    {
        Vector3 viewPos = transform.position;

        // The half-width keeps the whole sprite visible: with an edge at 2.4 and a half-width of
        // 0.5, x stays within -1.9 to 1.9.
        viewPos.x = Mathf.Clamp(viewPos.x, screenSize.x * -1 + objectWidth, screenSize.x - objectWidth);

        transform.position = viewPos;
    }
}
