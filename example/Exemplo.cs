/*
 * Runs the game scripts in a console host. It builds one level of objects, then reads commands
 * from standard input until input ends or Application.Quit sets the quit flag. Comando handles
 * each line: it queues input, sends messages, fakes trigger and collision events, prints objects
 * or runs frames through Quadro. Each frame starts new scripts and calls their FixedUpdate, Update
 * and OnGUI by reflection, moves rigidbodies and clears one-frame input. The scene list, the
 * started-script set and the pending level are shared static state that Carregar resets, and a
 * LoadLevel request takes effect only at the end of a frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Exemplo
{
	/// <summary>
	/// Scripts that have already had Awake, Main and Start called; HashSet.Add returns false for
	/// these, so each script starts once per level load.
	/// </summary>
	static HashSet<MonoBehaviour> iniciados = new HashSet<MonoBehaviour>();

	public static void Main(string[] args)
	{
		// With no argument the host opens the Menu level.
		Carregar(args.Length > 0 ? args[0] : "Menu");
		string linha;
		while (!Application.sair && (linha = Console.ReadLine()) != null)
		{
			try
			{
				Comando(linha);
			}
			catch (Exception e)
			{
				// Only the message is printed and the loop goes on, so a bad number, a missing
				// argument or an exception thrown inside a script ends only that command.
				Console.WriteLine(e.Message);
			}
		}
	}

	public static void Carregar(string nivel)
	{
		GameObject.cena.Clear();
		iniciados.Clear();
		// Clearing the request here stops a LoadLevel from the old level firing again after this
		// load.
		Application.nivelPendente = null;
		Console.WriteLine("Level " + nivel);
		if (nivel == "Menu")
			NivelMenu();
		else if (nivel == "FlyToWIN")
			NivelFlyToWIN();
		else if (nivel == "Fisica")
			NivelFisica();
		else
			Console.WriteLine(nivel + " holds no script of this project: the level is empty");
	}

	static GameObject Objeto(string nome, float x, float y, float z, params Type[] tipos)
	{
		GameObject obj = new GameObject(nome);
		obj.transform.position = new Vector3(x, y, z);
		foreach (Type tipo in tipos)
			obj.AddComponent(tipo);
		return obj;
	}

	/// <summary>
	/// The template is built like any object and then taken out of the scene, so Find, the frame
	/// loop and "show" never see it; Instantiate puts copies into the scene.
	/// </summary>
	static GameObject Prefab(string nome, params Type[] tipos)
	{
		GameObject obj = Objeto(nome, 0, 0, 0, tipos);
		GameObject.cena.Remove(obj);
		return obj;
	}

	static T Adicionar<T>(GameObject obj) where T : Component
	{
		return (T)obj.AddComponent(typeof(T));
	}

	/// <summary>
	/// The asset carries only its name, which is what the console prints for it, so output such as
	/// "som_Moeda" shows which clip a script played.
	/// </summary>
	static T Arte<T>(string nome) where T : UnityEngine.Object, new()
	{
		T arte = new T();
		arte.name = nome;
		return arte;
	}

	static void NivelMenu()
	{
		GameObject titulo = Objeto("Titulo", 0, 0, 0, typeof(TextMesh));
		MenuManager menu = Adicionar<MenuManager>(Objeto("Menu", 0, 0, 0, typeof(AudioSource)));
		menu.click = Arte<AudioClip>("click");
		menu.interfaceSkin = Arte<GUISkin>("interfaceSkin");
		menu.extraPaper = Arte<Texture2D>("extraPaper");
		menu.TelaMenu = Arte<Texture2D>("TelaMenu");
		menu.titleText = (TextMesh)titulo.GetComponent(typeof(TextMesh));
	}

	static void NivelFlyToWIN()
	{
		GameObject particula = Prefab("Particula_Moeda");
		// Player 1 is placed at x = -100 and player 2 at x = 200; the camera, spawner and two
		// coins of each player share that x.
		for (int i = 1; i <= 2; i++)
		{
			float x = i == 1 ? -100 : 200;
			GameObject jogador = Objeto("Player" + i, x, 10, 0, typeof(Rigidbody), typeof(AudioSource));
			// The tag equals the name, so a lookup by tag for "Player1" finds this object.
			jogador.tag = jogador.name;
			ControleColisao colisao = Adicionar<ControleColisao>(jogador);
			colisao.som_Moeda = Arte<AudioClip>("som_Moeda");
			// Both players share one particle template, while each spawner gets its own three
			// templates.
			colisao.Particula_Moeda = particula;
			Adicionar<ControlePersonagem>(jogador);
			Objeto("CameraP" + i, x, 15, -20, typeof(Camera)).tag = "CameraP" + i;
			CriarEspec espec = Adicionar<CriarEspec>(Objeto("CriarEspec" + i, x, 10, 0));
			espec.PrefabEnergia = Prefab("PrefabEnergia");
			espec.PrefabImortal = Prefab("PrefabImortal");
			espec.PrefabEnergiaExtra = Prefab("PrefabEnergiaExtra");
			Objeto("Moedas", x, 10, 20);
			Objeto("Moedas", x, 10, 40);
		}
		Objeto("Audio Moeda", 0, 0, 0, typeof(AudioSource));
		ControleMultiPlayer controle = Adicionar<ControleMultiPlayer>(Objeto("ControleMultiPlayer", 0, 0, 0, typeof(AudioSource)));
		controle.Play = true;
		controle.Primeiro = Arte<Texture2D>("Primeiro");
		controle.Segundo = Arte<Texture2D>("Segundo");
		controle.J1Ganhou = Arte<Texture2D>("J1Ganhou");
		controle.J2Ganhou = Arte<Texture2D>("J2Ganhou");
		controle.click = Arte<AudioClip>("click");
		controle.interfaceSkin = Arte<GUISkin>("interfaceSkin");
	}

	static void NivelFisica()
	{
		MoveFsica jogador = Adicionar<MoveFsica>(Objeto("Jogador", 0, 1, 0, typeof(Rigidbody)));
		jogador.sol = Adicionar<Light>(Objeto("Sol", 0, 20, 0));
		jogador.lanterna = Adicionar<Light>(Objeto("Lanterna", 0, 1, 0));
		jogador.cor_verde = new Color(0, 1, 0);
		jogador.mat_novo = Arte<Material>("mat_novo");
		jogador.Obj_prefab = Prefab("Bola", typeof(Rigidbody));
		jogador.obj_posaux = Objeto("PosAux", 0, 1, 2);
		Adicionar<Robo0>(Objeto("Robo", 0, 0, 10));
		Objeto("Bola", 3, 1, 0, typeof(Rigidbody));
		foreach (string nome in new string[] { "Bonus", "Bomba", "Sala", "Portal", "Portal2" })
			Objeto(nome, 0, 0, 0);
	}

	/// <summary>
	/// Objects that are not active and behaviours that are not enabled are skipped, and the list is
	/// built before any call, so scripts added later in the same pass are not reached until the
	/// next pass.
	/// </summary>
	static List<MonoBehaviour> Scripts(params GameObject[] objetos)
	{
		List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		foreach (GameObject obj in objetos)
			if (obj.active)
				foreach (Component c in obj.componentes)
					if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
						scripts.Add((MonoBehaviour)c);
		return scripts;
	}

	static void Chamar(MonoBehaviour script, string metodo, object arg)
	{
		// GetMethod finds only public methods; a script without the method is skipped. A method
		// with no parameters gets no arguments, and any other gets arg as its single argument.
		MethodInfo m = script.GetType().GetMethod(metodo);
		if (m != null)
			m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { arg }, null);
	}

	static void Mensagem(List<MonoBehaviour> scripts, string metodo, object arg)
	{
		foreach (MonoBehaviour script in scripts)
			Chamar(script, metodo, arg);
	}

	static void Quadro()
	{
		// Each frame is a fixed 0.02 seconds.
		Time.deltaTime = 0.02f;
		// Awake, Main and Start run for one new script before the next one starts, and a script
		// created during this frame's Update is started at the start of the next frame.
		foreach (MonoBehaviour script in Scripts(GameObject.cena.ToArray()))
			if (iniciados.Add(script))
				foreach (string metodo in new string[] { "Awake", "Main", "Start" })
					Chamar(script, metodo, null);
		foreach (string metodo in new string[] { "FixedUpdate", "Update" })
			Mensagem(Scripts(GameObject.cena.ToArray()), metodo, null);
		// Each rigidbody moves by velocity times 0.02 and useGravity is not read, so a velocity of
		// (0, 0, 10) moves 0.2 along z each frame.
		foreach (GameObject obj in GameObject.cena)
			if (obj.rigidbody != null)
				obj.transform.position = obj.transform.position + obj.rigidbody.velocity * Time.deltaTime;
		Mensagem(Scripts(GameObject.cena.ToArray()), "OnGUI", null);
		// Clicks, keys and mouse buttons last one frame, while axis values stay until they are set
		// again.
		GUI.clique = null;
		Input.teclas.Clear();
		Input.botoes.Clear();
		if (Application.nivelPendente != null)
			Carregar(Application.nivelPendente);
	}

	static GameObject Achar(string nome)
	{
		GameObject obj = GameObject.Find(nome);
		if (obj == null)
			Console.WriteLine("No object " + nome + " in this level");
		return obj;
	}

	public static void Comando(string linha)
	{
		// Runs of spaces count as one separator, and an empty line does nothing.
		string[] p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0)
			return;
		GameObject obj = null;
		// These commands first look up the object named in their second word; "show" with no name
		// lists the whole scene instead.
		if (p[0] == "send" || p[0] == "trigger" || p[0] == "collide" || (p[0] == "show" && p.Length > 1))
		{
			obj = Achar(p[1]);
			if (obj == null)
				return;
		}
		switch (p[0])
		{
			case "frame":
				// "frame 10" runs ten frames and stops early once the quit flag is set.
				for (int i = p.Length > 1 ? int.Parse(p[1]) : 1; i > 0 && !Application.sair; i--)
					Quadro();
				break;
			case "click":
				GUI.clique = new Vector3(Numero(p[1]), Numero(p[2]), 0);
				break;
			case "key":
				Input.teclas.Add(p[1]);
				break;
			case "mouse":
				Input.botoes.Add(int.Parse(p[1]));
				break;
			case "axis":
				// All words between the command and the last word form the axis name, so "axis
				// Mouse X 1" sets "Mouse X" to 1.
				Input.eixos[string.Join(" ", p, 1, p.Length - 2)] = Numero(p[p.Length - 1]);
				break;
			case "load":
				Carregar(p[1]);
				break;
			case "send":
				// The optional fourth word is passed as a string.
				Mensagem(Scripts(obj), p[2], p.Length > 3 ? p[3] : null);
				break;
			case "trigger":
			case "collide":
				GameObject outro = Achar(p[2]);
				string fase = p.Length > 3 ? p[3] : "enter";
				// The phase defaults to enter and gets a capital first letter, so "stay" turns
				// into OnTriggerStay or OnCollisionStay.
				fase = char.ToUpper(fase[0]) + fase.Substring(1);
				// The event object carries only the other object.
				if (outro != null && p[0] == "trigger")
					Mensagem(Scripts(obj), "OnTrigger" + fase, new Collider { gameObject = outro });
				else if (outro != null)
					Mensagem(Scripts(obj), "OnCollision" + fase, new Collision { gameObject = outro });
				break;
			case "show":
				if (obj == null)
				{
					foreach (GameObject o in GameObject.cena)
						Console.WriteLine(o.name);
					break;
				}
				Console.WriteLine(obj.name + " tag " + obj.tag + (obj.active ? "" : " inactive"));
				foreach (Component c in obj.componentes)
				{
					Console.WriteLine("  " + c.GetType().Name);
					// Fields declared on Component or Object, such as the owner and the name, are
					// left out.
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						if (f.DeclaringType != typeof(Component) && f.DeclaringType != typeof(UnityEngine.Object))
							Console.WriteLine("    " + f.Name + " = " + f.GetValue(c));
				}
				break;
			default:
				Console.WriteLine("No command " + p[0]);
				break;
		}
	}

	static float Numero(string texto)
	{
		// The invariant culture makes "0.5" parse the same whatever the machine's culture.
		return float.Parse(texto, CultureInfo.InvariantCulture);
	}
}
