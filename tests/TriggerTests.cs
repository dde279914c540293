/*
 * Most tests put the player from Player at x 5, away from a trigger at x 0, and set things off by
 * moving it onto x 0 for a frame. The asserts then read animations, the camera, the scene name,
 * rigidbody constraints, a fade text or PlayerPrefs. Finish builds a finish point in the House
 * scene with a clear fade image and a text child, runs 101 frames, about 25 s, until the game is
 * at MainMenu, and returns the text shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// What the player's body sets off: doors, camera zones, killer objects, pushable furniture and
/// the finish point.
/// </summary>
public class TriggerTests : SceneTest
{
    [Fact]
    public void DoorClosesAtStartThenAlternatesOnEachEntryWhileItCanBeOpen()
    {
        GameObject player = Player(5);
        GameObject door = Make("Door", 0);
        Trigger(door);
        Animation animation = door.AddComponent<Animation>();
        AnimationClip open = new AnimationClip { name = "door_open" };
        AnimationClip close = new AnimationClip { name = "door_close" };
        animation.AddClip(open, "door_open");
        animation.AddClip(close, "door_close");
        CrowOpenDoor crowDoor = Add<CrowOpenDoor>(door, "animationOpenClip", open, "animationCloseClip", close);

        // The first frame plays door_close with no one inside.
        Step();
        Assert.True(animation.IsPlaying("door_close"));
        MoveTo(player, 0);
        Assert.True(animation.IsPlaying("door_open"));
        // Leaving and entering again plays the other clip, so entries alternate between open and
        // close.
        MoveTo(player, 5);
        MoveTo(player, 0);
        Assert.True(animation.IsPlaying("door_close"));

        // With CanBeOpen off, a new entry does not open the door, and door_close stays.
        crowDoor.CanBeOpen = false;
        MoveTo(player, 5);
        MoveTo(player, 0);
        Assert.True(animation.IsPlaying("door_close"));
    }

    [Fact]
    public void CameraZonePutsTheMainCameraOnItsAnchor()
    {
        GameObject camera = Make("Camera", 3, "MainCamera");
        camera.AddComponent<Camera>();
        GameObject anchor = Make("CamPosition", 7);
        Trigger(Make("CameraZone", 0)).gameObject.AddComponent<ChangeCamera>().CamPosition = anchor.transform;
        GameObject player = Player(5);

        // The first frame already moves the camera from x 3 to the origin, before anyone enters
        // the zone.
        Step();
        Assert.Equal(Vector3.zero, camera.transform.position);
        // Entering parents the main camera to the anchor and places it at the anchor's position, x
        // 7.
        MoveTo(player, 0);
        Assert.Equal(anchor.transform, Camera.main.transform.parent);
        Assert.Equal(anchor.transform.position, Camera.main.transform.position);
    }

    [Fact]
    public void KillerObjectRestartsTheHouse()
    {
        SceneManager.LoadScene("House");
        // The spikes have a solid BoxCollider, not a trigger; moving the player to x 0.5 puts its
        // collider into them.
        Make("Spikes", 0).AddComponent<BoxCollider>().gameObject.AddComponent<KillerObject>();
        GameObject player = Player(5);

        MoveTo(player, 0.5f);

        // The destroyed player reads false, and House is loaded again.
        Assert.False(player);
        Assert.Equal("House", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FurnitureFreesItsChildrenForGoodOnlyForABiggerPlayer()
    {
        GameObject hint = Make("Hint", 0);
        GameObject furniture = Make("Furniture", 0);
        // The 3-unit trigger covers the player at x 0.
        Trigger(furniture).size = new Vector3(3, 3, 3);
        Add<MovableObject>(furniture, "hintImage", hint);
        Rigidbody child = Make("Chair", 0, "Untagged", furniture).AddComponent<Rigidbody>();
        GameObject player = Player(5);

        Step();
        Assert.False(hint.activeSelf);
        // The hint shows after the player has been inside for two frames, and the chair stays
        // frozen while the player is at scale one.
        MoveTo(player, 0);
        Step();
        Assert.True(hint.activeSelf);
        Assert.Equal(RigidbodyConstraints.FreezeAll, child.constraints);

        // At scale 2 the hint hides and the chair is freed; going back to scale one neither
        // freezes it again nor brings the hint back.
        player.transform.localScale = new Vector3(2, 2, 2);
        Step();
        Assert.False(hint.activeSelf);
        Assert.Equal(RigidbodyConstraints.None, child.constraints);

        player.transform.localScale = Vector3.one;
        Step(2);
        Assert.False(hint.activeSelf);
        Assert.Equal(RigidbodyConstraints.None, child.constraints);
    }

    private static string Finish(int currentLevelIndex)
    {
        SceneManager.LoadScene("House");
        GameObject fade = Make("FadeImage", 0, "FadeImage");
        // Alpha 0 makes the fade image start out clear.
        fade.AddComponent<Image>().color = new Color(1, 1, 1, 0);
        Text text = Make("Text", 0, "Untagged", fade).AddComponent<Text>();
        Add<LeveFinishPoint>(Trigger(Make("Finish", 0)).gameObject, "currentLevelIndex", currentLevelIndex);
        Player(0);

        Step();
        Assert.Equal("House", SceneManager.GetActiveScene().name);
        // One frame in, the scene is still House; 100 more frames, 25 s, are enough to reach
        // MainMenu.
        Step(100);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        return text.text;
    }

    [Fact]
    public void FinishingTheLastHouseSavesProgressFadesAndGoesToTheMenu()
    {
        // Index 4 is treated as the last house, and OpenedLevelNumber becomes index plus one, 5.
        Assert.Equal("YOU ESCAPED\nALL HOUSES COMLETED", Finish(4));
        Assert.Equal(5, PlayerPrefs.GetInt("OpenedLevelNumber"));
    }

    [Fact]
    public void FinishingAnotherHouseRaisesProgressButNeverLowersIt()
    {
        PlayerPrefs.SetInt("OpenedLevelNumber", 2);
        // From a stored 2, index 2 raises the value to 3; from a stored 7 it stays 7, because the
        // stored value is only ever raised.
        Assert.Equal("YOU ESCAPED\nNEXT HOUSE OPENED", Finish(2));
        Assert.Equal(3, PlayerPrefs.GetInt("OpenedLevelNumber"));

        PlayerPrefs.SetInt("OpenedLevelNumber", 7);
        Finish(2);
        Assert.Equal(7, PlayerPrefs.GetInt("OpenedLevelNumber"));
    }
}
