/*
 * Keyboard and on-screen input are fed in through Host key presses and CnInputManager axes, then
 * read back after a frame. Controller turns them into movement of its object, and
 * GeneralInputController exposes them as properties. Controls builds one GeneralInputController
 * with a touch-control canvas and the given control type.
 */
using CnControls;
using UnityEngine;
using Xunit;

/// <summary>
/// Walking with the arrows, and GeneralInputController's axes and buttons.
/// </summary>
public class InputTests : SceneTest
{
    [Fact]
    public void ArrowKeysMoveBySpeedTimesDeltaTimeAndAddUp()
    {
        GameObject crow = Make("Crow", 0);
        // Speed 2 with 0.5 s frames moves one unit a frame; Right adds to x and Up adds to z.
        crow.AddComponent<Controller>().speed = 2;

        Host.Press(KeyCode.RightArrow);
        Host.Frame(0.5f);
        Assert.Equal(new Vector3(1, 0, 0), crow.transform.position);
        // Right is still held, so the second frame moves (1, 0, 1) and the position adds up to (2,
        // 0, 1).
        Host.Press(KeyCode.UpArrow);
        Host.Frame(0.5f);
        Assert.Equal(new Vector3(2, 0, 1), crow.transform.position);
    }

    private static (GeneralInputController, GameObject) Controls(GeneralInputController.ControlType controlType)
    {
        GameObject canvas = Make("TouchControls", 0);
        return (Add<GeneralInputController>(Make("Input", 0), "mobileControlCanvas", canvas, "controlType", controlType), canvas);
    }

    [Fact]
    public void PcReadsTheKeysAndHidesTheTouchControls()
    {
        (GeneralInputController input, GameObject canvas) = Controls(GeneralInputController.ControlType.PC);
        // A second controller built the same way is destroyed, and Instance stays the first one.
        GeneralInputController second = Controls(GeneralInputController.ControlType.PC).Item1;

        Host.Press(KeyCode.LeftArrow);
        Host.Press(KeyCode.Space);
        Host.Press(KeyCode.R);
        Step();
        Assert.False(canvas.activeSelf);
        Assert.False(second);
        Assert.Same(input, GeneralInputController.Instance);
        Assert.Equal(-1, input.HorizontalInput);
        // IsJump is true once and false on the next read, so reading it uses up the press.
        Assert.True(input.IsJump);
        Assert.False(input.IsJump);
        Assert.True(input.IsUp);
        Assert.False(input.IsDown);

        // R drives IsUp and F drives IsDown, and each reads false once its key is up.
        Host.Release(KeyCode.R);
        Host.Press(KeyCode.F);
        Step();
        Assert.False(input.IsUp);
        Assert.True(input.IsDown);
    }

    [Fact]
    public void MobileTakesTheStickAndTheOnScreenButtons()
    {
        (GeneralInputController input, GameObject canvas) = Controls(GeneralInputController.ControlType.Mobile);
        CnInputManager.SetAxis("Horizontal", -0.5f);
        CnInputManager.SetAxis("Vertical", 0.5f);
        // The right arrow is held too, but on Mobile the stick's -0.5 is what HorizontalInput
        // returns.
        Host.Press(KeyCode.RightArrow);

        Step();
        Assert.True(canvas.activeSelf);
        Assert.Equal(-0.5f, input.HorizontalInput);
        Assert.Equal(0.5f, input.VerticalInput);

        input.OnJumpClickDown();
        // Up and Down stay true until their ClickUp handlers run, unlike jump, which the first
        // read clears.
        input.OnUpClickDown();
        input.OnDownClickDown();
        Assert.True(input.IsJump);
        Assert.False(input.IsJump);
        Assert.True(input.IsUp);
        Assert.True(input.IsDown);
        input.OnUpClickUp();
        input.OnDownClickUp();
        Assert.False(input.IsUp);
        Assert.False(input.IsDown);
    }
}
