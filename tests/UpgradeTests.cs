/*
 * Drives the upgrades screen: node price labels and colours for each state, buying nodes with
 * pongs handed out by Tester clicks, activating bought nodes, and keeping all of it across a host
 * restart. A second test checks camera panning and zooming, with their limits.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UpgradeTests : Game
{
    private static string Label(string node) => Get<TMP_Text>(node + " price").text;
    /// <summary>
    /// Positions are rounded to two decimals so that they can be compared exactly.
    /// </summary>
    private static (double, double) At(Transform t) => (System.Math.Round(t.position.x, 2), System.Math.Round(t.position.y, 2));
    private static Color32 Colour(string node) => Get<Image>(node).color;

    [Fact]
    public void Buying_and_activating_nodes_updates_the_tree_and_the_save_file()
    {
        Open("UpgradesButton");
        Assert.Equal(("100", MyColors.Locked), (Label("hp4"), Colour("hp4")));
        Run("click Tester OnClick");
        // One Tester click gives 250 pongs and makes hp4 unlockable, while its price stays at 100.
        Assert.Equal(("250", "100", MyColors.Unlockable), (Get<TMP_Text>("Pongs").text, Label("hp4"), Colour("hp4")));

        // hp5 can't be bought while hp4 isn't, and pressing Buy leaves the pongs untouched.
        Run("click hp5 OnNodeClick");
        Assert.Equal(("Can't Buy", "Five lives a game."), (Get<TMP_Text>("BuyText").text, Get<TMP_Text>("Description").text));
        Run("click BuyButton OnBuyClick");
        Assert.Equal(250, Host.Data.GetPongs());

        Run("click hp4 OnNodeClick", "click BuyButton OnBuyClick");
        // Buying hp4 takes its 100 price from 250, leaving 150, and makes it active.
        Assert.Equal(("150", "Active", MyColors.Active), (Get<TMP_Text>("Pongs").text, Label("hp4"), Colour("hp4")));
        Run("click Tester OnClick", "click Tester OnClick", "click hp5 OnNodeClick");
        Assert.Equal("Buy", Get<TMP_Text>("BuyText").text);
        Run("click BuyButton OnBuyClick");
        // Buying hp5 makes it active and demotes hp4 to Bought.
        Assert.Equal(("Bought", "Active", 350), (Label("hp4"), Label("hp5"), Host.Data.GetPongs()));

        Run("click hp4 OnNodeClick");
        Assert.Equal("Activate", Get<TMP_Text>("BuyText").text);
        // Activating a bought node is free and swaps the two back.
        Run("click BuyButton OnBuyClick");
        Assert.Equal(("Active", "Bought", 350), (Label("hp4"), Label("hp5"), Host.Data.GetPongs()));
        // Pressing the button on the active node changes nothing.
        Run("click BuyButton OnBuyClick");
        Assert.Equal(("Active", 350), (Get<TMP_Text>("BuyText").text, Host.Data.GetPongs()));

        Host.Start();
        Open("UpgradesButton");
        Assert.Equal(("350", "Active", "Bought"), (Get<TMP_Text>("Pongs").text, Label("hp4"), Label("hp5")));
    }

    [Fact]
    public void The_camera_pans_with_a_drag_and_zooms_with_a_pinch_or_the_wheel_within_its_bounds()
    {
        Open("UpgradesButton");
        Camera camera = Get<Camera>("Main Camera");
        // Dragging from (540, 1110) to (318, 888) pans the camera to (2, 2).
        Run("press 540 1110", "wait 0.1", "press 318 888", "wait 0.1", "release");
        Assert.Equal((2.0, 2.0), At(camera.transform));
        // Two touches spreading from 200 to 400 pixels apart zoom the camera out to size 8.
        Run("touch 440 1110 640 1110", "wait 0.05", "touch 340 1110 740 1110", "wait 0.1", "untouch");
        Assert.Equal(8, camera.orthographicSize, 3);
        Run("scroll 3", "wait 0.05");
        Assert.Equal(5, camera.orthographicSize, 3);
        // A large scroll is clamped at size 25.1, and a huge drag is clamped at (-11, 17).
        Run("scroll -30", "wait 0.05");
        Assert.Equal(25.1f, camera.orthographicSize, 3);
        Run("press 540 1110", "wait 0.05", "press 9000 -9000", "wait 0.05", "release");
        Assert.Equal((-11.0, 17.0), At(camera.transform));
    }
}
