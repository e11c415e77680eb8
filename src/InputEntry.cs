/// <summary>
/// An input binding, as handed to the binding delegates.
/// </summary>
public class InputEntry
{
}
