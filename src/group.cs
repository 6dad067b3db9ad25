/// <summary>
/// A swarm entry of the spawner, set in the editor.
/// </summary>
[System.Serializable]
public class group
{
}
