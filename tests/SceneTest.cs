using UnityEngine;
using Xunit;

// The tests share the stand-in's static state: scene, time, input and PlayerPrefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and builds its few objects as a scene file would, before
/// the first frame runs Awake and Start.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
    }

    protected static GameObject Make(string name, float x, string tag = "Untagged", GameObject parent = null)
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.SetParent(parent?.transform);
        gameObject.transform.position = new Vector3(x, 0, 0);
        return gameObject;
    }

    protected static T Add<T>(GameObject gameObject, params object[] fields) where T : Component
    {
        T component = gameObject.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            Host.Set(component, (string)fields[i], fields[i + 1]);
        }
        return component;
    }

    protected static BoxCollider Trigger(GameObject gameObject)
    {
        BoxCollider trigger = gameObject.AddComponent<BoxCollider>();
        trigger.isTrigger = true;
        return trigger;
    }

    protected static GameObject Player(float x)
    {
        GameObject player = Make("Crow", x, "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<BoxCollider>();
        player.AddComponent<CrowController>();
        return player;
    }

    protected static void MoveTo(GameObject gameObject, float x)
    {
        gameObject.transform.position = new Vector3(x, 0, 0);
        Step();
    }

    protected static void Step(int frames = 1)
    {
        Host.Frames(frames, 0.25f);
    }
}
