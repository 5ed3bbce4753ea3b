/*
 * Each fact builds a fresh Play, which resets the host and creates the script, then walks the
 * player through one job: moving with Goto, pressing controls, and ticking frames so the script
 * can react. Results are read back through the host's blips and entities, the screen's lines and
 * sprites, and the player's money, wanted level and clothing. Longer jobs chain Play's helpers in
 * the order the heist needs, such as starting by the main door before reaching the vault, so a
 * change to one step can break many facts.
 */
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using Xunit;

// One short test for each thing the mod does, played through the stand-in as the example host does.
public class JobTests
{
    [Fact]
    public void Start_spawns_the_office_blip_the_scanners_and_the_investor()
    {
        var play = new Play();
        // Both blips are present from the first two frames, before the player has moved.
        Assert.NotNull(play.Blip("Rockstar Games Office"));
        Assert.NotNull(play.Blip("Rockstar Investor (Silent Approach)"));
        Assert.Equal(2, Host.Entities.Count(e => e.Model == new Model("ch_prop_fingerprint_scanner_01c")));
        Assert.NotNull(play.Thing("a_m_y_business_01"));
        Assert.NotNull(play.Thing("astrale"));
    }

    [Fact]
    public void Approaching_the_office_shows_the_entrances_and_leaving_takes_them_away()
    {
        var play = new Play();
        Blip office = play.Blip("Rockstar Games Office");
        // At y -150 the entrances do not appear yet, but after they appear at y -200 the same spot
        // keeps them. Only y -100 clears them, so they are shown and hidden at different
        // distances.
        play.Goto(-1081.7f, -150f, 37.8f);
        Assert.Null(play.Blip("Main Enterance"));
        play.Goto(-1081.7f, -200f, 37.8f);
        // While the entrances are shown, the office blip is dimmed to 40, and it returns to 255
        // once they are taken away.
        Assert.Equal(40, office.Alpha);
        Assert.NotNull(play.Blip("Main Enterance"));
        Assert.NotNull(play.Blip("Back Enterance"));
        Assert.NotNull(play.Blip("Staff Room Enterance"));
        play.Goto(-1081.7f, -150f, 37.8f);
        Assert.NotNull(play.Blip("Main Enterance"));
        play.Goto(-1081.7f, -100f, 37.8f);
        Assert.Equal(255, office.Alpha);
        Assert.Null(play.Blip("Main Enterance"));
        Assert.Null(play.Blip("Staff Room Enterance"));
        play.Goto(-1081.7f, -200f, 37.8f);
        Assert.NotNull(play.Blip("Main Enterance"));
    }

    [Fact]
    public void The_investor_killed_and_searched_gives_his_ID()
    {
        var play = new Play();
        play.Goto(-946f, -172f, 41.88f);
        Assert.True(play.Shown("You're close to the~b~ investor."));
        // Pressing Context with the investor still alive must not give the ID. Only
        // TakeInvestorId, which kills the nearest ped before searching, does.
        play.Press(GTA.Control.Context);
        Assert.False(play.Shown("Investor ID added to inventory."));
        play.TakeInvestorId();
        Assert.True(play.Shown("Investor ID added to inventory."));
        Assert.True(play.Shown("You acquired the ~g~investor's ID."));
        Assert.Null(play.Blip("Rockstar Investor (Silent Approach)"));
    }

    [Fact]
    public void The_main_door_starts_the_heist()
    {
        var play = new Play();
        play.StartByMainDoor();
        Assert.NotNull(play.Thing("ch_prop_ch_vault_d_door_01a"));
        Assert.NotNull(play.Thing("ch_prop_ch_casino_shutter01x"));
        Assert.NotNull(play.Blip("Second Floor"));
        Assert.NotNull(play.Blip("Coke"));
        Assert.NotNull(play.Blip("Cash"));
        // Lines are kept with a "[subtitle]" or "[text]" prefix, so these checks tell the subtitle
        // apart from the TAKE counter's label.
        Assert.True(play.Shown("[subtitle] Head to the ~y~second floor."));
        Assert.True(play.Shown("[text] TAKE"));
        Assert.Contains(Screen.Sprites, s => s.StartsWith("all_black_bg"));
    }

    [Fact]
    public void The_scanner_hack_solved_starts_the_heist()
    {
        var play = new Play();
        play.ContextAt(Play.BackScanner);
        play.Tick(200);
        Assert.Contains(Screen.Sprites, s => s.StartsWith("fingerprint_hacking_minigame_background"));
        // Solution's moves finish the minigame, and after 200 frames no fingerprint sprite is left
        // and the heist has begun as with the main door.
        play.Solve(Play.Solution);
        play.Tick(200);
        Assert.DoesNotContain(Screen.Sprites, s => s.StartsWith("fingerprint"));
        Assert.NotNull(play.Blip("Second Floor"));
        Assert.True(play.Shown("Head to the ~y~second floor."));
    }

    [Fact]
    public void The_investor_disguise_gets_the_access_card_and_opens_the_secure_door()
    {
        var play = new Play();
        play.TakeInvestorId();
        play.StartByMainDoor();
        play.MeetZelnick();
        play.ContextAt(Play.MeetingRoomPanel);
        // With the security glass enabled first, killing the nearest ped here is the silent route.
        // The last asserts check that the door opened without any detection or wanted level.
        Host.KillNearest();
        play.Tick(5);
        play.ContextAt(-1047.9f, -230.6f, 44.02f);
        play.Tick(30);
        Assert.True(play.Shown("Access card added to inventory."));
        play.ContextAt(-1054.286f, -235.7443f, 44.236797f);
        play.Tick(400);
        Assert.NotNull(play.Blip("Elevator"));
        Entity door = play.Thing("ch_prop_ch_vault_d_door_01a", new Vector3(-1055.982f, -236.7832f, 43.0712f));
        // A rotation of -107 or lower means the secure door has swung fully open, the same angle
        // the bomb leaves it at.
        Assert.True(door.Rotation.Z <= -107f);
        Assert.False(play.Shown("You were detected."));
        Assert.Equal(0, play.Wanted);
    }

    [Fact]
    public void The_meeting_room_glass_and_markers()
    {
        var play = new Play();
        play.StartByMainDoor();
        play.ContextAt(Play.MeetingRoomDoor);
        // Context at the meeting room door moves the player inside, to X -1047.25.
        Assert.Equal(-1047.25f, play.Player.Position.X, 2);
        Entity shutter = play.Thing("ch_prop_ch_casino_shutter01x", new Vector3(-1048.563f, -236.2816f, 46.4211f));
        play.ContextAt(Play.MeetingRoomPanel);
        Assert.True(play.Shown("Security glass enabled."));
        play.Tick(200);
        Assert.True(shutter.Position.Z < 43.1f);
        int prompts = play.Count("to leave the meeting room.");
        // With the glass enabled, Context at the exit adds no leave prompt and leaves the player
        // inside. After disabling it, the same press moves the player out to X -1048.16, the
        // meeting room door's X.
        play.ContextAt(-1047.25f, -237.73f, 44.02f);
        Assert.Equal(prompts, play.Count("to leave the meeting room."));
        Assert.Equal(-1047.25f, play.Player.Position.X, 2);
        play.ContextAt(Play.MeetingRoomPanel);
        Assert.True(play.Shown("Security glass disabled."));
        play.ContextAt(-1047.25f, -237.73f, 44.02f);
        Assert.Equal(-1048.16f, play.Player.Position.X, 2);
        play.Tick(200);
        Assert.True(shutter.Position.Z > 46.4f);
    }

    [Fact]
    public void The_bomb_opens_the_secure_door_once_away_from_it()
    {
        var play = new Play();
        play.StartByMainDoor();
        play.Goto(Play.SecondFloor);
        Assert.NotNull(play.Blip("Secure Door"));
        play.ContextAt(Play.BombSpot);
        play.Tick(300);
        Assert.True(play.Shown("Move away from the bomb to trigger it."));
        // Enter pressed while still beside the bomb must not set it off. Pressing it again after
        // Goto(SecondFloor) opens the door and removes the bomb.
        play.Press(GTA.Control.Enter);
        Assert.Null(play.Blip("Elevator"));
        play.Goto(Play.SecondFloor);
        play.Press(GTA.Control.Enter);
        Assert.NotNull(play.Blip("Elevator"));
        Assert.Null(play.Thing("ch_prop_ch_ld_bomb_01a"));
        Entity door = play.Thing("ch_prop_ch_vault_d_door_01a", new Vector3(-1055.982f, -236.7832f, 43.0712f));
        Assert.Equal(-107f, door.Rotation.Z);
    }

    [Fact]
    public void A_wanted_level_in_the_heist_is_detection()
    {
        var play = new Play();
        play.StartByMainDoor();
        Assert.False(play.Shown("You were detected."));
        // Any wanted level set during the heist counts as detection and is raised to 5 within two
        // frames.
        Game.Player.WantedLevel = 1;
        play.Tick(2);
        Assert.True(play.Shown("You were detected. Police are on their way."));
        Assert.Equal(5, play.Wanted);
    }

    [Fact]
    public void Grabbing_the_coke_adds_its_take_and_removes_the_stack()
    {
        var play = new Play();
        play.StartByMainDoor();
        int cokeBlips = Host.Blips.Count(b => b.Name == "Coke");
        play.ContextAt(-1048.703f, -237.8428f, 37.9268f);
        play.Tick(200);
        // Unlike LootGroundCoke, which grabs at the slow pace, this presses ScriptRDown during the
        // grab. The stack sits one metre further along Y than where the player stands, hence the
        // 1-metre search.
        play.Press(GTA.Control.ScriptRDown);
        play.Tick(600);
        Assert.True(play.Shown("[text] ~g~$9~g~,557"));
        Vector3 stack = new Vector3(-1048.703f, -238.8428f, 37.9268f);
        Assert.DoesNotContain(Host.Entities, e => e.Model == new Model("h4_prop_h4_coke_stack_01a") && e.Position.DistanceTo(stack) < 1f);
        Assert.Equal(cokeBlips - 1, Host.Blips.Count(b => b.Name == "Coke"));
        // After the grab the player has control back and keeps component 5 at drawable 45.
        Assert.True(Game.Player.CanControlCharacter);
        Assert.Equal(45, play.Component(5));
    }

    [Fact]
    public void Cutting_the_glass_case_takes_the_copy()
    {
        var play = new Play();
        play.StartByMainDoor();
        play.ReachVault();
        Assert.True(play.Shown("Steal the ~g~GTA 6 copy."));
        play.CutGlass();
        Assert.True(play.Shown("[text] HEAT"));
        Assert.NotNull(play.Thing("h4_prop_h4_glass_disp_01b"));
        // TakeShown strips the "~x~" colour codes, so "$1,000,000" matches however the counter is
        // coloured.
        Assert.True(play.TakeShown("$1,000,000"));
        Assert.True(play.Shown("Escape ~y~Rockstar Games."));
    }

    [Fact]
    public void Delivering_the_copy_pays_the_take_and_resets_the_heist()
    {
        var play = new Play();
        play.StartByMainDoor();
        play.LootGroundCoke();
        play.ReachVault();
        play.CutGlass();
        play.Deliver();
        Assert.Equal(14, Host.Blips.Count(b => b.Name == "Buyer"));
        play.Tick(800);
        // 1009557 is the 1,000,000 for the copy plus the 9,557 that LootGroundCoke's coke adds,
        // the amount the coke test shows.
        Assert.Equal(1009557, play.Money);
        Assert.Null(play.Blip("Buyer"));
        Assert.NotNull(play.Blip("Rockstar Games Office"));
    }

    [Fact]
    public void The_outfit_is_saved_without_the_bag_and_worn_through_the_cutscenes()
    {
        var play = new Play();
        // Component 3 set to 7 and prop 1 set to 5 before the heist are the saved outfit. Changing
        // them after the rappel and ticking 200 frames brings them back.
        Function.Call(Hash.SET_PED_COMPONENT_VARIATION, play.Player, 3, 7, 0, 0);
        Function.Call(Hash.SET_PED_PROP_INDEX, play.Player, 1, 5, 0, true);
        play.StartByMainDoor();
        play.BlowSecureDoor();
        play.Rappel();
        Function.Call(Hash.SET_PED_COMPONENT_VARIATION, play.Player, 3, 1, 0, 0);
        Function.Call(Hash.SET_PED_PROP_INDEX, play.Player, 1, 2, 0, true);
        play.Tick(200);
        Assert.Equal(7, play.Component(3));
        Assert.Equal(5, Function.Call<int>(Hash.GET_PED_PROP_INDEX, play.Player, 1));
        play.Tick(1400);
        play.CutGlass();
        Assert.Equal(45, play.Component(5));
        play.Deliver();
        // After delivery the saved outfit is still put back, and component 5 is back to 0.
        Function.Call(Hash.SET_PED_COMPONENT_VARIATION, play.Player, 3, 1, 0, 0);
        play.Tick(200);
        Assert.Equal(7, play.Component(3));
        Assert.Equal(0, play.Component(5));
    }

    [Fact]
    public void Dying_in_the_heist_resets_it_and_play_goes_on()
    {
        var play = new Play();
        play.StartByMainDoor();
        Ped investor = (Ped)play.Thing("a_m_y_business_01");
        Host.Die();
        play.Tick(10);
        Assert.Null(play.Thing("ch_prop_ch_vault_d_door_01a"));
        Assert.Null(play.Blip("Second Floor"));
        Assert.Null(play.Blip("Coke"));
        Assert.NotNull(play.Blip("Rockstar Games Office"));
        Assert.NotNull(play.Blip("Rockstar Investor (Silent Approach)"));
        // Death respawns the investor as a new ped rather than keeping the old one.
        Assert.NotSame(investor, play.Thing("a_m_y_business_01"));
        Assert.NotNull(play.Thing("astrale"));
        Assert.False(play.Player.IsDead);
        // Going out to y -100 first takes the entrances away, so the second start works as a fresh
        // approach.
        play.Goto(-1081.7f, -100f, 37.8f);
        play.StartByMainDoor();
        Assert.NotNull(play.Blip("Second Floor"));
    }
}
