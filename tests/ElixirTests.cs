/*
 * Each elixir gets a renderer, a small solid BoxCollider, a trigger SphereCollider and a
 * Rigidbody, with effectTime and transitionTime set through Host.Set. The player drinks an elixir
 * by being moved onto its x for one frame. The asserts read the player's localScale and the state
 * of the other elixirs under the same parent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Elixirs under one parent: effectTime 4 s, transitionTime 1 s.
/// </summary>
public class ElixirTests : SceneTest
{
    private readonly GameObject player;

    public ElixirTests()
    {
        // The player starts at x 0, away from every elixir, since the tests place them all at x 10
        // or beyond.
        player = Player(0);
    }

    private GameObject Elixir(GameObject elixirs, float x, ElixirBehavior.ElixirType type)
    {
        GameObject elixir = Make(type + "Elixir", x, "Untagged", elixirs);
        elixir.AddComponent<MeshRenderer>();
        elixir.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        elixir.AddComponent<SphereCollider>().isTrigger = true;
        elixir.AddComponent<Rigidbody>();
        Add<ElixirBehavior>(elixir, "effectTime", 4f, "transitionTime", 1f).elixirType = type;
        return elixir;
    }

    [Fact]
    public void GrowAndShrinkScaleThePlayerForEffectTimeAndHideTheSet()
    {
        GameObject elixirs = Make("Elixirs", 10);
        Elixir(elixirs, 10, ElixirBehavior.ElixirType.Grow);
        GameObject shrink = Elixir(elixirs, 12, ElixirBehavior.ElixirType.Shrink);

        // Drinking Grow at x 10 hides the Shrink elixir that shares its parent: its renderer and
        // trigger go off and its body is frozen.
        MoveTo(player, 10);
        Assert.False(shrink.GetComponent<MeshRenderer>().enabled);
        Assert.False(shrink.GetComponent<SphereCollider>().enabled);
        Assert.Equal(RigidbodyConstraints.FreezeAll, shrink.GetComponent<Rigidbody>().constraints);
        MoveTo(player, 0);
        // Five frames, 1.25 s, pass the 1 s transition, so the scale has reached Grow's 2.5.
        Step(5);
        Assert.Equal(new Vector3(2.5f, 2.5f, 2.5f), player.transform.localScale);

        // Sixteen more frames bring the time since the drink to 23 frames, or 5.75 s, past the 4 s
        // effect; by then the set shows and moves again and the player is back at scale one.
        Step(16);
        Assert.True(shrink.GetComponent<MeshRenderer>().enabled);
        Assert.Equal(RigidbodyConstraints.None, shrink.GetComponent<Rigidbody>().constraints);
        Assert.Equal(Vector3.one, player.transform.localScale);

        // Shrink works the same way, with a scale of 0.4.
        MoveTo(player, 12);
        Step(5);
        Assert.Equal(new Vector3(0.4f, 0.4f, 0.4f), player.transform.localScale);
    }

    [Fact]
    public void SecondPotionWhileScaledOnlyHidesItsSet()
    {
        // Three sets sit under three parents, so each drink touches only its own set.
        Elixir(Make("Elixirs", 10), 10, ElixirBehavior.ElixirType.Grow);
        GameObject shrink = Elixir(Make("ShrinkElixirs", 20), 20, ElixirBehavior.ElixirType.Shrink);
        GameObject grow = Elixir(Make("GrowElixirs", 30), 30, ElixirBehavior.ElixirType.Grow);

        MoveTo(player, 10);
        Step(5);
        // Touching Shrink and then Grow while still at 2.5 hides each one's set but leaves the
        // scale where the first drink put it.
        MoveTo(player, 20);
        MoveTo(player, 30);
        Step(5);

        Assert.False(shrink.GetComponent<MeshRenderer>().enabled);
        Assert.False(grow.GetComponent<MeshRenderer>().enabled);
        Assert.Equal(new Vector3(2.5f, 2.5f, 2.5f), player.transform.localScale);
    }

    [Fact]
    public void DeathElixirRestartsTheHouse()
    {
        string house = SceneManager.GetActiveScene().name;
        Elixir(Make("Elixirs", 10), 10, ElixirBehavior.ElixirType.Death);

        // The Death elixir destroys the player, which Unity's bool conversion then reads as false,
        // and it reloads the scene that was active.
        MoveTo(player, 10);

        Assert.False(player);
        Assert.Equal(house, SceneManager.GetActiveScene().name);
    }
}
