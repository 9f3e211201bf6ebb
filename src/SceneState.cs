/// <summary>
/// The three scene stages: logo, scene loading, and in-game.
/// </summary>
public enum SceneState
{
    Logo,
    LoadScene,
    InGame
}
