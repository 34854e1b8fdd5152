/// <summary>
/// Outcome of trying to use a prop: not usable, or used up.
/// </summary>
public enum UseResult
{
	CantUse,
	UsedUp
}
