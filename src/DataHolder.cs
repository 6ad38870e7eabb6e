/*
 * A ScriptableObject asset that holds the pong balance and the full node list, plus unlockedNodes
 * and activeNodes, which are derived from node states. The derived lists go stale whenever a state
 * changes, and only SeNodeLists rebuilds them.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "DataHolder", menuName = "DataHolder")]
public class DataHolder : ScriptableObject
{
    [SerializeField] private int pongs;
    public List<Node> nodes;
    public List<Node> unlockedNodes;
    public List<Node> activeNodes;
    public void SetPongs(int pongs)
	{
        this.pongs = pongs;
	}
    public int GetPongs()
	{
        return pongs;
	}
    public void AddPongs(int pongs)
	{
        this.pongs += pongs;
	}
    /// <summary>
    /// Sorts the nodes into fresh lists in one pass, and LOCKED nodes go into neither. The fields
    /// are replaced rather than cleared, so a reference to an earlier list keeps its old contents.
    /// </summary>
    public void SeNodeLists()
	{
        List <Node> unlockedNodes = new List<Node>();
        List<Node> activeNodes = new List<Node>();

        for (int i = 0; i < nodes.Count; i++)
        {
            if(nodes[i].state == Node.State.UNLOCKED)
            {
                unlockedNodes.Add(nodes[i]);
            }
            else if(nodes[i].state == Node.State.ACTIVE)
            {
                activeNodes.Add(nodes[i]);
            }
        }
        this.unlockedNodes = unlockedNodes;
        this.activeNodes = activeNodes;
    }
}
