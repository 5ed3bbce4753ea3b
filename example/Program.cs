// The host's part, as ScriptHookVDotNet does it in GTA V: it creates the mod's script, runs frames that
// raise its Tick, and between frames reads the player's input from standard input, one command a line.
using System;
using System.Globalization;
using System.Windows.Forms;
using GTA;
using GTA.Math;

/// <summary>
/// Drives the mod from text: every input line is one command, which either runs frames (and so
/// Tick) or changes the player's state between frames.
/// </summary>
static class Program
{
    /// <summary>
    /// The invariant culture makes "12.5" parse the same on every machine; a locale with a comma
    /// decimal separator would read it differently.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static int Main()
    {
        // The script is created once and not kept here; after this, the only way to reach it is
        // the Host calls that raise its Tick.
        new GTA6Heist.GTA6Heist();
        string line;
        // Reads until input ends; a null from ReadLine ends the loop and the run exits with code
        // 0.
        while ((line = Console.ReadLine()) != null)
        {
            // Splitting on spaces and tabs, with empty entries dropped, accepts any amount of
            // whitespace; a blank line gives no words and is skipped.
            string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            // A malformed command prints "bad input" and the loop goes on with the next line. This
            // covers a missing argument, a number that does not parse or does not fit an int, and
            // an unknown control or key name. Any other exception is not caught here.
            try
            {
                switch (w[0])
                {
                    case "tick": Host.Frames(int.Parse(w[1])); break;
                    case "goto": Host.Goto(new Vector3(F(w[1]), F(w[2]), F(w[3]))); break;
                    // Control and key names must match an enum member exactly, since Enum.Parse is
                    // case-sensitive by default; an unknown name throws ArgumentException.
                    case "press": Host.Press((GTA.Control)Enum.Parse(typeof(GTA.Control), w[1])); break;
                    case "hold": Host.Hold((GTA.Control)Enum.Parse(typeof(GTA.Control), w[1]), int.Parse(w[2])); break;
                    case "key": Host.Key((Keys)Enum.Parse(typeof(Keys), w[1])); break;
                    case "kill": Host.KillNearest(); break;
                    case "die": Host.Die(); break;
                    // Sets the wanted level between frames, as if the game had raised it; the
                    // heist code reacts to it on the next tick.
                    case "wanted": Game.Player.WantedLevel = int.Parse(w[1]); break;
                    default: Console.WriteLine("unknown command: " + w[0]); break;
                }
            }
            catch (FormatException) { Console.WriteLine("bad input: " + line); }
            catch (ArgumentException) { Console.WriteLine("bad input: " + line); }
            catch (IndexOutOfRangeException) { Console.WriteLine("bad input: " + line); }
            catch (OverflowException) { Console.WriteLine("bad input: " + line); }
        }
        return 0;
    }
}
