using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Plays the scenes from typed lines: "Script.method" presses the button wired to that method, a
// key name such as "Escape" holds that key for a frame, "wait S" plays S seconds of frames. After
// each line it prints the active objects of the loaded scene, with each Slider's value and Text.
Scenes.Start();
Engine.Frame();
Show();
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null)
{
    line = line.Trim();
    var words = line.Split('.');
    if (line.StartsWith("wait ") && float.TryParse(line.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
    {
        Engine.Play(seconds);
    }
    else if (Enum.TryParse(line, out KeyCode key) && key.ToString() == line)
    {
        Engine.Key = key;
        Engine.Frame();
    }
    else if (words.Length == 2 && Engine.Objects.SelectMany(o => o.components).FirstOrDefault(c => c.GetType().Name == words[0]) is Component script
        && script.GetType().GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) is MethodInfo button)
    {
        button.Invoke(script, null);
        Engine.Frame();
    }
    else
    {
        Console.WriteLine("No button, key or wait \"" + line + "\" in " + Scenes.BuildList[Application.loadedLevel] + ": type Script.method, Escape or wait S.");
        continue;
    }
    Show();
}

static void Show()
{
    Console.WriteLine(Scenes.BuildList[Application.loadedLevel] + ": " + string.Join(" ", Engine.Objects.Where(o => o.activeSelf).Select(o => o.name
        + string.Concat(o.components.Select(c => c is Slider s ? "[" + s.value.ToString("0.00", CultureInfo.InvariantCulture) + "]" : c is Text t ? "[" + t.text + "]" : "")))));
}
