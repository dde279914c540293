/*
 * Checks helpers that need no frame: ColorWrapper's mapping of SwitchColor values, the tag and
 * children lookups on Transform, and GetTouchWithID on a touch array. The last test runs
 * FPSDisplay and reads what it draws to Host.Screen.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Switch colours, the hierarchy and touch lookups, and the FPS readout.
/// </summary>
public class HelperTests : SceneTest
{
    [Fact]
    public void EachSwitchColorMapsToItsColorAndOthersToWhite()
    {
        Color[] colors = { Color.white, Color.red, Color.blue, Color.green, Color.yellow, Color.cyan, Color.magenta };
        // Values 0 to 6 follow the array's order; 99 lies outside the enum and falls back to
        // white.
        for (int i = 0; i < colors.Length; i++)
        {
            Assert.Equal(colors[i], ColorWrapper.EnumToColor((SwitchColor)i));
        }
        Assert.Equal(Color.white, ColorWrapper.EnumToColor((SwitchColor)99));
    }

    [Fact]
    public void LookupsFindTaggedChildrenAndLeaveTheTransformItselfOut()
    {
        GameObject root = Make("Root", 0, "key");
        Rigidbody own = root.AddComponent<Rigidbody>();
        // Root is tagged key, its child plain is not, and the grandchild is, so the lookups must
        // search past an untagged level.
        GameObject plain = Make("Plain", 0, "Untagged", root);
        GameObject tagged = Make("Tagged", 0, "key", plain);
        Rigidbody child = tagged.AddComponent<Rigidbody>();

        // The tag lookups include the root itself: it is tagged key, so its own Rigidbody comes
        // back first.
        Assert.Equal(own, root.transform.GetComponentInChildWihtTag<Rigidbody>("key"));
        Assert.Equal(new[] { root.transform, tagged.transform }, root.transform.GetComponentsInChildWihtTag<Transform>("key"));
        Assert.Null(root.transform.GetComponentInChildWihtTag<Rigidbody>("none"));
        Assert.Empty(root.transform.GetComponentsInChildWihtTag<Rigidbody>("none"));
        // The single JustChildren lookup looks one level down: from root it finds nothing, since
        // plain has no Rigidbody, while from plain it finds the grandchild's. The plural lookup
        // reaches the grandchild and leaves root's own Rigidbody out.
        Assert.Null(root.transform.GetComponentInJustChildren<Rigidbody>());
        Assert.Equal(child, plain.transform.GetComponentInJustChildren<Rigidbody>());
        Assert.Equal(new[] { child }, root.transform.GetComponentsInJustChildren<Rigidbody>());

        Touch[] touches = { new Touch { fingerId = 3 }, new Touch { fingerId = 5 } };
        Assert.Equal(5, touches.GetTouchWithID(5).fingerId);
        // A missing id gives a default Touch, whose fingerId is 0.
        Assert.Equal(0, touches.GetTouchWithID(7).fingerId);
    }

    [Fact]
    public void FpsReadoutShowsTheSmoothedFrameRate()
    {
        Make("FPS", 0).AddComponent<FPSDisplay>();

        // A 0.02 s frame is 50 fps, yet the first readout shows 500; after 100 more such frames
        // the smoothed value settles at 50.
        Host.Frame(0.02f);
        Assert.Contains("500 fps", Host.Screen);
        Host.Frames(100, 0.02f);
        Assert.Contains("50 fps", Host.Screen);
    }
}
