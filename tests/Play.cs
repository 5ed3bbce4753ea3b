using System.Linq;
using System.Text.RegularExpressions;
using GTA;
using GTA.Math;
using GTA.Native;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the mod as the example host does: a fresh world, the script created as ScriptHookVDotNet would,
// frames of the game, the player's position and controls.
public class Play
{
    public static readonly Vector3 MainDoor = new Vector3(-1081.7f, -260.7f, 37.8f);
    public static readonly Vector3 BackScanner = new Vector3(-1045.997f, -228.88089f, 39.2884f);
    public static readonly Vector3 SecondFloor = new Vector3(-1065.45f, -245.22f, 44.02f);
    public static readonly Vector3 BombSpot = new Vector3(-1055.43f, -236.97f, 44.02f);
    public static readonly Vector3 Elevator = new Vector3(-1054.98f, -231.05f, 44.02f);
    public static readonly Vector3 GlassCase = new Vector3(828.664f, -2190.5f, -48.8591f);
    public static readonly Vector3 MeetingRoomDoor = new Vector3(-1048.16f, -238.19f, 44.02f);
    public static readonly Vector3 MeetingRoomPanel = new Vector3(-1049.141f, -235.0779f, 44.4368f);

    public Play()
    {
        // Clear the shared host first so each test starts from a fresh world. Tests share this
        // static host, which is why the assembly turns off test parallelization.
        Host.Reset();
        // The instance is not kept. Creating it is enough, since the script is set up the way
        // ScriptHookVDotNet would create it.
        new GTA6Heist.GTA6Heist();
        // Two frames let the script run its first ticks before a test acts.
        Tick(2);
    }

    public void Tick(int frames) { Host.Frames(frames); }
    public void Goto(Vector3 position) { Host.Goto(position); Tick(2); }
    public void Goto(float x, float y, float z) { Goto(new Vector3(x, y, z)); }

    public void Press(GTA.Control control)
    {
        Host.Press(control);
        // The two frames let the script see the press before the next step.
        Tick(2);
    }

    public void ContextAt(Vector3 position)
    {
        Goto(position);
        Press(GTA.Control.Context);
    }

    public void ContextAt(float x, float y, float z) { ContextAt(new Vector3(x, y, z)); }

    public void Hold(GTA.Control control, int frames)
    {
        Host.Hold(control, frames);
        // Tick as many frames as the hold lasts, so the control is released again before
        // returning.
        Tick(frames);
    }

    public bool Shown(string text) { return Screen.Lines.Any(l => l.Contains(text)); }
    // The TAKE counter showed this amount, its colour codes aside.
    public bool TakeShown(string amount)
    {
        // Strip every "~x~" colour code before comparing. For example, "[text] ~g~$5,257" compares
        // as "[text] $5,257".
        return Screen.Lines.Any(l => l.StartsWith("[text] ") && Regex.Replace(l, "~.~", "") == "[text] " + amount);
    }

    public int Count(string text) { return Screen.Lines.Count(l => l.Contains(text)); }
    /// <summary>
    /// The newest blip with that name, or null if there is none.
    /// </summary>
    public Blip Blip(string name) { return Host.Blips.LastOrDefault(b => b.Name == name); }
    public int Money { get { return Game.Player.Money; } }
    public int Wanted { get { return Game.Player.WantedLevel; } }
    public Ped Player { get { return Game.Player.Character; } }

    public Entity Thing(string model)
    {
        return Host.Entities.LastOrDefault(e => e.Model == new Model(model));
    }

    public Entity Thing(string model, Vector3 near)
    {
        // The entity of that model nearest to the point, or null if there is none.
        return Host.Entities.Where(e => e.Model == new Model(model)).OrderBy(e => e.Position.DistanceTo(near)).FirstOrDefault();
    }

    public int Component(int component)
    {
        return Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Player, component);
    }

    // The moves that turn rows one to eight into slices 1 to 8 from where the minigame starts them.
    public const string Solution = "L D L L L D R R D R D R D L D L D R R";

    public void Solve(string moves)
    {
        foreach (string move in moves.Split(' '))
        {
            // Any move other than L, R or U presses down, including "D".
            Press(move == "L" ? GTA.Control.ScriptPadLeft : move == "R" ? GTA.Control.ScriptPadRight
                : move == "U" ? GTA.Control.ScriptPadUp : GTA.Control.ScriptPadDown);
        }
    }

    // Investor's ID: kill the investor by his car and search him.
    public void TakeInvestorId()
    {
        Goto(-946.52f, -174.81f, 41.88f);
        Host.KillNearest();
        Tick(2);
        Press(GTA.Control.Context);
        Tick(2);
    }

    // The heist from the main door.
    public void StartByMainDoor()
    {
        ContextAt(MainDoor);
        Tick(5);
    }

    // Loot the ground floor's coke, standing a metre from the stack, grabbing at the slow pace.
    public void LootGroundCoke()
    {
        ContextAt(-1048.703f, -237.8428f, 37.9268f);
        // At the slow pace the grab needs 800 frames to finish.
        Tick(800);
    }

    // The disguise up to Zelnick's meeting: show the ID, follow him, sit, leave the table once it offers.
    public void MeetZelnick()
    {
        ContextAt(-1082.84f, -248.39f, 37.76f);
        Tick(800);
        Goto(-1053.17f, -238f, 44.02f);
        Tick(700);
        Press(GTA.Control.Context);
    }

    // Loud entry: plant the bomb, move away, set it off.
    public void BlowSecureDoor()
    {
        Goto(SecondFloor);
        ContextAt(BombSpot);
        Tick(300);
        Goto(SecondFloor);
        Press(GTA.Control.Enter);
        Tick(5);
    }

    // Down the elevator shaft: the rappel starts the first cutscene.
    public void Rappel()
    {
        Goto(Elevator);
        Tick(400);
        Press(GTA.Control.Context);
    }

    public void ReachVault()
    {
        BlowSecureDoor();
        Rappel();
        Tick(1600);
    }

    // Cut the glass case in bursts that never overheat, until the copy is taken.
    public void CutGlass()
    {
        ContextAt(GlassCase);
        Tick(300);
        // Five bursts of 400 held frames, with 330 frames to cool after each. The overheating test
        // shows that 700 held frames in a row reach %100.
        for (int i = 0; i < 5; i++)
        {
            Hold(GTA.Control.Attack, 400);
            Tick(330);
        }
        Tick(300);
    }

    // Back up the elevator and away to a buyer.
    public void Deliver()
    {
        ContextAt(824.77f, -2204.28f, -49.0f);
        Tick(200);
        // Move away from the elevator first, then go on to the buyer.
        Goto(-1000f, -231.05f, 44.02f);
        Goto(-1603.22f, -2442.72f, 5.72f);
    }
}
