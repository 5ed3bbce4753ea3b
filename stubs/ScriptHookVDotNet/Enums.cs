// Stand-in for GTA V with ScriptHookVDotNet v2: the enums the mod and the host name.
using System;

namespace GTA
{
    public enum Control
    {
        Sprint, Enter, Attack, Attack2, Context,
        ScriptPadUp, ScriptPadDown, ScriptPadLeft, ScriptPadRight, ScriptRDown
    }

    /// <summary>
    /// Only two weapons are named here, where ScriptHookVDotNet's enum has many more.
    /// </summary>
    public enum WeaponHash : uint { Unarmed = 2725352035, Pistol = 453432689 }

    public enum BlipColor { White = 0, Red = 1, Green = 2, Blue = 3, Yellow = 5 }

    public enum BlipSprite { Standard = 1 }

    public enum MarkerType { VerticalCylinder = 1 }

    [Flags]
    public enum AnimationFlags { None = 0, Loop = 1, StayInEndFrame = 2, UpperBodyOnly = 16, AllowRotation = 32 }

    public enum Bone { PH_L_Hand = 60309 }

    public enum ExplosionType { Grenade = 0 }

    public enum VehicleLockStatus { None = 0, Unlocked = 1, Locked = 2 }

    public enum Relationship { Companion = 1, Hate = 5 }

    public enum Font { ChaletLondon = 0 }
}
