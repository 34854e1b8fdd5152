/// <summary>
/// Holds only the icon kinds an inventory item can show.
/// </summary>
public static class InventoryHUD
{
	public enum InventoryIcon
	{
		None,
		Health
	}
}
