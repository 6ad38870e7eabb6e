/*
 * Implements the wall skill: each use activates matching up and down walls and costs one of a
 * limited number of uses. The button stays locked until every spawned wall has been hit. Start
 * reads the counts from the ActivesGiver on the same object. Each wall reports back through
 * OnWallDisable when it is hit.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WallSkill : MonoBehaviour
{
    [SerializeField] private GameObject[] upWalls = new GameObject[5];
    [SerializeField] private GameObject[] downWalls = new GameObject[5];
    [SerializeField] private GameObject wallSkillBtn;
    [SerializeField] private TextMeshPro wallSkillBtnTxt;
    [SerializeField, Range(0, 1)] private float skillAvailableImageAlpha = 0.7f;
    [SerializeField, Range(0, 1)] private float skillUnvailableImageAlpha = 0.39f;

    private int wallsNumber;

    private int wallsUsagesLeft;

    private int activeWallsNumber;


    private Image wallSkillBtnImg;

    private ActivesGiver activesGiver;

    private void Awake()
    {
        activesGiver = GetComponent<ActivesGiver>();
    }

    private void Start()
    {
        wallSkillBtnImg = wallSkillBtn.GetComponent<Image>();

        wallsNumber = activesGiver.activeWallSkillWallsNumber;

        wallsUsagesLeft = activesGiver.activeWallSkillUsages;
        SetWallSkillUsageBtnTxt();
    }

    public void SpawnWalls()
    {
        SetWallSkillBtnAvailability(false);

        // One wall per side is spawned for each unit of wallsNumber, so the count to clear is
        // double: 2 walls per side gives 4.
        activeWallsNumber = wallsNumber * 2;

        wallsUsagesLeft--;
        SetWallSkillUsageBtnTxt();

        // Walls are taken from the front of each array; a wallsNumber above the array length
        // throws IndexOutOfRangeException.
        for (int i = 0; i < wallsNumber; ++i)
        {
            upWalls[i].gameObject.SetActive(true);
            downWalls[i].gameObject.SetActive(true);
        }
    }

    public void OnWallDisable()
    {
        activeWallsNumber--;

        // The button returns only when the last wall is gone and uses remain; after the final use
        // it stays dimmed and unclickable.
        if (activeWallsNumber == 0 && wallsUsagesLeft > 0)
        {
            SetWallSkillBtnAvailability(true);
        }
    }

    /// <summary>
    /// Turning raycastTarget off stops the image from taking clicks, so the button is both blocked
    /// and dimmed.
    /// </summary>
    private void SetWallSkillBtnAvailability(bool enable)
    {
        if (enable)
        {
            wallSkillBtnImg.raycastTarget = true;
            SetBtnColor(true);
        }
        else
        {
            wallSkillBtnImg.raycastTarget = false;
            SetBtnColor(false);
        }
    }

    private void SetBtnColor(bool availability)
    {
        Color btncolor = wallSkillBtnImg.color;

        if (availability)
        {

            btncolor.a = skillAvailableImageAlpha;
        }
        else
        {
            btncolor.a = skillUnvailableImageAlpha;
        }

        wallSkillBtnImg.color = btncolor;
    }

    private void SetWallSkillUsageBtnTxt()
    {
        // Shows the remaining uses, set in Start and after every use.
        wallSkillBtnTxt.text = wallsUsagesLeft.ToString();
    }
}
