/*
 * A ScriptableObject for one upgrade in a tree, holding its parent and child links, its price and
 * its purchase state. A node can be bought when it is LOCKED and affordable and its parent is not
 * LOCKED or has id 0. Activating a node sets each ancestor below the id-0 node to UNLOCKED and
 * turns ACTIVE descendants into UNLOCKED, so no node above or below it on its path stays ACTIVE.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New Node", menuName = "Node")]
[System.Serializable]
public class Node : ScriptableObject
{
    public enum State
    {
        /// <summary>
        /// These numbers are written to the save file, so changing them would change how saved
        /// states load.
        /// </summary>
        LOCKED = 0,
        UNLOCKED = 1,
        ACTIVE = 2
    }

    public enum Type
	{
        ROOT,
        HP,
        SIZE,
        MULTIPLIER,
        DIRECTION,
        SLOWDURATION,
        SLOWCOOLDOWN,
        WALLSKILLWALLSNUMBER,
        WALLSKILLUSAGES
	}

    public float id;
    public Type type;
    public int price;
    public string description;
    public Node parent;
    public List<Node> children;
    public State state;

    
    /// <summary>
    /// Expects parent to be set. For example, a LOCKED node priced 50 under an UNLOCKED parent
    /// returns true with 60 pongs and false with 40.
    /// </summary>
    public bool GetIsUnlockable(int pongs)
	{        
        if (this.state == State.LOCKED)   //tu mimdinare node LOCKEDia
        {
            if ((parent.state != State.LOCKED || parent.id == 0) )
			{
                if (price <= pongs) //tu sakmaris pongebi aq gamovudzaxebt 
				{
                    return true;
                }
            }
        }
        return false;
	}

    public void SetStateToActive()
	{
        this.state = State.ACTIVE;
        // Ancestors are demoted first, then descendants; the node itself keeps ACTIVE because
        // neither walk includes it.
        DeactiveParents(parent);
        DeactiveChildren(children);
    }
    
    //deactive childs recoursivly
    private void DeactiveChildren(List<Node> children)
	{
        // Returns early for an empty list that has no capacity; any other empty list loops zero
        // times.
        if (children.Capacity == 0)
            return;

        foreach (Node child in children)
        {
            // A LOCKED child has no bought descendants, so it is skipped and its siblings are still visited.
            if (child.state == State.LOCKED)
                continue;

            if (child.state == State.ACTIVE)
                child.state = State.UNLOCKED;
            DeactiveChildren(child.children);
        }
     }

    /// <summary>
    /// Walks up the parent links, making every node UNLOCKED until it reaches a node with id 0,
    /// which is left unchanged.
    /// </summary>
    private void DeactiveParents(Node node)
    {

        if (node.id == 0)
            return;

        node.state = State.UNLOCKED;
        DeactiveParents(node.parent);

    }


}
