/// <summary>
/// An interface with a single parameterless Restart method for implementers to provide.
/// </summary>
public interface GUIAnim
{
    void Restart();
}
