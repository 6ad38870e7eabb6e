/*
 * Shows one Node as a coloured UI image with a price or status label, and passes clicks to
 * UTUIManager's buy panel. Awake finds the shared managers, and Start paints the first state for
 * every node except the one named "root". UTUIManager calls UpdateNodeDisplay again whenever pongs
 * or states change.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class NodeDisplay : MonoBehaviour
{
    private DataHolderGiver dataHolderGiver;
    private UTUIManager utuiManager;
    [SerializeField] private Node node;
    [SerializeField] private TextMeshProUGUI priceText;
    [HideInInspector] public Image image;

    private void Awake()
    {
        utuiManager = FindObjectOfType<UTUIManager>();
        dataHolderGiver = FindObjectOfType<DataHolderGiver>();
        image = GetComponent<Image>();
    }
    private void Start()
    {
        if(node.name != "root")
            UpdateNodeDisplay();
    }

    public void UpdateNodeDisplay()
	{
        // Being affordable wins over LOCKED: a locked node the player can buy shows the unlockable
        // color and its price instead of the locked look.
        if(node.GetIsUnlockable(dataHolderGiver.GetDataHolder().GetPongs()))
        {
            image.color = MyColors.Unlockable;
            priceText.text = node.price.ToString();
            return;
        }

        switch(node.state)
        {
            case Node.State.LOCKED:
                image.color = MyColors.Locked;
                priceText.text = node.price.ToString();
                break;
            case Node.State.UNLOCKED:
                image.color = MyColors.Unlocked;
                priceText.text = "Bought";
                break;
            case Node.State.ACTIVE:
                image.color = MyColors.Active;
                priceText.text = "Active";
                break;
        }
    }

    /// <summary>
    /// Passes this display along with the node, so the manager can repaint it after a purchase.
    /// </summary>
    public void OnNodeClick()
	{
        utuiManager.SetBuyPanel(node, this);
	}
}
