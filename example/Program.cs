using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part. Loads level 0, then runs one frame per line of standard input
/// and prints the state when input ends.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.buildLevel = Level.Build;
		Engine.LoadLevel(0);
		string line;
		while ((line = Console.ReadLine()) != null)
			Play(line);
		Show();
	}

	/// <summary>
	/// "A D" holds those keys for one frame, "50 D" for fifty, an empty line is a frame with no
	/// key, "click NAME" clicks that object, and "show" prints the state.
	/// </summary>
	static void Play(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 1 && words[0] == "show")
		{
			Show();
			return;
		}
		if (words.Length == 2 && words[0] == "click")
		{
			GameObject.Find(words[1])?.SendMessage("OnMouseDown");
			Engine.Frame();
			return;
		}
		int count = 1;
		if (words.Length > 0 && int.TryParse(words[0], out int n))
		{
			count = n;
			words = words[1..];
		}
		var held = new KeyCode[words.Length];
		for (int i = 0; i < words.Length; i++)
		{
			if (!Enum.TryParse(words[i], out held[i]))
			{
				Console.Error.WriteLine($"unknown key '{words[i]}': the keys are A D W S H Space");
				return;
			}
		}
		for (int i = 0; i < count; i++)
			Engine.Frame(held);
	}

	static void Show()
	{
		foreach (var o in Engine.objects)
		{
			string state = $"{o.name} active={o.activeSelf} position={o.transform.position}";
			if (o.GetComponent<Animator>() is Animator animator)
				state += " bools=[" + string.Join(",", animator.bools.Where(b => b.Value).Select(b => b.Key)) + "]";
			if (o.GetComponent<ParticleSystem>() is ParticleSystem particles)
				state += " emission=" + particles.enableEmission;
			if (o.GetComponent<Rigidbody>() is Rigidbody body)
				state += " kinematic=" + body.isKinematic;
			if (o.GetComponent<Renderer>() is Renderer renderer)
				state += " alpha=" + renderer.material.color.a;
			if (o.GetComponent<Player>()?.fireResistance == true)
				state += " fireResistance";
			if (o.transform.parent != null)
				state += " parent=" + o.transform.parent.name;
			Console.WriteLine(state);
		}
		if (GameObject.Find("Player")?.GetComponent<Polymorph>() is Polymorph polymorph)
			Console.WriteLine($"actualState={polymorph.actualState} hide={polymorph.hide}");
		Console.WriteLine($"level={Application.loadedLevel}");
	}
}
