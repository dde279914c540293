// The start: does the host's part for one small house. It builds the objects a scene would hold,
// sets their serialized fields, then holds the right arrow until the house is finished, printing
// what the game's scripts do.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Parents the new object before placing it, so x is its world position. For the elixir, the inner
// Make builds "Elixirs" at 4 first, so the elixir's localPosition comes out 0.
GameObject Make(string name, float x, string tag = "Untagged", GameObject parent = null)
{
    GameObject gameObject = new GameObject(name) { tag = tag };
    gameObject.transform.SetParent(parent?.transform);
    gameObject.transform.position = new Vector3(x, 0, 0);
    return gameObject;
}

SceneManager.LoadScene("House1");
Make("Camera", 0, "MainCamera").AddComponent<Camera>().transform.position = new Vector3(0, 1, -10);

GameObject player = Make("Crow", 0, "Player");
player.AddComponent<Controller>().speed = 2;
player.AddComponent<CrowController>();
player.AddComponent<Rigidbody>();
player.AddComponent<BoxCollider>();

GameObject door = Make("Door", 2);
// The trigger meets the crow only because the crow has a Rigidbody: the physics step skips any
// pair where neither object has one.
door.AddComponent<BoxCollider>().isTrigger = true;
Animation animation = door.AddComponent<Animation>();
CrowOpenDoor crowDoor = door.AddComponent<CrowOpenDoor>();
crowDoor.animationOpenClip = new AnimationClip { name = "door_open" };
crowDoor.animationCloseClip = new AnimationClip { name = "door_close" };
// Registered under the clip names, since Play by name returns false for a name never added.
animation.AddClip(crowDoor.animationOpenClip, "door_open");
animation.AddClip(crowDoor.animationCloseClip, "door_close");

GameObject elixir = Make("GrowElixir", 4, "Untagged", Make("Elixirs", 4));
elixir.AddComponent<MeshRenderer>();
elixir.AddComponent<BoxCollider>();
elixir.AddComponent<SphereCollider>().isTrigger = true;
elixir.AddComponent<Rigidbody>();
elixir.AddComponent<ElixirBehavior>().elixirType = ElixirBehavior.ElixirType.Grow;

GameObject fadeImage = Make("FadeImage", 0, "FadeImage");
fadeImage.AddComponent<Image>().color = new Color(1, 1, 1, 0);
Text text = Make("Text", 0, "Untagged", fadeImage).AddComponent<Text>();
GameObject finish = Make("FinishPoint", 12);
finish.AddComponent<BoxCollider>().isTrigger = true;
// Set by reflection, as a scene file would, which reaches non-public fields too.
Host.Set(finish.AddComponent<LeveFinishPoint>(), "currentLevelIndex", 0);

// Goes into both the held set and the pressed set. The pressed set is cleared after the first
// frame, so GetKeyDown sees the key once while GetKey stays true for the whole loop.
Host.Press(KeyCode.RightArrow);
string clip = "", fade = "";
Vector3 scale = Vector3.one, lastScale = Vector3.one;
// At 1/60 s a frame, 2000 frames cap the run at about 33 seconds.
for (int frame = 0; frame < 2000 && SceneManager.GetActiveScene().name != "MainMenu"; frame++)
{
    Host.Frame(1 / 60f);
    string playing = animation.IsPlaying("door_open") ? "door_open" : animation.IsPlaying("door_close") ? "door_close" : "";
    if (playing != clip)
    {
        System.Console.WriteLine("door plays " + (clip = playing));
    }
    Vector3 now = player.transform.localScale;
    // Prints a scale only once it holds for two frames in a row. A uniform scale going 1, 1.5, 2,
    // 2 prints 2 on the second frame at 2, and never prints 1.5.
    if (now == lastScale && now != scale)
    {
        System.Console.WriteLine("crow's scale " + (scale = now));
    }
    lastScale = now;
    if (text.text != fade)
    {
        System.Console.WriteLine("fade text: " + (fade = text.text).Replace("\n", " / "));
    }
}
System.Console.WriteLine("OpenedLevelNumber " + PlayerPrefs.GetInt("OpenedLevelNumber"));
System.Console.WriteLine("active scene " + SceneManager.GetActiveScene().name);
