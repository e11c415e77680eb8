/// <summary>
/// Every modal dialog's components are named in the "Modal" group.
/// </summary>
public class GuiHelper
{
	public static void destroyModal()
	{
		EvilGui.Self.destroyGui("Modal");
	}
}
