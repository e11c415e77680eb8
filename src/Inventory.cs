/// <summary>
/// A player's inventory, saved with the profile. Nothing reads a member of it yet.
/// </summary>
public class Inventory
{
}
