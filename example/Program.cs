// The start: does the host's part that Unity would do. It loads the first scene, "MainView", runs
// the engine stand-in's loop and reads commands, one a line: "click NAME" and "wait SECONDS". After
// each it prints the objects now shown; the stand-ins print what they report as it happens.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

SceneManager.LoadScene("MainView");
Engine.Frame();
var all = MainView.Build();
string Shown()
{
    var names = all.Where(o => o != null && o.activeInHierarchy).Select(o => o.name).ToArray();
    return "shown: " + (names.Length == 0 ? "(nothing)" : string.Join(", ", names));
}

Engine.Frame();
Console.WriteLine(Shown());
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 2 && words[0] == "click")
    {
        var target = all.FirstOrDefault(o => o != null && o.name == words[1]);
        if (target == null) Console.WriteLine("there is no button named " + words[1]);
        else if (!Engine.Click(target)) Console.WriteLine(words[1] + " cannot be clicked now");
        Engine.Frame();
    }
    else if (words.Length == 2 && words[0] == "wait" && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
    {
        // Tells each change of what is shown while the time passes.
        var before = Shown();
        Engine.Run(seconds, () =>
        {
            var shown = Shown();
            if (shown != before) Console.WriteLine($"{Engine.Now:0.0} s, {shown}");
            before = shown;
        });
    }
    else if (words.Length > 0)
    {
        Console.WriteLine("commands: click NAME, wait SECONDS");
        continue;
    }
    Console.WriteLine(Shown());
}
