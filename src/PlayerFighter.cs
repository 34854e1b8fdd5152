/*
 * Handles the player's melee attacks. An Attack press is buffered, with at most one held, and
 * whenever the fighter is not Busy, Update starts a swing with Hit, which sets animator parameters
 * and slows movement. OnWindup, OnHitStart, OnHit and OnStateChange are called from outside this
 * class during a swing; they play sounds, apply recoil and a forward push, sphere-cast for targets
 * and set the state. PickUpWeapon swaps the held weapon and moves it onto the HandCamera layer.
 */
using UnityEngine;
using System.Collections;

public class PlayerFighter : MonoBehaviour {

	public enum State {
		Idle,
		Cooldown,
		Busy
	}

	State _state;
	State state {
		get {
			return _state;
		}
		// busyStartTime is stamped only when the state enters Busy, so setting Busy again during a
		// chained swing does not restart the failsafe clock.
		set {
			if (_state != State.Busy && value == State.Busy) {
				busyStartTime = Time.time;
			}
			_state = value;
		}
	}
	float busyStartTime;

	public Animator animator;
	public LayerMask hitMask = new LayerMask();
	Transform camTrans;
	public PlayerMovement playerMovement;
	public HeadRecoil headRecoil;
	public InputMediator input;
	Weapon weapon;
	public Weapon defaultWeaponPrefab;
	float lastHitTime = float.NegativeInfinity;
	float swipeDuration = .5f;
	float stamina = 1;
	int bufferedPresses = 0;
	bool isLeft = false;
	bool isCharging = false;
	float chargeStartTime;
	public ParticleSystem chargeEffect;
	public AudioSource audioSource;


	void Start() {
		camTrans = Camera.main.transform;
		weapon = GetComponentInChildren<Weapon>();
		if (!weapon) {
			PickUpWeapon( Instantiate(defaultWeaponPrefab) );
		}
	}

	void Update () {
		// Failsafe: after more than 4 seconds in Busy, it logs, pauses the editor and forces the
		// state back to Idle.
		if (state == State.Busy && Time.time > busyStartTime + 4) {
			Debug.Log("Failsafed out of being stuck in Busy state");
			Debug.Break();
			state = State.Idle;
		}
		if (input.GetButtonDown("Attack")) {
			bufferedPresses += 1;
			// The cap of one means repeated presses during a swing queue only a single follow-up
			// swing.
			bufferedPresses = Mathf.Min(bufferedPresses, 1);
		}
		if (bufferedPresses > 0 && state != State.Busy) {
			// Every swing started here therefore sends IsLeft as false.
			isLeft = false;
			Hit();
		}
	}

	void OnWindup() {
		AudioHub.instance.PlayOneShot("playerWeaponWindup", audioSource);
	}

	void Hit() {
		// Stamina is reset only when starting from Idle; a swing chained from Cooldown keeps its
		// current value.
		if (state == State.Idle) {
			stamina = 1;
		}
		state = State.Busy;
		bool spawnSpeedLine = false;
		if (isCharging && Time.time > chargeStartTime + 1) {
			spawnSpeedLine = true;
		}
		bufferedPresses -= 1;
		bufferedPresses = Mathf.Max(bufferedPresses, 0);
		lastHitTime = Time.time;
		animator.SetBool("IsLeft", isLeft);
		animator.SetTrigger("Hit");
		animator.SetFloat("Speed", weapon.speed * 1);
		isLeft = !isLeft;
		isCharging = false;
		playerMovement.speedModifier = .5f;
	}

	void OnHit() {
		float hitReachModifier = 1.4f;
		Vector3 hitOrigin = camTrans.position + camTrans.forward * .5f;
		bool hitSomething = false;
		bool staggered = false;
		bool hitAvatar = false;
		// The sphere has a radius of 0.5, starts half a unit in front of the camera and travels
		// 1.4 × reach, so a reach of 2 gives 2.8.
		RaycastHit[] hits = Physics.SphereCastAll(hitOrigin, .5f, camTrans.forward, hitReachModifier * weapon.reach, hitMask);
		foreach(RaycastHit hit in hits) {
			Hitable hitable = hit.transform.GetComponent<Hitable>();
			if (hitable != null && hitable.enabled) {
				// Only the first SingleHitable in the cast is struck; later ones are skipped,
				// while other Hitables are all struck.
				if (hitable as SingleHitable) {
					if (hitAvatar) {
						continue;
					}
					hitAvatar = true;
				}
				HitData hitData = new HitData {
					hitBy = camTrans,
					hitPos = camTrans.position + camTrans.forward * 1.5f,
					strength = weapon.strength
				};
				Hitable.HitResult result = hitable.Hit(hitData);
				if (result == Hitable.HitResult.Stagger) {
					staggered = true;
				} else if (hitable.GetComponent<LivingFurniture>()) {
					headRecoil.Recoil(Vector3.zero, 7, -8);
				}
				hitSomething = true;
			}
		}
		// Knockback pushes away from the camera's facing: 100, or 200 if any target staggered.
		if (hitSomething) {
			float hitForce = 100;
			if (staggered) {
				animator.SetTrigger("Stagger");
				hitForce = 200;
				AudioHub.instance.PlayOneShot("playerHitStagger", audioSource);
			}
			GameController.instance.cameraShaker.Shake(.02f, .05f);
			playerMovement.outsideForce = camTrans.forward * -1 * hitForce;
		}
	}

	void OnStateChange(State newState) {
		// Requests that arrive while animator layer 0 is transitioning are ignored.
		if (!animator.IsInTransition(0)) {
			state = newState;
		}
	}

	void OnHitStart() {
		playerMovement.speedModifier = 1;
		playerMovement.PauseMovementInputFor(.4f);
		playerMovement.outsideForce = playerMovement.transform.forward * 100;
		bool charge = false;
		// charge is false, so baseRecoil is 2.5 × weight; a weight of 2 gives a recoil of (2.5,
		// ±5, 0).
		float baseRecoil = charge ? 10 : 2.5f * weapon.weight;
		headRecoil.Recoil(
			new Vector3(baseRecoil * .5f, isLeft ? -baseRecoil : baseRecoil, 0),
			charge ? 2 : 2.5f,
			0
		);
		AudioHub.instance.PlayOneShot("playerWeaponSwing", audioSource);
	}

	void ChargeDone() {
		headRecoil.Recoil(new Vector3(2,0,0), 4, 0);
		chargeEffect.Clear();
		chargeEffect.Play();
	}

	IEnumerator PauseNextRoutine() {
		yield return new WaitForEndOfFrame();
		CameraRenderPause.instance.Pause(.02f);
	}

	public void PickUpWeapon(Weapon w) {
		// The old weapon is dropped and put back on the Default layer before the new one is
		// parented.
		if (weapon) {
			weapon.Drop(true);
			weapon.gameObject.SetLayerOfChildren(LayerMask.NameToLayer("Default"));
		}
		Transform par = w.transform.parent;
		// A weapon under a Cullable is removed from its list before it is reparented to this
		// transform.
		if (par) {
			Cullable cull = w.GetComponentInParent<Cullable>();
			if (cull) {
				cull.RemoveFromList(w.transform, true);
			}
		}
		weapon = w;
		weapon.transform.parent = transform;
		weapon.transform.localPosition = Vector3.zero;
		weapon.transform.localRotation = Quaternion.identity;
		weapon.PickedUp();
		weapon.gameObject.SetLayerOfChildren(LayerMask.NameToLayer("HandCamera"));
		MessageUI.instance.ShowMessage("Found " + weapon.name);
	}
}
