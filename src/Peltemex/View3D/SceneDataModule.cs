namespace Peltemex.View3D;

/// <summary>
/// Scene data helpers.
/// </summary>
public static class SceneDataModule
{
    /// <summary>
    /// Empty scene data.
    /// </summary>
    public static SceneData empty => ModuleValues.EmptySceneData;
}
