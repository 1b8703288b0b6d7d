/*
 * Builds the game's scenes in code, registers each builder in Engine.scenes, and turns typed
 * commands into engine frames or printed output. Start registers the builders before loading a
 * scene, then steps one frame so the new scripts run Start, Update and OnGUI once before any
 * command arrives. The click and key commands set a value on Engine and step one frame, after
 * which the engine clears it again. Bird templates come from Engine.Prefab and stay off the object
 * list, while controllers, spawn points and trigger targets join it.
 */
using System.Globalization;
using UnityEngine;

/// The Unity editor's part: the five scenes that the scripts load by name, built in code as a Unity scene would hold
/// them, and the player's commands, one a line.
public static class Host {
	public static void Start(string scene) {
		Register();
		Engine.Load(scene);
		Engine.Step();
	}

	public static void Command(string line) {
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank line gives no words, so FirstOrDefault is null and the help line prints.
		switch (word.FirstOrDefault()) {
			case "wait":
				// Seconds become rounded frame counts at 1/30 s each, so "wait 1" steps 30 frames
				// and "wait 0.02" rounds 0.6 up to 1. The count uses Engine.frame, not the scaled
				// deltaTime, and stops early once something quits.
				for (var frames = Math.Round(double.Parse(word[1], CultureInfo.InvariantCulture) / Engine.frame); frames > 0 && !Engine.quit; frames--)
					Engine.Step();
				break;
			case "click":
				// Invariant culture reads "1.5" the same way on every machine. The click lasts
				// only for the frame stepped below, because Step clears it after OnGUI.
				Engine.clickX = float.Parse(word[1], CultureInfo.InvariantCulture);
				Engine.clickY = float.Parse(word[2], CultureInfo.InvariantCulture);
				Engine.Step();
				break;
			case "key":
				// Enum.Parse is case-sensitive here, so "Escape" works and "escape" throws.
				Engine.key = Enum.Parse<KeyCode>(word[1]);
				Engine.Step();
				break;
			case "shoot":
				// Templates are kept off Engine.objects, so only objects in the scene list that
				// carry the enemy tag are searched, in list order. With none, nothing happens and
				// no frame passes.
				var bird = GameObject.FindGameObjectsWithTag("enemy").FirstOrDefault();
				if (bird != null) Shoot(bird);
				break;
			case "screen":
				foreach (var drawn in Screen()) Console.WriteLine(drawn);
				break;
			default:
				Console.WriteLine("commands: wait S, click X Y, key Escape, shoot, screen");
				break;
		}
	}

	static void Register() {
		// Each builder runs inside Engine.Load after the object list is cleared, so every load
		// rebuilds its objects from scratch.
		Engine.scenes["GUI1"] = () => Add<MainMenu>();
		Engine.scenes["loadingScreen"] = () => Add<loadingScreen>();
		Engine.scenes["birdRunner"] = () => {
			var crow = Bird<CrowMovement>("crow");
			var runner = Add<cntroller>();
			runner.bird = crow;
			runner.g1 = Point("g1", -30, 10, -10);
			runner.g2 = Point("g2", -30, 10, 0);
			runner.g3 = Point("g3", -30, 10, 10);
			var crows = Add<CrowController>();
			crows.Crow = crow;
			crows.CrowOrigin = Point("CrowOrigin", 30, 10, 0);
			// Targets are stored in no field. They sit in the object list as trigger colliders, so
			// a body that comes within one unit of one gets OnTriggerEnter.
			Target("CrowTarget1", 0, 10, 0);
		};
		Engine.scenes["level2"] = () => {
			var eagles = Add<EagleController>();
			eagles.Eagle = Bird<EagleMovement>("eagle");
			eagles.EagleOrigin = Point("EagleOrigin", -30, 20, -10);
			eagles.EagleOrigin2 = Point("EagleOrigin2", -30, 20, 0);
			eagles.EagleOrigin3 = Point("EagleOrigin3", -30, 20, 10);
			Target("EagleTarget1", 0, 20, 0);
			var crows1 = Add<CrowGroundedController1>();
			crows1.crow = Bird<GroundedCrowMovement>("groundedCrow1");
			crows1.crowGroundedOrigin1 = Point("crowGroundedOrigin1", -20, 10, 20);
			Target("CrowGroundTarget1", 0, 0, 20);
			var crows2 = Add<CrowGroundedController2>();
			crows2.crow = Bird<GroundedCrowMovement2>("groundedCrow2");
			crows2.crowGroundedOrigin2 = Point("crowGroundedOrigin2", -20, 10, 40);
			Target("CrowGroundTarget2", 0, 0, 40);
			Target("CrowTarget2", 20, 10, 30);
		};
		Engine.scenes["level3"] = () => {
			var ducks = Add<DuckController1>();
			ducks.Duck = Bird<DuckMovement1>("duck");
			ducks.DuckOrigin1 = Point("DuckOrigin1", -20, 0, 0);
			Target("DuckTarget1", 0, 0, 0);
			Target("DuckTarget2", 10, 0, 0);
			Target("DuckTarget3", 10, 0, 10);
			var owls = Add<OwlController1>();
			owls.prefabs = new[] { "owl1", "owl2", "owl3", "owl4" }.Select(name => Bird<OwlMovement1>(name).transform).ToArray();
			owls.owlOrigin1 = Point("owlOrigin1", -30, 20, -15);
			owls.owlOrigin2 = Point("owlOrigin2", -30, 20, -5);
			owls.owlOrigin3 = Point("owlOrigin3", -30, 20, 5);
			owls.owlOrigin4 = Point("owlOrigin4", -30, 20, 15);
			Target("OwlTarget1", 10, 20, 0);
			var pigeons = Add<GPigeonController1>();
			pigeons.pigeon = Bird<gPigeonMovement1>("pigeon");
			pigeons.gPigeonOrigin11 = Point("gPigeonOrigin11", -20, 40, 0);
			Target("GPigeonTarget1", 0, 40, 0);
			Target("GPigeonTarget2", 10, 40, 0);
			Target("GPigeonTarget3", 0, 40, 10);
			Target("PigeonEnd", -20, 40, 10);
			Add<DeadBirdCounter>().gameObject.AddComponent<GUIText>();
			Add<Timer3>().gameObject.AddComponent<GUIText>();
		};
	}

	/// The player's shot: a bullet on the bird for one frame, gone after the hit.
	public static void Shoot(GameObject bird) {
		// Neither the bullet's collider nor the bird's is a trigger, and their positions coincide,
		// so the step below sends OnCollisionEnter to both.
		var bullet = new GameObject("bullet") { tag = "Bullet" };
		bullet.AddComponent<Collider>();
		bullet.AddComponent<Rigidbody>();
		bullet.transform.position = bird.transform.position;
		Engine.Step();
		// Destroy only queues the bullet, so it leaves the object list at the end of the next
		// frame stepped.
		UnityEngine.Object.Destroy(bullet);
	}

	/// What the last frame drew, the GUIText texts, and each bird with its tag and position.
	static IEnumerable<string> Screen() {
		// Spawned birds are picked out by the "(Clone)" suffix that Instantiate adds, which
		// templates and scene objects lack. The drawn lines come from the last OnGUI pass.
		return Engine.drawn
			.Concat(Engine.objects.Select(o => o.GetComponent<GUIText>()).Where(t => t != null).Select(t => "text " + t.text))
			.Concat(Engine.objects.Where(o => o.name.EndsWith("(Clone)")).Select(o => "bird " + o.name + " " + o.tag + " " + o.transform.position));
	}

	static T Add<T>() where T : MonoBehaviour, new() {
		var behaviour = new GameObject(typeof(T).Name).AddComponent<T>();
		Fill(behaviour);
		return behaviour;
	}

	/// What the inspector gives a script: a blank texture named after each texture field, and the "hit" clip.
	static void Fill(Component script) {
		foreach (var field in script.GetType().GetFields()) {
			// Only fields typed exactly Texture or AudioClip match. A Texture field called logo,
			// for example, gets a texture whose name, printed through ToString, is logo.
			if (field.FieldType == typeof(Texture)) field.SetValue(script, new Texture2D { name = field.Name });
			if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = "hit" });
		}
	}

	static GameObject Bird<T>(string name) where T : MonoBehaviour, new() {
		// Prefab keeps the template off the object list, so it gets no Start, no Update and no
		// contacts. Instantiate later copies every component added here, including the kinematic
		// Rigidbody.
		var bird = Engine.Prefab(name);
		Fill(bird.AddComponent<T>());
		bird.AddComponent<Collider>();
		bird.AddComponent<Rigidbody>().isKinematic = true;
		bird.AddComponent<AudioSource>();
		bird.AddComponent<Animation>();
		return bird;
	}

	static GameObject Point(string name, float x, float y, float z) {
		var point = new GameObject(name);
		point.transform.position = new Vector3(x, y, z);
		return point;
	}

	static void Target(string name, float x, float y, float z) {
		Point(name, x, y, z).AddComponent<Collider>().isTrigger = true;
	}
}
