/*
 * Restores two draggable skill buttons to positions read from the SaveManager on the same object.
 * It shows or hides an overlap warning for DragBtn, and SavePos writes the buttons' current
 * positions back.
 */
using UnityEngine;

public class BtnPosSaver : MonoBehaviour
{
    [SerializeField] private GameObject slowTimeBtn;
    [SerializeField] private GameObject wallSkillBtn;
    [SerializeField] private GameObject overlapWarning;

    private SaveManager saveManager;

    private void Start()
    {
        saveManager = GetComponent<SaveManager>();
        // These are anchored UI coordinates, so each position is relative to the button's own
        // anchor, not to world space.
        slowTimeBtn.GetComponent<RectTransform>().anchoredPosition = new Vector2(saveManager.GetSTBX(), saveManager.GetSTBY());
        wallSkillBtn.GetComponent<RectTransform>().anchoredPosition = new Vector2(saveManager.WSBX(), saveManager.WSBY());
    }

    public void ShowOverlapWarninig()
    {
        overlapWarning.SetActive(true);
    }

    public void HideOverlapWarning()
    {
        overlapWarning.SetActive(false);
    }

    public void SavePos()
    {
        
        // Each axis is saved separately, so a later restore gives back exactly the x and y that
        // were dragged to.
        saveManager.SetSlowTimeBtnPos(slowTimeBtn.GetComponent<RectTransform>().anchoredPosition.x, slowTimeBtn.GetComponent<RectTransform>().anchoredPosition.y);
        saveManager.SetWallSskillBtnPos(wallSkillBtn.transform.GetComponent<RectTransform>().anchoredPosition.x, wallSkillBtn.GetComponent<RectTransform>().anchoredPosition.y);

    }
}
