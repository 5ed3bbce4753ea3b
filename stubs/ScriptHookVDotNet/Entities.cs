// Stand-in for GTA V with ScriptHookVDotNet v2: the world's things (entities, blips, models, tasks)
// keep the state the mod sets and reads; no physics, AI or rendering.
using System.Collections.Generic;
using GTA.Math;

namespace GTA
{
    public struct Model
    {
        public Model(string name)
        {
            Name = name;
            Hash = Game.GenerateHash(name);
        }

        public string Name { get; private set; }
        public int Hash { get; private set; }
        public bool IsValid { get { return !string.IsNullOrEmpty(Name); } }
        /// <summary>
        /// IsValid, IsInCdImage and IsLoaded are all just "has a non-empty name" here, so any name
        /// counts as a loaded game model, whereas ScriptHookVDotNet asks the game each time.
        /// </summary>
        public bool IsInCdImage { get { return IsValid; } }
        public bool IsLoaded { get { return IsValid; } }

        public void Request(int timeout)
        {
        }

        public static bool operator ==(Model left, Model right) { return left.Hash == right.Hash; }
        public static bool operator !=(Model left, Model right) { return left.Hash != right.Hash; }
        public override bool Equals(object obj) { return obj is Model && ((Model)obj).Hash == Hash; }
        public override int GetHashCode() { return Hash; }
        public override string ToString() { return Name; }
    }

    public abstract class Entity
    {
        internal bool Deleted;
        internal readonly Dictionary<string, int> Variations = new Dictionary<string, int>();

        protected Entity(Model model, Vector3 position)
        {
            Model = model;
            Position = position;
            IsVisible = true;
            HasCollision = true;
        }

        public Model Model { get; private set; }
        public Vector3 Position { get; set; }
        public Vector3 Rotation { get; set; }
        public float Heading
        {
            get { return Rotation.Z; }
            set { Rotation = new Vector3(Rotation.X, Rotation.Y, value); }
        }
        public bool IsVisible { get; set; }
        public bool HasCollision { get; set; }
        public bool FreezePosition { get; set; }
        public bool IsInvincible { get; set; }
        public bool IsDead { get; internal set; }
        public Blip CurrentBlip { get; private set; }

        public Blip AddBlip()
        {
            CurrentBlip = World.CreateBlip(Position);
            CurrentBlip.Owner = this;
            return CurrentBlip;
        }

        /// <summary>
        /// This stub gives back the bone id itself, while the game maps a bone id to an index of
        /// its own that usually differs.
        /// </summary>
        public int GetBoneIndex(Bone bone)
        {
            return (int)bone;
        }

        public void Delete()
        {
            Deleted = true;
            Host.Entities.Remove(this);
            if (CurrentBlip != null && !CurrentBlip.Removed)
            {
                CurrentBlip.Remove();
            }
        }
    }

    public sealed class Prop : Entity
    {
        internal Prop(Model model, Vector3 position) : base(model, position) { }
    }

    public sealed class Vehicle : Entity
    {
        internal Vehicle(Model model, Vector3 position) : base(model, position) { }

        public VehicleLockStatus LockStatus { get; set; }
    }

    public sealed class Ped : Entity
    {
        internal int DeathTime;

        internal Ped(Model model, Vector3 position) : base(model, position)
        {
            Task = new Tasks(this);
            Weapons = new WeaponCollection();
        }

        public Tasks Task { get; private set; }
        public WeaponCollection Weapons { get; private set; }
        public int RelationshipGroup { get; set; }

        public void Kill()
        {
            IsDead = true;
            DeathTime = Game.GameTime;
        }
    }

    public sealed class Tasks
    {
        private readonly Ped ped;

        internal Tasks(Ped ped)
        {
            this.ped = ped;
        }

        // A ped sent somewhere arrives at once.
        public void GoTo(Vector3 position, bool ignorePaths = false, int timeout = -1)
        {
            ped.Position = position;
        }

        /// <summary>
        /// These tasks do nothing in this stub: the ped neither stops, cowers, fights, turns, looks
        /// nor animates, as it would in the game.
        /// </summary>
        public void ClearAll() { }
        public void ClearAllImmediately() { }
        public void Cower(int duration) { }
        public void FightAgainst(Ped target) { }
        public void LookAt(Entity target, int duration = -1) { }
        public void TurnTo(Entity target, int duration = -1) { }
        public void UseMobilePhone() { }
        public void PlayAnimation(string animDict, string animName, float speed, int duration, AnimationFlags flags) { }
        public void PlayAnimation(string animDict, string animName, float blendInSpeed, float blendOutSpeed, int duration, AnimationFlags flags, float playbackRate) { }
    }

    public sealed class Weapon
    {
        public WeaponHash Hash { get; internal set; }
    }

    public sealed class WeaponCollection
    {
        internal WeaponCollection()
        {
            Current = new Weapon { Hash = WeaponHash.Unarmed };
        }

        public Weapon Current { get; private set; }

        /// <summary>
        /// Ammo and the loaded flag are ignored, and nothing is added to the ped unless equipNow is
        /// set; the game gives the weapon either way.
        /// </summary>
        public void Give(WeaponHash hash, int ammoCount, bool equipNow, bool isAmmoLoaded)
        {
            if (equipNow)
            {
                Current = new Weapon { Hash = hash };
            }
        }

        public void Select(WeaponHash hash)
        {
            Current = new Weapon { Hash = hash };
        }
    }

    public sealed class Blip
    {
        internal bool Removed;
        internal Entity Owner;
        private string name;
        private Vector3 position;

        internal Blip(Vector3 position)
        {
            this.position = position;
            Alpha = 255;
            Sprite = BlipSprite.Standard;
        }

        public Vector3 Position
        {
            get { return Owner != null ? Owner.Position : position; }
            set { position = value; }
        }
        public int Alpha { get; set; }
        public BlipColor Color { get; set; }
        public BlipSprite Sprite { get; set; }
        public bool IsShortRange { get; set; }
        public bool ShowRoute { get; set; }
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                Screen.Print("blip", value);
            }
        }

        public void Remove()
        {
            if (!Removed)
            {
                Removed = true;
                Host.Blips.Remove(this);
                Screen.Print("blip removed", name);
            }
        }
    }

    public sealed class Player
    {
        private int wantedLevel;
        private int money;

        internal Player(Ped character)
        {
            Character = character;
            CanControlCharacter = true;
        }

        public Ped Character { get; private set; }
        public bool CanControlCharacter { get; set; }
        public int WantedLevel
        {
            get { return wantedLevel; }
            set
            {
                if (value != wantedLevel)
                {
                    Screen.Print("wanted", value.ToString());
                }
                wantedLevel = value;
            }
        }
        public int Money
        {
            get { return money; }
            set
            {
                if (value != money)
                {
                    Screen.Print("money", value.ToString());
                }
                money = value;
            }
        }
    }
}
