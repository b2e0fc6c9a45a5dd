/*
 * Registers the game's scene builders by name and supplies the helpers they build with. Obj and
 * its generic form create named objects under an optional parent, and Label and Btn add Text and
 * Button components on new children. Blank makes named placeholder assets, and MainCamera and
 * Monsters give each scene its own camera and monster set. Every helper creates new objects on
 * each call, so no two calls return the same object.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code as Unity would load them: objects, components, the references
/// of their public fields and the buttons' onClick calls. Art and sound are blank placeholders.
/// </summary>
public static partial class Scenes
{
	/// <summary>The area behind the monster: a button whose onClick is spawner.attack_check.</summary>
	public const string TapArea = "Canvas/TapArea";

	public static void Register()
	{
		// These names are what SceneManager.LoadScene receives, and Program loads main unless
		// given another name.
		SceneManager.Register("main", MainScene);
		SceneManager.Register("delete_saves_scene", DeleteSaves);
		SceneManager.Register("test_scene", Test);
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		// A null parent leaves the object as a scene root, which Host.Find searches first.
		if (parent != null) go.transform.parent = parent.transform;
		// Deactivation happens after parenting, and a hidden parent also hides every child made
		// under it later, because Host checks activeInHierarchy.
		if (!active) go.SetActive(false);
		return go;
	}

	static T Obj<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Obj<Text>(name, parent);
		label.text = text;
		return label;
	}

	static Button Btn(string name, GameObject parent, params UnityAction[] calls)
	{
		Button button = Obj<Button>(name, parent);
		// Listeners are added in argument order and run in that order on a press; with no calls,
		// the button does nothing when clicked.
		foreach (UnityAction call in calls) button.onClick.AddListener(call);
		return button;
	}

	static T Blank<T>(string name) where T : Object, new()
	{
		// Creates a named placeholder with the parameterless constructor; nothing is loaded.
		return new T { name = name };
	}

	static AudioSource Source(GameObject go)
	{
		// Adds a new AudioSource on each call and never reuses one.
		return go.AddComponent<AudioSource>();
	}

	static Camera MainCamera()
	{
		GameObject go = Obj("Main Camera");
		go.tag = "MainCamera";
		// Tagged MainCamera and placed at z -10 with an orthographic size of 8, set as inspector
		// values.
		go.transform.position = new Vector3(0, 0, -10);
		Camera camera = go.AddComponent<Camera>();
		camera.orthographicSize = 8f;
		return camera;
	}

	/// <summary>Blank monster prefabs; index 16 is the chest.</summary>
	static Transform[] Monsters()
	{
		// Creates 76 prefabs named Monster00 to Monster75, except index 16, which is Chest. Sprite
		// names are the lower-cased object names, such as monster05 or chest.
		Transform[] monsters = new Transform[76];
		for (int i = 0; i < monsters.Length; i++)
		{
			GameObject go = Obj(i == 16 ? "Chest" : "Monster" + i.ToString("00"));
			go.isPrefab = true;
			go.AddComponent<SpriteRenderer>().sprite = Blank<Sprite>(go.name.ToLower());
			monsters[i] = go.transform;
		}
		return monsters;
	}

	/// <summary>delete_saves_scene: SaveLoadButton with its Save, Load and Delete all saves buttons.</summary>
	static void DeleteSaves()
	{
		MainCamera();
		GameObject canvas = Obj("Canvas");
		// The save buttons call SaveLoadButton's triggers on the Canvas itself.
		SaveLoadButton saves = canvas.AddComponent<SaveLoadButton>();
		Btn("Save", canvas, saves.SaveTrigger);
		Btn("Load", canvas, saves.LoadTrigger);
		Btn("Delete all saves", canvas, saves.DeleteAllSavesTrigger);
	}

	/// <summary>test_scene: the scripts that belong to no game screen.</summary>
	static void Test()
	{
		Camera camera = MainCamera();
		camera.gameObject.AddComponent<outlineshader>();
		camera.gameObject.AddComponent<TestEvents>();
		GameObject canvas = Obj("Canvas");

		monster_change change = Obj<monster_change>("MonsterChange");
		// Test builds its own monster set through a second Monsters call.
		change.monsters = Monsters();
		Btn("Next", canvas, change.ShowNextMonster);
		Btn("Prev", canvas, change.ShowPrevMonster);
		Btn("Quit", canvas, change.QUIT);

		camera_ascpect_test aspect = Obj<camera_ascpect_test>("AspectTest", canvas);
		aspect.cam = camera;
		InputField input = Obj<InputField>("AspectInput", aspect.gameObject);
		// One label serves both as the input field's text component and as aspect.input.
		input.textComponent = aspect.input = Label("Text", input.gameObject);
		aspect.cur_asp_text = Label("Aspect", aspect.gameObject);
		Btn("Set", aspect.gameObject, aspect.make_new_aspect);

		particle_TEST_width particles = Obj<particle_TEST_width>("ParticleTest");
		particles.ps = particles.gameObject.AddComponent<ParticleSystem>();
		particles.box = true;
		particles.cone = true;

		Text random = Label("RandomText", canvas);
		random.gameObject.AddComponent<random_text>().txt = random;
		Label("MovingText", canvas, "text").gameObject.AddComponent<CHANGE_TEXT_COORDS>();

		pplz_atack defenders = Obj<pplz_atack>("Defenders");
		defenders.pplz = new Transform[3];
		// Three defenders, each with an Animator on its Model child.
		for (int i = 0; i < defenders.pplz.Length; i++)
		{
			GameObject defender = Obj("Defender" + i, defenders.gameObject);
			Obj<Animator>("Model", defender);
			defenders.pplz[i] = defender.transform;
		}
		Btn("DefendersON", canvas, defenders.DefendersON);
		Btn("DefendersOFF", canvas, defenders.DefendersOFF);
		Btn("DefendersAttack", canvas, defenders.DefendersAttack);
		Btn("DefendersIdle", canvas, defenders.DefendersIdle);
	}
}
