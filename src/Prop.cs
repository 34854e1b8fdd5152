/*
 * Base for props: by default it can't be used and shows no inventory icon, and both members are
 * virtual.
 */
using UnityEngine;

public class Prop : MonoBehaviour
{
	public virtual UseResult TryUse ()
	{
		return UseResult.CantUse;
	}

	public virtual InventoryHUD.InventoryIcon inventoryIcon
	{
		get
		{
			return InventoryHUD.InventoryIcon.None;
		}
	}
}
