/// <summary>
/// Declares a Hitable subclass that adds no members or behaviour of its own.
/// </summary>
public class SingleHitable : Hitable
{
}
