using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// On the player. ElixirBehavior and KillerObject call Death.
/// </summary>
public class CrowController : MonoBehaviour
{
    /// <summary>
    /// Restarts the current house by loading the active scene again.
    /// </summary>
    public void Death()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
