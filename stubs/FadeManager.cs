// Stand-in for the fade script: LoadLevel loads the named scene after the fade's interval.
using UnityEngine;

public class FadeManager
{
    public static FadeManager Instance { get; } = new FadeManager();

    /// <summary>Loads the scene after interval scaled seconds.</summary>
    public void LoadLevel(string scene, float interval) =>
        Engine.Schedule(interval, null, () => Engine.LoadScene(scene));
}
