// Stand-in for GTA V with ScriptHookVDotNet v2: the host's side. Host holds the one world, runs the
// frames that raise each script's Tick and takes the player's input; Screen writes to standard output
// what GTA V would show, each once when it appears or changes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GTA.Math;
using GTA.Native;

namespace GTA
{
    public static class Host
    {
        public const int FrameMs = 16;
        public const int RespawnMs = 5000;

        internal static readonly List<Script> Scripts = new List<Script>();
        public static readonly List<Entity> Entities = new List<Entity>();
        public static readonly List<Blip> Blips = new List<Blip>();
        internal static Player Player;
        internal static Input Input = new Input();

        static Host()
        {
            Reset();
        }

        // A fresh world: no scripts, no things but the player, the clock at 0.
        public static void Reset()
        {
            Scripts.Clear();
            Entities.Clear();
            Blips.Clear();
            Function.Scenes.Clear();
            Function.CutsceneEnds = -1;
            Game.GameTime = 0;
            Input = new Input();
            Screen.Reset();
            Player = new Player(Add(new Ped(new Model("player_zero"), new Vector3(0f, 0f, 70f))));
        }

        internal static T Add<T>(T entity) where T : Entity
        {
            Entities.Add(entity);
            return entity;
        }

        internal static void Advance(int ms)
        {
            Game.GameTime += ms;
            Ped player = Player.Character;
            // A dead player comes back to life where it fell, RespawnMs after death, with no
            // hospital trip or fee as in the game.
            if (player.IsDead && Game.GameTime >= player.DeathTime + RespawnMs)
            {
                player.IsDead = false;
            }
        }

        public static void Frame()
        {
            Advance(FrameMs);
            Input.NextFrame();
            Screen.BeginFrame();
            foreach (Script script in Scripts.ToArray())
            {
                script.RaiseTick();
            }
            Screen.EndFrame();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Frame();
            }
        }

        // Down on the next frame, up on the frame after.
        public static void Press(Control control) { Input.Hold(control, 1); }
        public static void Hold(Control control, int frames) { Input.Hold(control, frames); }
        public static void Key(Keys key) { Input.Hold(key); }
        public static void Goto(Vector3 position) { Player.Character.Position = position; }
        public static void Die() { Player.Character.Kill(); }

        public static Ped KillNearest()
        {
            Ped target = Entities.OfType<Ped>().Where(p => p != Player.Character && !p.IsDead)
                .OrderBy(p => p.Position.DistanceTo(Player.Character.Position)).FirstOrDefault();
            if (target != null)
            {
                target.Kill();
            }
            return target;
        }
    }

    internal sealed class Input
    {
        private readonly Dictionary<Control, int> pending = new Dictionary<Control, int>();
        private HashSet<Control> down = new HashSet<Control>();
        private HashSet<Control> before = new HashSet<Control>();
        private HashSet<Keys> keysNext = new HashSet<Keys>();
        private HashSet<Keys> keys = new HashSet<Keys>();

        // A wait inside a frame lets frames pass: nothing is "just" pressed or released after it.
        public bool Waited;

        public void Hold(Control control, int frames)
        {
            int left;
            pending.TryGetValue(control, out left);
            pending[control] = System.Math.Max(left, frames);
        }

        public void Hold(Keys key)
        {
            keysNext.Add(key);
        }

        public void NextFrame()
        {
            before = down;
            down = new HashSet<Control>(pending.Where(p => p.Value > 0).Select(p => p.Key));
            foreach (Control control in down)
            {
                pending[control]--;
            }
            keys = keysNext;
            keysNext = new HashSet<Keys>();
            Waited = false;
        }

        public bool Down(Control control) { return down.Contains(control); }
        public bool JustPressed(Control control) { return !Waited && down.Contains(control) && !before.Contains(control); }
        public bool JustReleased(Control control) { return !Waited && !down.Contains(control) && before.Contains(control); }
        public bool KeyDown(Keys key) { return keys.Contains(key); }
    }

    public static class Screen
    {
        public static readonly List<string> Lines = new List<string>();
        private static readonly Dictionary<Point, string> texts = new Dictionary<Point, string>();
        private static List<string> frameSprites = new List<string>();
        private static List<string> lastSprites = new List<string>();
        private static string subtitle, help;
        private static int subtitleUntil, helpUntil;

        // The sprites of the last whole frame, "texture r,g,b" each.
        public static IList<string> Sprites { get { return lastSprites; } }

        internal static void Reset()
        {
            Lines.Clear();
            texts.Clear();
            frameSprites = new List<string>();
            lastSprites = new List<string>();
            subtitle = help = null;
        }

        internal static void Print(string kind, string text)
        {
            string line = "[" + kind + "] " + text;
            Lines.Add(line);
            Console.WriteLine(line);
        }

        internal static void Subtitle(string text, int duration)
        {
            if (text != subtitle || Game.GameTime > subtitleUntil)
            {
                Print("subtitle", text);
            }
            subtitle = text;
            subtitleUntil = Game.GameTime + duration;
        }

        internal static void Help(string text, int duration)
        {
            if (text != help || Game.GameTime > helpUntil)
            {
                Print("help", text);
            }
            help = text;
            helpUntil = Game.GameTime + duration;
        }

        internal static void Text(Point position, string caption)
        {
            string old;
            if (!texts.TryGetValue(position, out old) || old != caption)
            {
                Print("text", caption);
            }
            texts[position] = caption;
        }

        internal static void Sprite(string texture, Color color)
        {
            frameSprites.Add(texture + " " + color.R + "," + color.G + "," + color.B);
        }

        internal static void BeginFrame()
        {
            frameSprites = new List<string>();
        }

        internal static void EndFrame()
        {
            if (!frameSprites.SequenceEqual(lastSprites))
            {
                Print("sprites", frameSprites.Count == 0 ? "(none)" : string.Join(" | ", frameSprites));
            }
            lastSprites = frameSprites;
        }
    }
}
