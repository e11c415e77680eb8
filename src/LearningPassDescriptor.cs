/// <summary>
/// Describes one pass of learning an input binding.
/// </summary>
public class LearningPassDescriptor
{
}
