/*
 * Runs the upgrade tree's buy panel. SetBuyPanel records the clicked node and its display and
 * paints the button from the node's state. OnBuyClick then reads the button's color back to tell a
 * purchase from an activation, so the color carries the decision between the two calls. After
 * either action, the node state, every display, the derived lists and the save file are updated in
 * that order.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UTUIManager : MonoBehaviour
{
    [SerializeField] private DataHolder dataHolder;

    //pongs textTMC(working with other canvas)
    [SerializeField] TextMeshProUGUI pongsText;

    //buyPanelis textebi
    [SerializeField] GameObject buyPanel;
    [SerializeField] TextMeshProUGUI buyButtonText;
    [SerializeField] Image buyButtonImage;
    [SerializeField] TextMeshProUGUI buyDescription;

    private Node activeNode;
    private NodeDisplay activeNodeDisplay;
    private GameDataManager gameDataManager;

    NodeDisplay[] nodeDisplays;
    private void Awake()
    {
        gameDataManager = FindObjectOfType<GameDataManager>();
        pongsText.text = dataHolder.GetPongs().ToString();
        // The displays are collected only once here, so ones that are not found at this point are
        // never refreshed.
        nodeDisplays = FindObjectsOfType<NodeDisplay>();
    }

    //method to set buyPanel and etc
    public void SetBuyPanel(Node node, NodeDisplay nodeDisplay)
    {
        activeNodeDisplay = nodeDisplay;
        activeNode = node;
        // Uses the same order as NodeDisplay: being affordable is checked before the state.
        if (node.GetIsUnlockable(dataHolder.GetPongs()))
		{
            buyButtonImage.color = MyColors.Unlockable;
            buyButtonText.text = "Buy";
        }
        else
        {
            switch (node.state)
            {
                case Node.State.LOCKED:

                    buyButtonImage.color = MyColors.Locked;
                    buyButtonText.text = "Can't Buy";
                    break;
                case Node.State.UNLOCKED:

                    buyButtonImage.color = MyColors.Unlocked;
                    buyButtonText.text = "Activate";
                    break;
                case Node.State.ACTIVE:
                    buyButtonText.text = "Active";
                    buyButtonImage.color = MyColors.Active;
                    break;
            }
        }

        buyDescription.text = node.description;
        buyPanel.gameObject.SetActive(true);
    }

    //method bound with button
    public void OnBuyClick()
    {
        // The decision comes from the button color set by SetBuyPanel. The Locked or Active colors
        // match neither check, so clicking then does nothing.
        bool isUnlockable = MyColors.CompareColors(buyButtonImage.color, MyColors.Unlockable);
        bool isUnlocked = MyColors.CompareColors(buyButtonImage.color, MyColors.Unlocked);
        if (isUnlockable | isUnlocked)
        {
            if (isUnlockable)
            { 
                // Subtracts the price, so 300 pongs and a price of 120 leave 180. Affordability
                // was checked when the panel was set, not again here.
                dataHolder.SetPongs(dataHolder.GetPongs() - activeNode.price);
                pongsText.text = dataHolder.GetPongs().ToString();
                buyButtonText.text = "Bought";
            }
            else // Tu unlocked aris mashin
			{
                buyButtonText.text = "Active";

            }
            // New purchases and re-activations of owned nodes both end here, and both demote the
            // node's ancestors and active descendants.
            activeNode.SetStateToActive();
            buyButtonImage.color = MyColors.Active;
            RefreshNodeDisplayes();
            // The lists are rebuilt only after the states change, and the save comes last, so a
            // restart loads the new states.
            dataHolder.SeNodeLists();
            gameDataManager.Save();
        }
    }

    /// <summary>
    /// Repaints every display collected in Awake.
    /// </summary>
    public void RefreshNodeDisplayes()
	{
        foreach (NodeDisplay nd in nodeDisplays)
            nd.UpdateNodeDisplay();
	}
}
