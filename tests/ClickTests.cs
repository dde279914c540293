/*
 * Each test builds a camera tagged MainCamera and one ClickControl, puts every target on layer 8
 * with a trigger collider, and clicks by sliding the camera to the target's x and pressing the
 * left button at (400, 300), the screen's centre. The asserts then read what the click left
 * behind: on the clicked component, on the clicked object, or, for zones and the interact button,
 * on where the player stands.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Left clicks through ClickControl, the frame hint, the click zones and the interact button.
/// The camera looks along +z from x, so a click at the screen's centre hits what stands at x.
/// </summary>
public class ClickTests : SceneTest
{
    private readonly GameObject camera;

    public ClickTests()
    {
        camera = Make("Camera", 0, "MainCamera");
        camera.AddComponent<Camera>();
        // ClickControl's own layer field gets the mask 1 << 8, which is 256 and selects only layer
        // 8, the layer Clickable gives each target; the wall in ClickedItemGoesIntoTheInventory is
        // left off that layer.
        Add<ClickControl>(Make("Clicks", 0)).layer = 1 << 8;
    }

    private GameObject Clickable(string tag, float x)
    {
        GameObject target = Make(tag, x, tag);
        target.layer = 8;
        Trigger(target);
        return target;
    }

    private void Click(float x)
    {
        // z -10 puts the camera in front of every target at z 0 or beyond, so only x decides which
        // target sits under the screen centre.
        camera.transform.position = new Vector3(x, 0, -10);
        Host.MoveMouse(400, 300);
        Host.Press(KeyCode.Mouse0);
        // The press gets one frame with the button down and the release one frame with it up, so
        // each lands in its own frame.
        Step();
        Host.Release(KeyCode.Mouse0);
        Step();
    }

    [Fact]
    public void ClickedCaseOpensOnceThePlayerStandsInIt()
    {
        // The drawer at x -4 is a second CaseControl that takes only the first click, which shows
        // that a click marks just the case under the centre.
        CaseControl drawer = Clickable("drawerUp", -4).AddComponent<CaseControl>();
        GameObject box = Make("Case", 0);
        Trigger(box);
        Animator animator = box.AddComponent<Animator>();
        CaseControl caseControl = box.AddComponent<CaseControl>();
        // The lid in front of the case takes the click; the case's own trigger is not on layer 8.
        Clickable("case", 0).GetComponent<BoxCollider>().center = new Vector3(0, 0, -1);
        // The player starts at x 0, inside the case's trigger, yet two frames later nothing has
        // played because nothing has been clicked.
        GameObject player = Player(0);

        Step(2);
        Assert.False(animator.GetBool("play"));
        MoveTo(player, 5);
        Click(-4);
        Assert.True(drawer.IsClicked);
        Assert.False(caseControl.IsClicked);
        Click(0);
        Assert.True(caseControl.IsClicked);
        Assert.False(animator.GetBool("play"));

        // Entering after the click, not the click alone, starts the animation; standing in the
        // trigger before the click did not.
        MoveTo(player, 0);
        Step();
        Assert.True(animator.GetBool("play"));
        Assert.False(box.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void ClickedItemGoesIntoTheInventory()
    {
        // A wall off the layer stands in front, and a second item behind.
        Trigger(Make("Wall", 2)).transform.position = new Vector3(2, 0, -2);
        InventoryItem item = Clickable("item", 2).AddComponent<InventoryItem>();
        InventoryItem behind = Clickable("item", 2).AddComponent<InventoryItem>();
        // z 3 puts the second item behind the first along the camera's view, so the ray meets the
        // first item before it.
        behind.transform.position = new Vector3(2, 0, 3);

        Click(2);

        // One click takes one item: the first joins the static PickedItems list, while the one
        // behind stays active.
        Assert.False(item.gameObject.activeSelf);
        Assert.Contains(item, InventoryItem.PickedItems);
        Assert.True(behind.gameObject.activeSelf);
    }

    [Fact]
    public void ClickedNumpadOpensAndOneWithoutInteractorIsIgnored()
    {
        FPH_NumPad_Interactor numpad = Clickable("InteractObject", 2).AddComponent<FPH_NumPad_Interactor>();
        // This target has the same tag at x 6 but no FPH_NumPad_Interactor, so clicking it must
        // neither throw nor open the numpad at x 2.
        Clickable("InteractObject", 6);

        Click(6);
        Assert.False(numpad.IsOpen);
        Click(2);
        Assert.True(numpad.IsOpen);
    }

    [Fact]
    public void ClickZoneSetsClicksActiveWhileThePlayerIsInside()
    {
        InventoryItem item = Clickable("item", 2).AddComponent<InventoryItem>();
        // Clicks are active only while the player stands in this zone; after the player leaves,
        // the click on the item at x 2 takes nothing.
        Trigger(Make("Zone", 0)).gameObject.AddComponent<ClickStateController>();
        GameObject player = Player(5);

        MoveTo(player, 0);
        Assert.True(ClickControl.Instance.IsClickActive);
        MoveTo(player, 5);
        Assert.False(ClickControl.Instance.IsClickActive);
        Click(2);
        Assert.True(item.gameObject.activeSelf);
    }

    [Fact]
    public void FrameHintShowsOnlyWhileTheMouseIsHeld()
    {
        GameObject hint = Make("FramePass", 0);
        hint.SetActive(false);
        GameObject frame = Clickable("Untagged", 3);
        Add<ChangeImageFramePass>(frame).framePass = hint;
        camera.transform.position = new Vector3(3, 0, -10);
        Host.MoveMouse(400, 300);

        // The checks sit between the press and the release, so this test steps by hand instead of
        // using Click.
        Host.Press(KeyCode.Mouse0);
        Step();
        Assert.True(hint.activeSelf);
        Host.Release(KeyCode.Mouse0);
        Step();
        Assert.False(hint.activeSelf);
    }

    [Fact]
    public void InteractButtonShowsInsideAndOpensTheNumpad()
    {
        GameObject touchControls = Make("TouchControls", 0);
        // Mobile leaves touchControls active, so when they turn off later, it comes from the
        // interact press.
        Add<GeneralInputController>(Make("Input", 0), "mobileControlCanvas", touchControls, "controlType", GeneralInputController.ControlType.Mobile);
        GameObject numpad = Make("Numpad", 0, "InteractObject");
        numpad.AddComponent<InteractObject>();
        FPH_NumPad_Interactor interactor = numpad.AddComponent<FPH_NumPad_Interactor>();
        GameObject button = Make("InteractButton", 0);
        // The canvas is a child of the numpad and carries the trigger the player enters.
        GameObject canvas = Make("InteractionCanvas", 0, "Untagged", numpad);
        Trigger(canvas);
        InteractionCanvas interaction = Add<InteractionCanvas>(canvas, "interactionButton", button);
        GameObject player = Player(5);

        // The first frame hides the button while the player is at x 5, outside the trigger.
        Step();
        Assert.False(button.activeSelf);
        MoveTo(player, 0);
        Assert.True(button.activeSelf);

        // The handler is called directly, as a UI button would call it, while the player is still
        // inside.
        interaction.OnInteractPressed();
        Assert.False(touchControls.activeSelf);
        Assert.True(interactor.IsOpen);

        MoveTo(player, 5);
        Assert.False(button.activeSelf);
    }
}
