// The start: does Unity's part. Loads scene 0 (or the scene named on the command line), then runs the
// player loop on typed commands: look, click X Y, key NAME, wait SECONDS, destroy NAME, quit.
using System;
using System.Linq;
using UnityEngine;

Scenes.Register();
Host.logged = Console.WriteLine;
var start = args.Length > 0 ? args[0] : "0";
Host.Load(int.TryParse(start, out var number) ? number : Host.scenes.FindIndex(s => s.name == start));
Host.Frame();
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	switch (words.FirstOrDefault())
	{
		case "look":
			Host.Frame();
			Console.WriteLine("screen:");
			foreach (var drawn in Host.screen)
				Console.WriteLine($"  {drawn.kind} '{drawn.name}' {drawn.text}".TrimEnd() + $" at {drawn.rect}");
			Console.WriteLine("objects:");
			foreach (var named in Host.Active().GroupBy(o => o.name))
				Console.WriteLine($"  {named.Key} " + string.Join(" ", named.Select(o => o.transform.position + (o.GetComponent<AudioSource>()?.isPlaying == true ? " playing" : ""))));
			break;
		case "click" when words.Length == 3:
			Host.Click(float.Parse(words[1]), float.Parse(words[2]));
			Host.Frame();
			break;
		case "key" when words.Length == 2 && Enum.TryParse<KeyCode>(words[1], true, out var key):
			Host.Key(key);
			Host.Frame();
			break;
		case "wait" when words.Length == 2:
			for (var frames = Math.Max(1, (int)(float.Parse(words[1]) * 30)); frames > 0 && !Host.quit; frames--)
				Host.Frame();
			break;
		case "destroy" when words.Length == 2:
			foreach (var obj in Host.Active().Where(o => o.name == words[1]))
				UnityEngine.Object.Destroy(obj);
			Host.Frame();
			break;
		case "quit":
			return;
		default:
			Console.WriteLine("commands: look, click X Y, key Escape|A|N, wait SECONDS, destroy NAME, quit");
			break;
	}
}
