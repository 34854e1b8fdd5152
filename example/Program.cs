// The start: builds the two scenes from the game's components, wired as the scenes would be, and runs a frame a line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Name shown in each frame header: "menu" for scene "0", otherwise the scene's own name.
	/// </summary>
	public static string loaded;
	/// <summary>
	/// Click targets by name, filled by Load for the current scene and cleared on each load.
	/// </summary>
	public static Dictionary<string, Action> buttons = new();
	/// <summary>
	/// The game scene's fighter Animator, null in the menu, so clip events only play in the game.
	/// </summary>
	static Animator player;
	/// <summary>
	/// Messages replayed to the player one per frame after a Hit trigger; a new trigger replaces
	/// whatever is left.
	/// </summary>
	static Queue<(string, object)> clipEvents = new();
	/// <summary>
	/// Last printed description of each transform, so Frame prints only what changed.
	/// </summary>
	static Dictionary<Transform, string> shown = new();

	/// <summary>
	/// Loads scene "0" through the engine, then runs one frame per input line until input ends or
	/// Application.quit is set.
	/// </summary>
	public static void Main ()
	{
		Engine.sceneLoader = Load;
		Engine.Load("0");
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine($"-- frame {Time.frameCount + 1}, {loaded}: {line}");
			Frame(line);
		}
	}

	/// <summary>
	/// Reads one frame's input from a line of space-separated words: "Fire1 mouse=250,300
	/// Horizontal=0.5 click=Start" holds Fire1, moves the pointer, sets an axis and clicks Start.
	/// Held keys and axes are cleared first, so each lasts only for lines that name it.
	/// </summary>
	public static void Frame (string line)
	{
		Input.held.Clear();
		Input.axes.Clear();
		Action click = null;
		foreach (string[] word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(w => w.Split('=', ',')))
		{
			// Each word is split at '=' and ','; a bare word is a held key or button, and a click
			// name with no button finds no action and does nothing.
			if (word.Length == 1)
				Input.held.Add(word[0]);
			else if (word[0] == "mouse")
				Input.mousePosition = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0);
			else if (word[0] == "click")
				click = buttons.GetValueOrDefault(word[1]);
			else
				Input.axes[word[0]] = float.Parse(word[1]);
		}
		// The click runs before Engine.Frame, so its effects are in place before this frame's
		// updates.
		click?.Invoke();
		Engine.Frame();
		// The player's Hit clip sends its events over the frames after the trigger.
		if (player && player.triggers.Remove("Hit"))
			clipEvents = new(new (string, object)[] { ("OnWindup", null), ("OnHitStart", null), ("OnHit", null),
				("OnStateChange", PlayerFighter.State.Cooldown), ("OnStateChange", PlayerFighter.State.Idle) });
		else if (player && clipEvents.TryDequeue(out var clipEvent))
			player.gameObject.SendMessage(clipEvent.Item1, clipEvent.Item2);
		// Describes every live transform by name, position and Euler angles, plus its text and
		// sprite alpha where it has them.
		var now = Engine.Live<Transform>().ToDictionary(t => t, t => $"{t.name} at {t.position} {t.rotation.eulerAngles}"
			+ (t.GetComponent<Text>() is Text text ? $" \"{text.text}\"" : "") + (t.GetComponent<SpriteRenderer>() is SpriteRenderer s ? $" alpha {s.color.a:0.##}" : ""));
		// Prints descriptions not printed last frame, plus a "gone" line for each transform no
		// longer live.
		foreach (string state in now.Values.Except(shown.Values).Concat(shown.Keys.Except(now.Keys).Select(t => t.name + " gone")))
			Console.WriteLine("  " + state);
		shown = now;
	}

	/// <summary>
	/// Creates a named object under parent, or at the root, sets its position relative to that
	/// parent and returns the new T; the parent is set first so the position is local to it.
	/// </summary>
	public static T Add<T> (string name, float x = 0, float y = 0, float z = 0, Component parent = null, bool prefab = false) where T : Component, new()
	{
		GameObject gameObject = new GameObject(name, prefab);
		gameObject.transform.parent = parent?.transform;
		gameObject.transform.localPosition = new Vector3(x, y, z);
		return gameObject.AddComponent<T>();
	}

	/// <summary>
	/// Adds another component to the same object, so calls chain:
	/// Add&lt;Camera&gt;(...).With&lt;EventSystem&gt;() puts the EventSystem on the camera's
	/// object.
	/// </summary>
	static T With<T> (this Component beside) where T : Component, new() => beside.gameObject.AddComponent<T>();

	/// <summary>
	/// The engine's scene builder: scene "0" builds the menu and any other name builds the game
	/// scene; player is cleared so clip events stop in the menu.
	/// </summary>
	public static void Load (string scene)
	{
		(loaded, player) = (scene == "0" ? "menu" : scene, null);
		buttons.Clear();
		if (scene != "0")
		{
			Game();
			return;
		}
		EventSystem events = Add<Camera>("Camera").With<EventSystem>();
		MainMenu menu = Add<MainMenu>("MainMenu");
		(menu.version, menu.includeDate, menu.eventSystem) = ("0.1", true, events);
		menu.buildText = Add<Text>("BuildText", 0, 0, 0, menu);
		menu.settings = Add<SettingsMenu>("Settings");
		menu.settings.gameObject.SetActive(false);
		Add<FPSCounter>("Stats").With<SetFrameRate>();
		// Each button acts only while the event system is enabled and the menu object is active.
		foreach (var (name, action) in new (string, Action)[] { ("Start", menu.OnStart), ("Settings", menu.OnSettings), ("Quit", menu.OnQuit), ("Twitter", menu.OnTwitter) })
			buttons[name] = () => { if (events.enabled && menu.gameObject.activeSelf) action(); };
	}

	static void Game ()
	{
		PlayerFighter fighter = Add<PlayerFighter>("Player");
		// NameToLayer gives 0 for "Default", so the mask is 1 << 0 = 1.
		fighter.hitMask = 1 << LayerMask.NameToLayer("Default");
		fighter.playerMovement = fighter.With<PlayerMovement>();
		fighter.input = fighter.With<InputMediator>();
		// Kept in player so Frame can feed the Hit clip's events to this object.
		fighter.animator = player = fighter.With<Animator>();
		fighter.audioSource = fighter.With<AudioSource>();
		fighter.chargeEffect = Add<ParticleSystem>("ChargeEffect", 0, 0, 0, fighter);
		fighter.headRecoil = Add<HeadRecoil>("Head", 0, 1.6f, 0, fighter);
		Camera cam = fighter.headRecoil.cam = Add<Camera>("Camera", 0, 0, 0, fighter.headRecoil);
		cam.With<CameraRenderPause>();
		(fighter.defaultWeaponPrefab = Add<Weapon>("Sword", prefab: true)).With<Collider>();
		Add<MiniMap>("MiniMap", 0, 3, 0, fighter);

		GameController controller = Add<GameController>("GameController");
		(controller.playerLife, controller.cameraShaker) = (controller.With<PlayerLife>(), cam.With<CameraShaker>());
		// An AudioHub lookup by any name not listed here throws.
		Add<AudioSource>("AudioHub").With<AudioHub>().clips = new[] { "playerWeaponWindup", "playerWeaponSwing", "playerHitStagger", "healthUp" }
			.Select(name => new AudioClip { name = name }).ToArray();
		ParticlesManager particles = Add<ParticlesManager>("ParticlesManager");
		// Found under the name "health" through ParticlesManager.
		particles.particleSystems = new[] { Add<ParticleSystem>("health", 0, 0, 0, particles) };
		Add<Equipment>("Equipment").pickupParticlesPrefab = Add<ParticleSystem>("PickupParticles", prefab: true).transform;
		Add<InputMediationManager>("InputMediationManager");
		MessageUI messages = Add<MessageUI>("MessageUI");
		messages.text = Add<Text>("Message", 0, 0, 0, messages);
		PauseMenu pauseMenu = Add<PauseMenu>("PauseMenu");
		pauseMenu.title = Add<Text>("Title", 0, 0, 0, pauseMenu);
		GameOver gameOver = Add<GameOver>("GameOver");
		Add<TouchControls>("TouchControls");

		// Targets sit 2 units ahead of the player at the head's height of 1.6.
		Add<Collider>("Dummy", 0, 1.6f, 2).With<Hitable>();
		Add<Collider>("Chair", 0.5f, 1.6f, 2.5f).With<Hitable>().With<LivingFurniture>();
		Add<HealthProp>("HealthPack", -2, 0, 3);
		Add<EquipmentPickup>("Helmet", 2, 0, 3);
		Add<Collider>("Coin", 3, 0.5f, 1).With<Collectible>();

		// 2D objects are hit through the main camera's screen-to-world mapping: with the camera at
		// (0, 1.6) before the player moves and an 800 by 600 screen, mouse=250,300 gives x = (250
		// - 400) × 10 / 600 = -2.5, which lands on the Block.
		Add<Collider2D>("Block", -2.5f, 1.6f).With<Draggable>();
		Add<Collider2D>("Card", 2.5f, 1.6f).With<ClickableDraggable>();
		DragArea area = Add<DragArea>("MapArea", 0, -1.4f);
		// A half-width of 3 makes the area a 6 by 6 square around (0, -1.4).
		area.With<Collider2D>().size = 3;
		area.moveThis = Add<SpriteRenderer>("Map", 0, -1.4f, 1).transform;
		DragCreatorButton spawner = Add<Collider2D>("Spawner", 0, 4.6f).With<DragCreatorButton>();
		(spawner._createThis = Add<Draggable>("Token", 0, 4.6f, prefab: true)).With<Collider2D>();
		Fader fader = Add<Fader>("Fader");
		// Starts fully transparent.
		fader.With<SpriteRenderer>().color = new Color(0, 0, 0, 0);

		Add<BopAnimation>("Flag", -3, 2, 6);
		WaveAnimator buoy = Add<WaveAnimator>("Buoy", 3, 0, 6);
		(buoy.waveAmount, buoy.speed) = (new Vector3(0, 0.2f, 0), 2);
		FadeBetweenSprites sign = Add<FadeBetweenSprites>("Sign", 0, 2, 8);
		(sign.spriteRenderer1, sign.spriteRenderer2, sign.fadeDuration) = (Add<SpriteRenderer>("SignDay", 0, 0, 0, sign), Add<SpriteRenderer>("SignNight", 0, 0, 0, sign), 2);
		Add<FallLand>("Crate", 1, 0, 5).fallFromY = 5;

		// These buttons call scene objects directly, without the menu's checks.
		buttons["GameOver"] = () => gameOver.Activate(false);
		buttons["Fade"] = () => fader.FadeTo("0");
	}
}
