/// <summary>
/// Shared with Lua as "PerkFactory".
/// </summary>
public class PerkFactory
{
    protected static PerkFactory _self;

    public static PerkFactory Self
    {
        get
        {
            if (_self == null)
            {
                _self = new PerkFactory();
            }

            return _self;
        }
    }
}
