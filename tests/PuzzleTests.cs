/*
 * Buttons built in a loop stand at x 10, 12 and 14, each with a child surface whose material the
 * FloorButton swaps. FloorButtonPuzzle checks the order of presses against solution before it lets
 * the MoveBehavior platform go. Platform builds a MoveBehavior on its own object that moves target
 * between x 0 and x 2, waiting 1 s at each waypoint, with extra fields set by name through
 * Host.Set. At moveSpeed 2, each 0.25 s frame covers half a unit, so a 2-unit leg takes four
 * frames.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Floor buttons and the moving platforms they release. Frames are 0.25 s long.
/// </summary>
public class PuzzleTests : SceneTest
{
    private static MoveBehavior Platform(GameObject target, params object[] fields)
    {
        MoveBehavior move = Add<MoveBehavior>(Make("Path", 0), fields);
        Host.Set(move, "target", target);
        Host.Set(move, "waypoints", new[] { Vector3.zero, new Vector3(2, 0, 0) });
        Host.Set(move, "waypointWaitTime", 1f);
        return move;
    }

    [Fact]
    public void ButtonsInOrderLightUpThenBlinkAndReleaseThePlatform()
    {
        GameObject platform = Make("Platform", 0);
        MoveBehavior move = Platform(platform);
        // canMove starts false, so only the solved puzzle can set the platform moving.
        move.canMove = false;
        Material unlit = new Material(), lit = new Material();
        GameObject puzzle = Make("Puzzle", 0);
        AudioSource sound = puzzle.AddComponent<AudioSource>();
        GameObject[] buttons = new GameObject[3];
        MeshRenderer[] surfaces = new MeshRenderer[3];
        for (int i = 0; i < 3; i++)
        {
            buttons[i] = Make("Button" + i, 10 + 2 * i, "Untagged", puzzle);
            Trigger(buttons[i]);
            surfaces[i] = Make("Surface", 10 + 2 * i, "Untagged", buttons[i]).AddComponent<MeshRenderer>();
            surfaces[i].material = unlit;
            Add<FloorButton>(buttons[i], "floorButtonFurface", surfaces[i].gameObject, "pressedSurfaceMat", lit);
        }
        // The solution {2, 0, 1} asks for x 14, then x 10, then x 12.
        Add<FloorButtonPuzzle>(puzzle, "movingObject", move.gameObject, "floorButtons", buttons, "solution", new[] { 2, 0, 1 });
        GameObject player = Player(0);

        MoveTo(player, 14);
        Assert.True(buttons[2].GetComponent<FloorButton>().isPressed);
        Assert.Equal(lit, surfaces[2].material);
        Assert.True(sound.isPlaying);
        // x 12 is button 1 while button 0 is due, so this wrong step resets button 2 and unlights
        // it.
        MoveTo(player, 12);
        Assert.False(buttons[2].GetComponent<FloorButton>().isPressed);
        Assert.Equal(unlit, surfaces[2].material);

        // The right order lights all three buttons, but the platform waits until the blinking
        // ends.
        MoveTo(player, 14);
        MoveTo(player, 10);
        MoveTo(player, 12);
        Assert.All(buttons, b => Assert.True(b.GetComponent<FloorButton>().isPressed));
        Assert.False(move.canMove);
        // After the solve the surfaces are unlit at 0.5 s and lit again at 0.75 s; by 1.5 s they
        // are unlit and canMove is set.
        Step(2);
        Assert.All(surfaces, s => Assert.Equal(unlit, s.material));
        Step();
        Assert.All(surfaces, s => Assert.Equal(lit, s.material));
        Step(3);
        Assert.True(move.canMove);
        Assert.All(surfaces, s => Assert.Equal(unlit, s.material));
        Step();
        Assert.True(platform.transform.position.x > 0);
        // Once solved, a step on a button is ignored.
        MoveTo(player, 14);
        Assert.False(buttons[2].GetComponent<FloorButton>().isPressed);
    }

    [Fact]
    public void PlatformGoesThroughWaypointsWaitsAndWraps()
    {
        GameObject target = Make("Platform", 0);
        Platform(target, "moveSpeed", 2f);

        // The platform arrives after four frames, then takes nine frames to each next arrival:
        // four of travel and the rest covering the 1 s wait. After x 2 it wraps back to the first
        // waypoint.
        Step(4);
        Assert.Equal(new Vector3(2, 0, 0), target.transform.position);
        Step(4);
        Assert.Equal(new Vector3(2, 0, 0), target.transform.position);
        Step(5);
        Assert.Equal(Vector3.zero, target.transform.position);
        Step(9);
        Assert.Equal(new Vector3(2, 0, 0), target.transform.position);
    }

    [Fact]
    public void StartDelayStopAfterFirstMoveAndDisableCanMoveHoldThePlatform()
    {
        GameObject delayed = Make("Delayed", 0), stopping = Make("Stopping", 0), disabled = Make("Disabled", 0);
        // startDelay 1 s holds this platform at 0 for the first four frames; it still reaches x 2
        // by frame nine.
        Platform(delayed, "moveSpeed", 2f, "startDelay", 1f);
        MoveBehavior stop = Platform(stopping, "moveSpeed", 2f, "stopAfterFirstMove", true);
        MoveBehavior disable = Platform(disabled, "moveSpeed", 2f);

        Step(4);
        Assert.Equal(Vector3.zero, delayed.transform.position);
        Step();
        // By frame five the disabled platform already stands at x 2, its target reached, and it
        // stays there from then on.
        disable.DisableCanMove();
        Step(4);
        Assert.Equal(new Vector3(2, 0, 0), delayed.transform.position);
        Step(8);
        // stopAfterFirstMove keeps the platform at x 2 after the first leg and clears canMove.
        Assert.Equal(new Vector3(2, 0, 0), stopping.transform.position);
        Assert.False(stop.canMove);
        Assert.Equal(new Vector3(2, 0, 0), disabled.transform.position);
    }
}
