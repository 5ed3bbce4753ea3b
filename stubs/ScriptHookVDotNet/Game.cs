// Stand-in for GTA V with ScriptHookVDotNet v2: Script, Game, World, UI and UIText.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GTA.Math;

namespace GTA
{
    public abstract class Script
    {
        protected Script()
        {
            Host.Scripts.Add(this);
        }

        public event EventHandler Tick;

        // The game goes on for ms while the script waits.
        public static void Wait(int ms)
        {
            Host.Advance(ms);
            Host.Input.Waited = true;
        }

        internal void RaiseTick()
        {
            if (Tick != null)
            {
                Tick(this, EventArgs.Empty);
            }
        }
    }

    public static class Game
    {
        public static int GameTime { get; internal set; }
        public static Player Player { get { return Host.Player; } }

        public static bool IsControlPressed(int index, Control control) { return Host.Input.Down(control); }
        public static bool IsControlJustPressed(int index, Control control) { return Host.Input.JustPressed(control); }
        public static bool IsControlJustReleased(int index, Control control) { return Host.Input.JustReleased(control); }
        public static bool IsKeyPressed(Keys key) { return Host.Input.KeyDown(key); }
        /// <summary>
        /// Disabling a control and fading the screen have no effect here; a disabled control still
        /// reads as pressed.
        /// </summary>
        public static void DisableControlThisFrame(int index, Control control) { }
        public static void FadeScreenIn(int time) { }
        public static void FadeScreenOut(int time) { }

        // Jenkins' one-at-a-time hash of the lower-cased name, as the game hashes its names.
        public static int GenerateHash(string input)
        {
            uint hash = 0;
            foreach (char c in (input ?? "").ToLowerInvariant())
            {
                hash += c;
                hash += hash << 10;
                hash ^= hash >> 6;
            }
            hash += hash << 3;
            hash ^= hash >> 11;
            hash += hash << 15;
            return unchecked((int)hash);
        }
    }

    public static class World
    {
        public static int AddRelationshipGroup(string name) { return Game.GenerateHash(name); }
        /// <summary>
        /// Relationships, markers and explosions change nothing in this stub: no ped reacts,
        /// nothing is drawn and no one is hurt.
        /// </summary>
        public static void SetRelationshipBetweenGroups(Relationship relationship, int group1, int group2) { }
        public static void DrawMarker(MarkerType type, Vector3 pos, Vector3 dir, Vector3 rot, Vector3 scale, Color color) { }
        public static void AddExplosion(Vector3 position, ExplosionType type, float radius, float cameraShake) { }

        public static Prop CreateProp(Model model, Vector3 position, bool dynamic, bool placeOnGround)
        {
            return CreateProp(model, position, new Vector3(), dynamic, placeOnGround);
        }

        public static Prop CreateProp(Model model, Vector3 position, Vector3 rotation, bool dynamic, bool placeOnGround)
        {
            return Host.Add(new Prop(model, position) { Rotation = rotation });
        }

        public static Ped CreatePed(Model model, Vector3 position, float heading)
        {
            return Host.Add(new Ped(model, position) { Heading = heading });
        }

        public static Vehicle CreateVehicle(Model model, Vector3 position, float heading)
        {
            return Host.Add(new Vehicle(model, position) { Heading = heading });
        }

        public static Blip CreateBlip(Vector3 position)
        {
            Blip blip = new Blip(position);
            Host.Blips.Add(blip);
            return blip;
        }

        public static Prop[] GetNearbyProps(Vector3 position, float radius, Model model)
        {
            return Host.Entities.OfType<Prop>().Where(p => p.Model == model && p.Position.DistanceTo(position) <= radius).ToArray();
        }
    }

    public static class UI
    {
        public static void Notify(string message) { Screen.Print("notify", message); }
        public static void ShowSubtitle(string message) { ShowSubtitle(message, 2500); }
        public static void ShowSubtitle(string message, int duration) { Screen.Subtitle(message, duration); }
        public static void ShowHelpMessage(string helpText) { ShowHelpMessage(helpText, 5000); }
        public static void ShowHelpMessage(string helpText, int duration) { Screen.Help(helpText, duration); }
    }

    public class UIText
    {
        /// <summary>
        /// Scale, colour, font and the centred, shadow and outline flags are dropped; only the
        /// caption and position are kept.
        /// </summary>
        public UIText(string caption, Point position, float scale, Color color, Font font, bool centered, bool shadow, bool outline)
        {
            Caption = caption;
            Position = position;
        }

        public string Caption { get; set; }
        public Point Position { get; set; }
        public bool Enabled { get; set; }

        public void Draw()
        {
            if (Enabled)
            {
                Screen.Text(Position, Caption);
            }
        }
    }
}
