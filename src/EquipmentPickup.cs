/*
 * After the base Pickup setup, spawns the equipment pickup particles as a child centred on this
 * object.
 */
using UnityEngine;

public class EquipmentPickup : Pickup {
	protected override void Start(){
		base.Start();
		var fx = Instantiate(Equipment.instance.pickupParticlesPrefab);
		fx.parent = transform;
		fx.localPosition = Vector3.zero;
	}

	protected override void OnInteraction() {
		base.OnInteraction();
	}
}
