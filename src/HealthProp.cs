/*
 * A prop whose use emits ten health particles, plays a sound, and adds amount to player life
 * before destroying itself and reporting UsedUp.
 */
using UnityEngine;

public class HealthProp : Prop {
	public float amount = 0.4f;

	public override UseResult TryUse()
	{
		var fx = ParticlesManager.instance.GetParticleSystem("health");
		fx.Emit(10);
		AudioHub.instance.Play("healthUp");
		GameController.instance.playerLife.Add(amount);
		Destroy(gameObject);
		return UseResult.UsedUp;
	}

	public override InventoryHUD.InventoryIcon inventoryIcon {
		get {
			return InventoryHUD.InventoryIcon.Health;
		}
	}
}
