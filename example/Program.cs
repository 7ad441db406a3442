// Plays the Unity player's part: builds scene 0, takes typed commands and prints what the screen
// shows. Sounds, animator triggers and log lines are printed by the engine stand-in as they happen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

string[] buttons = { "Submit", "Cancel", "XButton", "OpenDoor_P1", "OpenDoor_P2", "ResetPosition_P1", "ResetPosition_P2" };
string[] axes = { "Horizontal_P1", "Vertical_P1", "LookAround_P1", "Horizontal_P2", "Vertical_P2", "LookAround_P2" };
string[] panels = { "Menu Canvas", "Credits", "Exit", "Before Match", "Game Interface", "End Round", "Game Over", "Red Ribbon", "Blue Ribbon" };
string[] moving = { "Player 1", "Microwave_p1", "Player 2", "Microwave_p2", "Door 1", "Door 2" };

Host.Register(0, Scene0.Build);
Host.Load(0);
Console.WriteLine("Commands: press NAME..., axis NAME VALUE, wait SECONDS, hit A B");
PrintScreen();

string line;
// QuitCalled is checked before each read, so once a command makes the game quit, no further line
// is read.
while (!Host.QuitCalled && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length > 0)
    {
        var error = Execute(words, line);
        if (error == null)
            PrintScreen();
        else
            Console.WriteLine(error);
    }
}
if (Host.QuitCalled)
    Console.WriteLine("The game quit.");

// Runs one command; returns what went wrong, or null.
string Execute(string[] words, string line)
{
    switch (words[0])
    {
        case "press" when words.Length > 1:
            // Each word after press must be a listed button or a KeyCode name. The first word that
            // is neither is reported and nothing is pressed: "press Submit Jump" reports Jump.
            var unknown = words.Skip(1).FirstOrDefault(w => !buttons.Contains(w) && !Enum.IsDefined(typeof(KeyCode), w));
            if (unknown != null)
                return $"No button or key is called {unknown}";
            // The names are down only during the one frame run at the end of Execute, and are
            // cleared after it.
            Host.Press(words[1..]);
            break;
        // A missing or unparsable number fails this guard and falls through to default. An axis
        // keeps its value, and no frame is run, so its effect shows from the next press, wait or
        // hit.
        case "axis" when words.Length == 3 && TryNumber(words[2], out var value):
            if (!axes.Contains(words[1]))
                return $"No axis is called {words[1]}";
            Host.SetAxis(words[1], value);
            return null;
        case "wait" when words.Length == 2 && TryNumber(words[1], out var seconds):
            // Runs round(seconds / 0.02) frames, so "wait 1" runs 50.
            Host.Run(seconds);
            return null;
        case "hit" when words.Length > 2:
            // Only the first name must be a single word; the rest is joined back together, so "hit
            // Food Player 1" collides Food with Player 1.
            var other = string.Join(' ', words[2..]);
            var (first, second) = (InPlay(words[1]), InPlay(other));
            if (first == null || second == null)
                return $"Nothing in play is called {(first == null ? words[1] : other)}";
            Host.Collide(first, second);
            break;
        default:
            return $"Not understood: {line}";
    }
    // Press and hit end with one 0.02 s frame, so the screen printed next already shows their
    // effect.
    Host.Frame(Host.FrameSeconds);
    return null;
}

// The first object in play whose tag or name it is: what Unity's physics would find.
GameObject InPlay(string name) => Host.Objects.FirstOrDefault(o => o.activeInHierarchy && (o.tag == name || o.name == name));

// The invariant culture reads "0.5" the same whatever the system's decimal separator is.
bool TryNumber(string text, out float number) => float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);

void PrintScreen()
{
    var inPlay = Host.Objects.Where(o => o.activeInHierarchy).ToList();
    // Panels are listed in the order of the panels array; a panel under an inactive parent is left
    // out.
    Console.WriteLine("  panels: " + string.Join(", ", panels.Where(p => inPlay.Any(o => o.name == p))));
    var texts = inPlay.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => $"{t.gameObject.name}: {t.text}");
    Console.WriteLine("  texts: " + string.Join(" | ", texts));
    foreach (var o in inPlay.Where(o => moving.Contains(o.name)))
        Console.WriteLine($"  {o.name} at {o.transform.position} turned {Angles(o.transform.rotation)}");
    // Clones keep the tag of their template, so spawned food and metal are counted here.
    Console.WriteLine($"  food in play: {inPlay.Count(o => o.tag == "Food")}, metal in play: {inPlay.Count(o => o.tag == "Metal")}");
}

// Unity's Euler angles of a rotation, in degrees.
string Angles(Quaternion q)
{
    // Adding 0f turns -0 into 0, so a level axis never prints as -0.
    float Degrees(float radians) => MathF.Round(radians * 180f / MathF.PI, 1) + 0f;
    // The clamp keeps Asin from giving NaN when rounding pushes its argument just past ±1. The
    // three angles undo the y, then x, then z order in which Euler composes a rotation.
    var x = MathF.Asin(Math.Clamp(2f * (q.w * q.x - q.y * q.z), -1f, 1f));
    var y = MathF.Atan2(2f * (q.w * q.y + q.x * q.z), 1f - 2f * (q.x * q.x + q.y * q.y));
    var z = MathF.Atan2(2f * (q.w * q.z + q.x * q.y), 1f - 2f * (q.x * q.x + q.z * q.z));
    return $"({Degrees(x)}, {Degrees(y)}, {Degrees(z)})";
}
