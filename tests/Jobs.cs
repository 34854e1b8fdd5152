using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Direction;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
	protected Scene (string scene)
	{
		// Engine is static and shared by every job, which is why parallel runs are turned off;
		// each job starts from a reset world.
		Engine.Reset();
		Engine.sceneLoader = Scenes.Load;
		// A null scene leaves the world empty, so the job builds its own objects.
		if (scene != null)
			Engine.Load(scene);
	}

	protected static void Lines (params string[] lines) => lines.ToList().ForEach(Scenes.Frame);
	protected static void Frames (int count, string line = "") => Lines(Enumerable.Repeat(line, count).ToArray());
	/// <summary>
	/// A frame is run before each read, so entry i holds the value after i + 1 frames.
	/// </summary>
	protected static float[] Each (int frames, Func<float> value) => Enumerable.Range(0, frames).Select(_ => { Frames(1); return value(); }).ToArray();
	/// <summary>
	/// First throws when no object has the component.
	/// </summary>
	protected static T Find<T> () => Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);
	protected static Transform Named (string name) => Engine.objects.First(o => o.name == name).transform;
	protected static void Shown (string line) => Assert.Contains(line, Engine.output);
	protected static void Near (Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f, $"{actual}");
	protected static T New<T> (float x = 0, float y = 0) where T : Component, new() => Scenes.Add<T>("New", x, y);
}

public class GameSceneJobs () : Scene("game")
{
	[Fact]
	public void BopFollowsSine ()
	{
		// Folds the angle into -180 to 180: 350 becomes (530 % 360) - 180 = -10.
		float[] z = Each(30, () => (Named("Flag").rotation.eulerAngles.z + 180) % 360 - 180);
		// The timer starts at random: one of the angles of that sine fits.
		float start = MathF.Asin(z[0] / 10);
		// Amplitude is 10 degrees and the phase steps 1/12 radian a frame; asin gives only one of
		// the two phases with that first value.
		Assert.Contains(new[] { start, MathF.PI - start }, a => z.Select((angle, i) => MathF.Abs(angle - 10 * MathF.Sin(a + i / 12f))).Max() < 0.01f);
	}

	[Fact]
	public void WaveAroundStart ()
	{
		Frames(30);
		Near(new Vector3(3, 0.2f * MathF.Sin(1), 6), Named("Buoy").localPosition);
	}

	[Fact]
	public void SpritesCrossOver ()
	{
		// The day sign's alpha plus ten times the night sign's.
		float[] alphas = Each(240, () => Named("SignDay").GetComponent<SpriteRenderer>().color.a + Named("SignNight").GetComponent<SpriteRenderer>().color.a * 10);
		// 10 means night fully shown, 5.5 is halfway (0.5 + 0.5 × 10), and 1 means day only; the
		// samples come after 30, 60, 120 and 240 frames.
		Assert.Equal(new[] { 10, 5.5f, 1, 10 }, new[] { 29, 59, 119, 239 }.Select(i => MathF.Round(alphas[i], 1)));
	}

	[Fact]
	public void CrateFallsAndBounces ()
	{
		Transform crate = Named("Crate");
		crate.GetComponent<FallLand>().Activate();
		float[] heights = Each(180, () => crate.position.y);
		// Landing must snap to exactly 0, or IndexOf returns -1.
		int landed = Array.IndexOf(heights, 0f);
		// A second's wait, a second's fall, and a bounce of 0.4 of the speed: 0.16 of the height.
		Assert.Equal(5, heights[58]);
		Assert.InRange(landed, 118, 124);
		Assert.InRange(heights.Skip(landed).Max(), 0.7f, 0.9f);
	}

	[Fact]
	public void MiniMapUpright ()
	{
		Named("Player").rotation = Quaternion.Euler(new Vector3(10, 90, 30));
		Frames(1);
		Near(Vector3.up, Named("MiniMap").rotation * Vector3.up);
	}

	[Fact]
	public void WindowOwnSkirting ()
	{
		Window[] windows = { New<Window>(), New<Window>() };
		Material shared = new();
		foreach (Window window in windows)
			(window.skirting = window.gameObject.AddComponent<MeshRenderer>()).sharedMaterial = shared;
		windows[0].ChangeColor(Color.red);
		// Reading material gives each window its own copy, so the second keeps the shared default
		// color.
		Assert.Equal(new Color[] { Color.red, default }, windows.Select(window => window.skirting.material.color));
	}

	[Fact]
	public void GameOverToMenu ()
	{
		Lines("", "Return");
		GameOver.instance.Activate(true);
		Frames(1, "Attack");
		Assert.Empty(Find<Animator>().parameters);
		Assert.Equal("You won", PauseMenu.instance.title.text);
		Assert.Equal("game", Scenes.loaded);
		Frames(1, "mouse1");
		Assert.Equal("menu", Scenes.loaded);
	}

	[Fact]
	public void Attack ()
	{
		PlayerFighter fighter = Find<PlayerFighter>();
		Hitable dummy = Find<Hitable>();
		Lines("", "Attack");
		Assert.Equal(0.5f, fighter.playerMovement.speedModifier);
		Frames(3);
		Shown("play playerWeaponSwing on Player");
		// Turned left by 2.5 times the sword's weight of 2, easing back.
		Assert.InRange(fighter.headRecoil.transform.localRotation.eulerAngles.y, 355, 356);
		Assert.Equal(0.5f, dummy.health);
		Frames(1);
		// The chair is living furniture: it kicks the view.
		Assert.True(fighter.headRecoil.cam.fieldOfView < 60);
	}

	[Fact]
	public void WeaponPickUp ()
	{
		Frames(1);
		PlayerFighter fighter = Find<PlayerFighter>();
		Weapon sword = fighter.GetComponentInChildren<Weapon>(), axe = New<Collider>().gameObject.AddComponent<Weapon>();
		Cullable pile = New<Cullable>(100);
		axe.transform.parent = pile.transform;
		Frames(1);
		fighter.PickUpWeapon(axe);
		// Culling the old pile must not hide the axe, now the fighter's child.
		pile.cullDistance = 0;
		Frames(1);
		// Held weapons sit on layer 1; the dropped one goes back to 0 with its collider on.
		Assert.True(axe.gameObject.activeSelf && axe.transform.parent == fighter.transform && axe.gameObject.layer == 1);
		Assert.True(sword.transform.parent == null && sword.gameObject.layer == 0 && sword.GetComponent<Collider>().enabled);
		Assert.Equal("Found New", MessageUI.instance.text.text);
	}

	[Fact]
	public void Health ()
	{
		HealthProp pack = Find<HealthProp>();
		PlayerLife life = GameController.instance.playerLife;
		life.life = 0.5f;
		Assert.Equal(UseResult.UsedUp, pack.TryUse());
		Frames(1);
		Assert.False(pack);
		// The pack raises life from 0.5 to 0.9.
		Assert.Equal(0.9f, life.life, 0.001f);
		Assert.Equal(10, ParticlesManager.instance.GetParticleSystem("health").particleCount);
		Shown("play healthUp on AudioHub");
		// Dropping life below zero ends the game.
		life.Add(-2);
		Assert.True(GameOver.instance.gameObject.activeSelf);
	}

	[Fact]
	public void EquipmentPickUp ()
	{
		Frames(1);
		EquipmentPickup helmet = Find<EquipmentPickup>();
		Transform particles = helmet.transform.Cast<Transform>().Single();
		Assert.Equal(helmet.transform.position, particles.position);
		helmet.Interact();
		Frames(1);
		Assert.False(helmet || particles);
	}

	[Fact]
	public void Collectible ()
	{
		Collectible coin = Find<Collectible>();
		int events = 0;
		coin.OnAnimationOver = coin.OnCollidedWithPlayer = () => events++;
		coin.CollidedWithPlayer();
		coin.PickedUp();
		Assert.True(!coin.GetComponent<Collider>().enabled && coin.gameObject.layer == 1 && coin.transform.parent == Camera.main.transform);
		Frames(60);
		Assert.True(events == 2 && !coin);
	}

	class CountingCard : ClickableDraggable
	{
		public int clicks;
		protected override void Clicked () => clicks++;
	}

	[Fact]
	public void Draggable ()
	{
		Lines("mouse=260,300 mouse0", "mouse=320,360 mouse0");
		Near(new Vector3(-1.5f, 2.6f, 0), Named("Block").position);
		Assert.StartsWith("gizmo line (-1.5, 2.6, 0) (-1.33, 2.6, 0)", Engine.output[^2]);
		Engine.output.Clear();
		// Idle frames after a release draw no gizmo.
		Lines("", "");
		Assert.Empty(Engine.output);
	}

	[Fact]
	public void ClickOrDrag ()
	{
		CountingCard card = New<Collider2D>(2.5f, 4.6f).gameObject.AddComponent<CountingCard>();
		// A 5-pixel move stays within the dead zone and counts as a click.
		Lines("mouse=550,480 mouse0", "mouse=555,480 mouse0", "");
		Assert.Equal(1, card.clicks);
		// Past the dead zone, it drags from the next move on.
		Lines("mouse=550,480 mouse0", "mouse=580,480 mouse0", "mouse=610,480 mouse0", "mouse=640,480 mouse0", "");
		Near(new Vector3(3, 4.6f, 0), card.transform.position);
		Frames(1, "mouse=580,480 mouse0");
		// Cancelling before release means this press counts no click.
		card.OverrideThisClick();
		Frames(1);
		Assert.Equal(1, card.clicks);
	}

	[Fact]
	public void DragAreaNoJump ()
	{
		// The second drag moves from where the map was left, not from the press point.
		Lines("mouse=400,120 mouse0", "mouse=460,120 mouse0", "", "mouse=300,120 mouse0", "mouse=330,150 mouse0");
		Near(new Vector3(1.5f, -0.9f, 1), Named("Map").position);
	}

	[Fact]
	public void DragCreator ()
	{
		Lines("mouse=400,480 mouse0", "mouse=460,420 mouse0");
		Near(new Vector3(1, 3.6f, 0), Named("Token(Clone)").position);
	}

	[Fact]
	public void Fader ()
	{
		Frames(1, "mouse=250,300 mouse0");
		Fader fader = Find<Fader>();
		fader.FadeTo("0");
		Lines("mouse=310,300 mouse0", "", "mouse=250,300 mouse0", "mouse=310,300 mouse0");
		Near(new Vector3(-2.5f, 1.6f, 0), Named("Block").position);
		Frames(28);
		Assert.Equal("menu", Scenes.loaded);
		// The fader outlives the load, still nearly opaque, and goes once it fades back.
		Assert.InRange(fader.GetComponent<SpriteRenderer>().color.a, 0.9f, 1);
		Frames(30);
		Assert.False(fader);
	}
}

public class MenuSceneJobs () : Scene("0")
{
	[Fact]
	public void FrameRateCounted ()
	{
		Frames(31);
		// 31 frames fill the counter; 60 FPS is 16.7 ms, 20 is 50 ms, 5 is 200 ms.
		Shown("label 60.0 FPS 16.7 ms " + Color.green);
		Shown("label 50.0 Fixed Q: 0 " + Color.green);
		Application.targetFrameRate = 20;
		Frames(20);
		Shown("label 20.0 FPS 50.0 ms " + Color.yellow);
		Application.targetFrameRate = 5;
		Frames(10);
		Shown("label 5.0 FPS 200.0 ms " + Color.red);
	}

	[Fact]
	public void MenuStart ()
	{
		Cursor.visible = false;
		Frames(1);
		Assert.True(Cursor.visible);
		Assert.Matches(@"^ALPHA VERSION 0\.1 \w+ \d\d, \d{4} \d+:\d\d:\d\d$", Find<Text>().text);
		// With no resource folder the build date can't be read.
		Resources.folder = "";
		Engine.Reset();
		Engine.Load("0");
		Frames(1);
		Assert.Equal("No build data available", Find<Text>().text);
	}

	[Fact]
	public void StartButton ()
	{
		Frames(30, "click=Start");
		Shown("draw 800x600 " + new Color(0, 0, 0, 0.5f));
		Assert.Single(Engine.Live<CameraFade>());
		Frames(28);
		Assert.Equal("menu", Scenes.loaded);
		Frames(4);
		Assert.Equal("game", Scenes.loaded);
	}

	[Fact]
	public void SettingsButton ()
	{
		Frames(1, "click=Settings");
		Assert.False(Find<MainMenu>().gameObject.activeSelf);
		Assert.True(Find<SettingsMenu>().gameObject.activeSelf);
	}

	[Fact]
	public void QuitAndTwitter ()
	{
		Lines("click=Twitter", "click=Quit");
		Shown("open https://twitter.com/exampledev");
		Assert.True(Application.quit);
	}
}

public class HouseJobs () : Scene(null)
{
	static RoomSegment Room (params Direction[] solid)
	{
		RoomSegment room = new RoomSegment();
		foreach (Direction side in solid)
			room.walls[(int)side] = RoomSegment.WallType.solid;
		return room;
	}

	[Fact]
	public void StairsCorner ()
	{
		RoomSegment closed = Room(north, east, south, west);
		Assert.Equal("(1, 0, 1)", New<SpiralStairs>().GetCorner(closed, null).ToString());
		foreach (var (walls, corner, turn) in new[] { (Room(north, west, east), "(1, 0, 7)", 270f), (Room(north, east), "(7, 0, 7)", 0),
			(Room(south, east), "(7, 0, 1)", 90), (Room(south, west), "(1, 0, 1)", 180), (Room(north, south), "(1, 0, 1)", 0) })
		{
			SpiralStairs stairs = New<SpiralStairs>();
			Assert.Equal(corner, stairs.GetCorner(walls, closed).ToString());
			Near(Quaternion.Euler(new Vector3(0, turn, 0)) * Vector3.forward, stairs.transform.forward);
		}
	}

	[Fact]
	public void StairsFurnitureSpace ()
	{
		FurnitureCreator furniture = new FurnitureCreator();
		New<SpiralStairs>().FillFurnitureSpace(new WorldPos(1, 0, 1), furniture);
		// 3 by 3 from (1, 1), grown by 2: -1 to 5.
		for (int x = 0; x < 10; x++)
			for (int z = 0; z < 10; z++)
				Assert.Equal(x <= 5 && z <= 5, furniture.taken[x, z]);
	}

	[Fact]
	public void SaveAndLoad ()
	{
		string path = Application.persistentDataPath + "/data.sav";
		// Deleting first makes Clear report a missing file.
		File.Delete(path);
		Saving.Clear();
		Shown("No save file exists");
		Saving.data.values["level"] = "2";
		Saving.Save();
		Saving.Load();
		Assert.Equal("2", Saving.data.values["level"]);
		Saving.Clear();
		Assert.Empty(Saving.data.values);
		// Any other type is refused.
		using (Stream stream = File.Create(path))
			new BinaryFormatter().Serialize(stream, new Version(1, 2));
		Assert.Throws<SerializationException>(Saving.Load);
	}
}
