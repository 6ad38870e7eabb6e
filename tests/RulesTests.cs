/*
 * Checks upgrade-tree rules on hand-built nodes and on the loaded tree: when a node can be
 * unlocked, how activating it changes the states of relatives, how the unlocked and active lists
 * are rebuilt, how pongs and states round-trip through the save file, and what values ActivesGiver
 * hands out. Make links each new node into its parent's children, so the nodes form a real tree.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class RulesTests : Game
{
    /// <summary>
    /// Every built node costs 100, so the affordability checks turn on 99 against 100. A null
    /// parent makes a root.
    /// </summary>
    private static Node Make(float id, Node.State state, Node parent, Node.Type type = Node.Type.HP)
    {
        Node node = ScriptableObject.CreateInstance<Node>();
        (node.id, node.state, node.parent, node.type, node.price, node.children) = (id, state, parent, type, 100, new List<Node>());
        parent?.children.Add(node);
        return node;
    }

    [Fact]
    public void A_node_is_unlockable_only_when_locked_its_parent_bought_or_root_and_affordable()
    {
        Node root = Make(0, Node.State.ACTIVE, null), parent = Make(1, Node.State.LOCKED, root), child = Make(2, Node.State.LOCKED, parent);
        // A child under a locked parent is never unlockable, whatever the pongs.
        Assert.False(child.GetIsUnlockable(1000));
        Assert.True(parent.GetIsUnlockable(100));
        Assert.False(parent.GetIsUnlockable(99));
        parent.state = Node.State.UNLOCKED;
        Assert.True(child.GetIsUnlockable(100));
        // A node that is already unlocked is not unlockable again.
        Assert.False(parent.GetIsUnlockable(1000));
        root.state = Node.State.LOCKED;
        // A child of the root can be unlocked even when the root is locked.
        Assert.True(Make(3, Node.State.LOCKED, root).GetIsUnlockable(100));
    }

    [Fact]
    public void Activating_unlocks_ancestors_but_the_root_and_active_descendants_past_a_locked_child()
    {
        Node root = Make(0, Node.State.ACTIVE, null), top = Make(1, Node.State.ACTIVE, root), node = Make(2, Node.State.UNLOCKED, top);
        Node active = Make(3, Node.State.ACTIVE, node), deeper = Make(4, Node.State.ACTIVE, active);
        // Activating node leaves the root ACTIVE, demotes the active ancestor top to UNLOCKED, and
        // demotes active descendants at every depth.
        node.SetStateToActive();
        Assert.Equal((Node.State.ACTIVE, Node.State.UNLOCKED, Node.State.ACTIVE), (root.state, top.state, node.state));
        Assert.Equal((Node.State.UNLOCKED, Node.State.UNLOCKED), (active.state, deeper.state));

        Node locked = Make(5, Node.State.LOCKED, top), after = Make(6, Node.State.ACTIVE, top);
        // With node removed, top's only children are a locked one followed by an active one. The
        // demotion passes over the locked child and still reaches the next sibling.
        top.children.Remove(node);
        top.SetStateToActive();
        Assert.Equal((Node.State.LOCKED, Node.State.UNLOCKED), (locked.state, after.state));
    }

    [Fact]
    public void Node_lists_hold_unlocked_and_active_nodes_and_are_new_lists()
    {
        // The old list reference is kept, so the rebuild must produce new lists and leave this one
        // holding only the root.
        List<Node> before = Host.Data.activeNodes;
        Tree("hp4").state = Node.State.UNLOCKED;
        Tree("size15").state = Node.State.ACTIVE;
        Host.Data.SeNodeLists();
        Assert.Equal(new[] { Tree("hp4") }, Host.Data.unlockedNodes);
        Assert.Equal(new[] { Tree("root"), Tree("size15") }, Host.Data.activeNodes);
        Assert.Equal(new[] { Tree("root") }, before);
    }

    [Fact]
    public void The_save_file_keeps_pongs_and_states()
    {
        GameDataManager manager = Object.FindObjectOfType<GameDataManager>();
        string file = Path.Combine(folder, "SaveFile.AlmeTo");
        // The test starts with no save file, and loading then leaves the pong count as it was.
        Assert.False(File.Exists(file));
        Host.Data.SetPongs(40);
        manager.Load();
        Assert.Equal(40, Host.Data.GetPongs());

        Tree("hp4").state = Node.State.ACTIVE;
        manager.Save();
        Host.Data.SetPongs(5);
        Tree("hp4").state = Node.State.LOCKED;
        manager.Load();
        Assert.Equal((40, Node.State.ACTIVE), (Host.Data.GetPongs(), Tree("hp4").state));

        // A file of eight zero bytes loads 0 pongs and a LOCKED first node, while hp4 keeps its
        // ACTIVE state.
        File.WriteAllBytes(file, new byte[8]);
        manager.Load();
        Assert.Equal((0, Node.State.LOCKED, Node.State.ACTIVE), (Host.Data.GetPongs(), Host.Data.nodes[0].state, Tree("hp4").state));

        Host.Data.nodes[1].state = Node.State.UNLOCKED;
        // Waking a GameDataManager with save set writes the current states, so the later load
        // restores UNLOCKED.
        Wake<GameDataManager>(saver => saver.save = true);
        Host.Data.nodes[1].state = Node.State.LOCKED;
        manager.Load();
        Assert.Equal(Node.State.UNLOCKED, Host.Data.nodes[1].state);
    }

    /// <summary>
    /// The node lists are rebuilt first, because the waked ActivesGiver reads its values from them.
    /// </summary>
    private static ActivesGiver Actives()
    {
        Host.Data.SeNodeLists();
        return Wake<ActivesGiver>();
    }

    [Fact]
    public void Actives_are_the_defaults_or_the_active_nodes_values()
    {
        ActivesGiver defaults = Actives();
        Assert.Equal((3, 0.1f, 1, 1), (defaults.activeHP, defaults.activeSize, defaults.activeMultiplier, defaults.activeDirection));
        Assert.Equal((2.0f, 19, 1, 1), (defaults.activeSlowDuration, defaults.activeSlowCoolDown, defaults.activeWallSkillWallsNumber, defaults.activeWallSkillUsages));

        Host.Data.nodes.ForEach(n => n.state = Node.State.ACTIVE);
        // With every other node active, hp4 being only unlocked still leaves HP at 5.
        Tree("hp4").state = Node.State.UNLOCKED;
        ActivesGiver bought = Actives();
        Assert.Equal((5, 0.15f, 2, 2), (bought.activeHP, bought.activeSize, bought.activeMultiplier, bought.activeDirection));
        Assert.Equal((3f, 12, 2, 2), (bought.activeSlowDuration, bought.activeSlowCoolDown, bought.activeWallSkillWallsNumber, bought.activeWallSkillUsages));
    }
}
