/*
 * On click, adds 250 pongs, shows the new total and repaints every node display, so nodes that are
 * now affordable switch to the unlockable color; nothing is saved here.
 */
using UnityEngine;
using TMPro;

public class TesterCheat : MonoBehaviour
{
    [SerializeField] private DataHolder dataHolder;
    [SerializeField] private UTUIManager uiman;
    [SerializeField] private TextMeshProUGUI pongsText;

    public void OnClick()
	{
        dataHolder.AddPongs(250);
        pongsText.text = dataHolder.GetPongs().ToString();
        uiman.RefreshNodeDisplayes();
    }
}
