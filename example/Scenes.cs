// The start's scenes, built in code the way the scene files would hold them: blank placeholder
// sprites and clips, and the tags and object names that the scripts look up.
using System.Linq;
using UnityEngine;

public static partial class Game {
	/// <summary>Parking spots per bus level, Level1 to Level5.</summary>
	static readonly int[] Stops = { 2, 5, 4, 7, 4 };
	static Camera camera;
	static GameObject gas, brake, gear, horn, wheel, joystick;

	static void AddScenes () {
		Host.AddScene ("MainMenu", MainMenu);
		Host.AddScene ("LevelSelection", Selection);
		for (int n = 1; n <= Stops.Length; n++) {
			int level = n;
			Host.AddScene ("Level" + level, () => BusLevel (level, Stops [level - 1]));
		}
		Host.AddScene ("Shop", Shop);
		Host.AddScene ("DigAndHaul", DigAndHaul);
	}

	/// <summary>An object at a local position, with a blank sprite and a box when they are asked for.</summary>
	static GameObject Make (string name, Transform parent, Vector3 at, string sprite = null, float box = 0) {
		GameObject o = new GameObject (name);
		o.transform.parent = parent;
		o.transform.localPosition = at;
		if (sprite != null) o.AddComponent<SpriteRenderer> ().sprite = new Sprite (sprite);
		if (box > 0) o.AddComponent<BoxCollider> ().size = new Vector3 (box, box, box);
		return o;
	}
	/// <summary>A screen button: on the camera's plane of sprites, ten units in front of it.</summary>
	static GameObject Ui (string name, Transform parent, float x, float y, float box = 1.5f) {
		return Make (name, parent, new Vector3 (x, y, parent.GetComponent<Camera> () ? 10 : 0), name, box);
	}
	static TextMesh Text (string name, Transform parent, float x, float y, string text) {
		TextMesh mesh = Make (name, parent, new Vector3 (x, y, 10)).AddComponent<TextMesh> ();
		mesh.text = text;
		return mesh;
	}
	static GameObject Hidden (GameObject o) {
		o.SetActive (false);
		return o;
	}
	static Transform Cam (float height) {
		camera = Make ("Main Camera", null, new Vector3 (0, height, -10)).AddComponent<Camera> ();
		camera.tag = "MainCamera";
		camera.gameObject.AddComponent<AudioSource> ();
		camera.gameObject.AddComponent<AudioListener> ();
		return camera.transform;
	}
	static void Bind (GameObject button, GameObject target, string method, object argument = null) {
		UIButton b = button.AddComponent<UIButton> ();
		b.target = target;
		b.method = method;
		b.argument = argument;
	}

	static void MainMenu () {
		Transform cam = Cam (0);
		mainmenu menu = cam.gameObject.AddComponent<mainmenu> ();
		cam.gameObject.AddComponent<MainButtons> ();
		menu.play = Ui ("play", cam, 0, 1);
		menu.moreapps = Ui ("moreapps", cam, -4, -3);
		menu.fb = Ui ("feedback", cam, 0, -3);
		menu.PrivacyPolicy = Ui ("PrivacyPolicy", cam, 4, -3);
		menu.exit = Ui ("exit", cam, 7, 4);
		menu.dialogexit = Ui ("dialogexit", cam, 0, 0, 0);
		menu.yes = Ui ("yes", menu.dialogexit.transform, -2, -1);
		menu.no = Ui ("no", menu.dialogexit.transform, 2, -1);
		Hidden (menu.dialogexit);
		Make ("music", null, Vector3.zero).AddComponent<Forever> ().gameObject.AddComponent<AudioSource> ();
	}

	static void Selection () {
		Transform cam = Cam (0);
		LevelSelection selection = cam.gameObject.AddComponent<LevelSelection> ();
		selection.bsound = new AudioClip ("button");
		selection.backBtn = Ui ("back", cam, -7, 4);
		selection.loading = Hidden (Ui ("loading", cam, 0, 3, 0));
		selection.levels = Enumerable.Range (1, 5).Select (n => Ui ("Level" + n, cam, n * 3 - 9, 0)).ToArray ();
		foreach (GameObject level in selection.levels) {
			level.GetComponent<SpriteRenderer> ().sprite = new Sprite ("lock");
			level.GetComponent<BoxCollider> ().enabled = false;
			Text (level.name + "label", level.transform, 0, -1, level.name);
		}
	}

	static void Shop () {
		Transform cam = Cam (0);
		excavatorselectionscript shop = cam.gameObject.AddComponent<excavatorselectionscript> ();
		shop.price = Text ("price", cam, 0, -2, "");
		shop.cash = Text ("cash", cam, 5, 4, "");
		shop.yellow = Make ("yellow", null, new Vector3 (0, 0, 5), "yellow");
		shop.red = Make ("red", null, new Vector3 (0, 0, 5), "red");
		shop.yellow.AddComponent<rotationexcavator> ();
		shop.red.AddComponent<rotationexcavator> ();
		shop.yelowbusbar = Ui ("yelowbusbar", cam, 0, 3, 0);
		shop.whitebusbar = Ui ("whitebusbar", cam, 0, 3, 0);
		Ui ("left", cam, 6, 0);
		Ui ("right", cam, -6, 0);
		Ui ("select", cam, 0, -4);
		shop.buy = Ui ("buy", cam, 3, -4);
		shop.cashdialog = Hidden (Ui ("cashdialog", cam, 0, 0, 0));
		shop.Okbutton = Ui ("okbutton", shop.cashdialog.transform, 0, 1);
	}

	/// <summary>The camera's part of every level: timer, dialogs and their buttons, pads and steering wheel.</summary>
	static void LevelHud (Transform cam, string title) {
		cam.gameObject.AddComponent<TimeController> ();
		GameDialogs dialogs = cam.gameObject.AddComponent<GameDialogs> ();
		Transform controls = Make ("excavatorcontrollers", cam, new Vector3 (0, 0, 10)).transform;
		dialogs.racepad = gas = Ui ("gaspad", controls, 6, -3);
		dialogs.breakpad = brake = Ui ("brakepad", controls, 4, -3);
		dialogs.gearpad = gear = Ui ("gearpad", controls, 6, 0);
		horn = Ui ("horn", controls, -3, -3);
		wheel = Ui ("wheel", controls, -6, -2.5f, 3);
		joystick = Ui ("joystick", controls, -3, 1);
		Bind (Ui ("pause", controls, 7, 4), cam.gameObject, "Dia_Paused", true);
		dialogs.levelDialog = Text ("title", cam, 0, 2, title).gameObject;
		dialogs.allBG = Hidden (Ui ("allBG", cam, 0, 0, 0));
		dialogs.timesuccess = Text ("timesuccess", cam, 0, 2, "");
		dialogs.timefail = Text ("timefail", cam, 0, 2, "");
		string[] ends = { "restart:Btn_Restart", "main:Btn_Main" };
		dialogs.success = Dialog ("success", cam, new[] { "next:Btn_Next" }.Concat (ends));
		dialogs.failed = Dialog ("failed", cam, ends);
		dialogs.timesup = Dialog ("timesup", cam, ends);
		dialogs.gameover = Dialog ("gameover", cam, ends);
		dialogs.paused = Dialog ("paused", cam, new[] { "resume:Btn_Resume" }.Concat (ends));
	}
	static GameObject Dialog (string name, Transform cam, System.Collections.Generic.IEnumerable<string> buttons) {
		GameObject dialog = Ui (name, cam, 0, 0, 0);
		int x = -3;
		foreach (string[] button in buttons.Select (b => b.Split (':'))) {
			Bind (Ui (button [0], dialog.transform, x, -1), cam.gameObject, button [1]);
			x += 3;
		}
		return Hidden (dialog);
	}

	static CarController Vehicle (string name, Vector3 at) {
		GameObject v = Make (name, null, at, name);
		v.AddComponent<BoxCollider> ().size = new Vector3 (2, 2, 4);
		v.AddComponent<Rigidbody> ().mass = 1500;
		v.AddComponent<AudioSource> ();
		CarController car = v.AddComponent<CarController> ();
		car.hcamera = camera;
		car.enginePower = 1000;
		car.wheels = car.tyre = Enumerable.Range (1, 4).Select (n => Make (name + " wheel " + n, v.transform, new Vector3 (n % 2 == 1 ? -1 : 1, -1, n <= 2 ? 1.5f : -1.5f)).transform).ToArray ();
		foreach (Transform w in car.wheels) w.gameObject.AddComponent<WheelCollider> ();
		car.frdisks = car.wheels.Take (2).ToArray ();
		car.GasPad = gas;
		car.BreakPad = brake;
		car.GearPad = gear;
		car.hornButton = horn;
		car.joystick = joystick;
		car.gearForward = new Sprite ("gearforward");
		car.gearReverse = new Sprite ("gearreverse");
		car.joyForward = new Sprite ("joyforward");
		car.joyReverse = new Sprite ("joyreverse");
		car.sound_carIdle = new AudioClip ("idle");
		car.hornSound = new AudioClip ("horn");
		v.AddComponent<Rotation> ().steeringWheel = wheel;
		return car;
	}
	static GameObject Walker (string name, Transform parent, Vector3 at, Transform target) {
		GameObject person = Make (name, parent, at, "person");
		movemwnt walk = person.AddComponent<movemwnt> ();
		walk.Target = target;
		walk.enabled = false;
		person.AddComponent<Animation> ().AddClip ("Move_Walk225", 1);
		return person;
	}
	static GameObject Bay (string name, Vector3 at, string tag) {
		GameObject bay = Make (name, null, at, name);
		bay.AddComponent<BoxCollider> ().size = new Vector3 (4, 0.2f, 6);
		bay.tag = tag;
		return bay;
	}

	/// <summary>A bus route: stops in a row along z, the final bay after them, cones and a red-light trigger beside the road.</summary>
	static void BusLevel (int level, int stops) {
		Transform cam = Cam (100);
		LevelHud (cam, "Level " + level);
		Hidden (joystick);
		CarController bus = Vehicle ("bus", new Vector3 (0, 1, 0));
		Detection3 route = bus.gameObject.AddComponent<Detection3> ();
		Detection2 bay = bus.gameObject.AddComponent<Detection2> ();
		rainfall weather = bus.gameObject.AddComponent<rainfall> ();
		route.parking = new GameObject[stops];
		route.parkingRef = new GameObject[stops];
		route.personsoutsidebus = new GameObject[stops];
		for (int i = 0; i < stops; i++) {
			Vector3 at = new Vector3 (0, -0.5f, 20 * (i + 1));
			route.parking [i] = Bay ("stop" + (i + 1), at, "parking1");
			route.parking [i].SetActive (i == 0);
			route.parkingRef [i] = Make ("stopref" + (i + 1), null, at + new Vector3 (0, 0, 1));
			route.personsoutsidebus [i] = Walker ("waiting" + (i + 1), null, at + new Vector3 (4, 1, 0), bus.transform);
		}
		Vector3 end = new Vector3 (0, -0.5f, 20 * (stops + 1));
		Transform path = Make ("path", null, Vector3.zero).AddComponent<PathShow> ().transform;
		for (int i = 0; i <= stops; i++) Make ("point" + i, path, new Vector3 (0, 0, 20 * i));
		Bay ("Parking2", end, "ground");
		bay.parkingRef = Make ("Parking2ref", null, end + new Vector3 (0, 0, 1));
		bay.parking = Hidden (Ui ("parked", cam, 0, 3, 0));
		weather.personinsidebus = bay.personinsidebus = Enumerable.Range (1, 3).Select (n => Walker ("rider" + n, bus.transform, Vector3.zero, bay.parkingRef.transform)).ToArray ();
		bay.jalnotraLife = Enumerable.Range (1, 3).Select (n => Ui ("life" + n, cam, n - 8, 4, 0)).ToArray ();
		bay.lifeCount = 3;
		bay._unrealisticParticle = Hidden (Make ("unrealistic", bus.transform, Vector3.zero, "unrealistic"));
		for (int n = 1; n <= 3; n++) Make ("cone" + n, null, new Vector3 (10, 1, 10 * n), "cone", 1).tag = "cone";
		weather.rain = Hidden (Ui ("rain", cam, 0, 0, 0));
		weather.rainSpriteStart = Hidden (Ui ("raindrops", cam, 0, 0, 0));
		Make ("red", null, new Vector3 (-10, 4, 10), "red").tag = "redSignal";
		Make ("green", null, new Vector3 (-10, 5, 10), "green").tag = "GreenSignal";
		GameObject signal = Make ("signal", null, new Vector3 (-10, 1, 10), null, 4);
		signal.tag = "traffcSignalCollider";
		signal.GetComponent<BoxCollider> ().isTrigger = true;
		GameObject arrow = Make ("arrow", bus.transform, new Vector3 (0, 3, 0), "arrow");
		arrow.tag = "arrow";
		arrow.AddComponent<TargetPod> ().arrowTarget = route.parking [0];
	}

	/// <summary>Two excavators beside the sand, one dumper, and the dumper's Parking ahead of it.</summary>
	static void DigAndHaul () {
		Transform cam = Cam (100);
		LevelHud (cam, "Dig and haul");
		VehicleController vehicles = cam.gameObject.AddComponent<VehicleController> ();
		CameraFollow follow = cam.gameObject.AddComponent<CameraFollow> ();
		CarController dumper = Vehicle ("dumper", new Vector3 (0, 1, -10));
		dumper.rigidbody.isKinematic = true;
		dumper.enabled = false;
		dumper.GetComponent<Rotation> ().enabled = false;
		Detection parking = dumper.gameObject.AddComponent<Detection> ();
		Bay ("Parking", new Vector3 (0, -0.5f, 30), "Untagged");
		parking.parkingRef = Make ("Parkingref", null, new Vector3 (0, 0, 31));
		parking.parking = Hidden (Ui ("parked", cam, 0, 3, 0));
		GameObject sand = Hidden (Make ("sand", dumper.transform, new Vector3 (0, 1.5f, 0), "sand"));
		GameObject arrow = Hidden (Make ("dumperarrow", dumper.transform, new Vector3 (0, 3, 0), "arrow"));
		GameObject fillAgain = Hidden (Text ("fillagain", cam, 0, 2, "Fill again").gameObject);
		fillAgain.AddComponent<DelItSelf> ();
		vehicles.exc = new GameObject[2];
		for (int k = 0; k < 2; k++) {
			GameObject excavator = vehicles.exc [k] = Vehicle ("excavator" + (k + 1), new Vector3 (10 * k - 5, 1, 0)).gameObject;
			excavator.AddComponent<Animation> ().AddClip ("Take 001", 3);
			excavatormovement dig = excavator.AddComponent<excavatormovement> ();
			dig.hcamera = camera;
			dig.joystick = joystick;
			dig.joyForward = new Sprite ("joyforward");
			dig.joyReverse = new Sprite ("joyreverse");
			dig.excavatorbody = Make ("arm" + (k + 1), excavator.transform, Vector3.zero, "arm");
			dig.excavatorinsand = Hidden (Make ("bucket" + (k + 1), excavator.transform, Vector3.zero, "bucket"));
			dig.sandindumper = sand;
			dig.dumperArrow = arrow;
			dig.fillAgainTextMesh = fillAgain;
		}
		vehicles.excavator1 = vehicles.exc [0];
		vehicles.excavator2 = vehicles.exc [1];
		vehicles.dumper = dumper.gameObject;
		follow.target = vehicles.excavator1.transform;
	}
}

/// <summary>A UI button's binding, as the scene would hold it: a tap on the object calls the method on the target.</summary>
public class UIButton : MonoBehaviour {
	public GameObject target;
	public string method;
	public object argument;
	RaycastHit hit;

	void Update () {
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit) && hit.collider.gameObject == gameObject) {
			target.SendMessage (method, argument);
		}
	}
}
