// Stand-in for the Unity engine's GUI, input and services (UnityEngine), set by the host in example/; it is not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static Vector3? clique;

		static void Mostrar(string controle, Rect position, object conteudo)
		{
			Console.WriteLine(controle + " " + position + " " + conteudo);
		}

		public static void Box(Rect position, string text)
		{
			Mostrar("Box", position, text);
		}

		public static void Label(Rect position, string text)
		{
			Mostrar("Label", position, text);
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Mostrar("DrawTexture", position, image);
		}

		public static bool Button(Rect position, string text)
		{
			Mostrar("Button", position, text);
			if (clique == null)
				return false;
			Vector3 c = clique.Value;
			if (c.x < position.x || c.y < position.y || c.x > position.x + position.width || c.y > position.y + position.height)
				return false;
			clique = null;
			return true;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768 in this stub, whereas Unity reports the real screen size.
		/// </summary>
		public const int width = 1024;
		public const int height = 768;
	}

	public static class Application
	{
		public static string nivelPendente;
		public static bool sair;

		public static void LoadLevel(string name)
		{
			nivelPendente = name;
		}

		public static void Quit()
		{
			sair = true;
		}
	}

	public static class Input
	{
		public static Dictionary<string, float> eixos = new Dictionary<string, float>();
		public static HashSet<string> teclas = new HashSet<string>();
		public static HashSet<int> botoes = new HashSet<int>();

		/// <summary>
		/// An axis never set gives 0 here, while Unity throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float valor;
			eixos.TryGetValue(axisName, out valor);
			return valor;
		}

		public static bool GetKeyDown(string name)
		{
			return teclas.Contains(name);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return botoes.Contains(button);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random sorte = new System.Random();

		public static int Range(int min, int max)
		{
			return sorte.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)(sorte.Next(int.MaxValue) / (double)(int.MaxValue - 1));
		}
	}
}
