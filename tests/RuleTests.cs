/*
 * Each fact plays one branch of a job: a wrong minigame answer, looting or killing with or without
 * the meeting room's security glass, and overheating the cutter. Each builds its own Play as in
 * the job facts.
 */
using GTA;
using Xunit;

// The rules and branches the jobs rest on.
public class RuleTests
{
    [Fact]
    public void A_wrong_fingerprint_row_keeps_the_minigame_open()
    {
        var play = new Play();
        play.ContextAt(Play.BackScanner);
        play.Tick(200);
        // Inserting U near the end leaves the minigame unsolved, so the background sprite stays
        // and the heist does not start. The further moves "L D R" then finish it.
        play.Solve("L D L L L D R R D R D R D L D L D R U R");
        play.Tick(200);
        Assert.Contains(Screen.Sprites, s => s.StartsWith("fingerprint_hacking_minigame_background"));
        Assert.Null(play.Blip("Second Floor"));
        play.Solve("L D R");
        play.Tick(200);
        Assert.NotNull(play.Blip("Second Floor"));
    }

    [Fact]
    public void Looting_the_meeting_room_without_the_glass_is_detected()
    {
        var play = new Play();
        play.StartByMainDoor();
        play.ContextAt(Play.MeetingRoomDoor);
        // Looting the meeting room without first enabling the glass at the panel sets detection
        // and a wanted level of 5.
        play.ContextAt(-1050.662f, -229.4001f, 43.9111f);
        Assert.True(play.Shown("You were detected."));
        Assert.Equal(5, play.Wanted);
    }

    [Fact]
    public void Looting_the_meeting_room_behind_enabled_glass_stays_silent()
    {
        var play = new Play();
        play.StartByMainDoor();
        play.ContextAt(Play.MeetingRoomDoor);
        play.ContextAt(Play.MeetingRoomPanel);
        play.ContextAt(-1050.662f, -229.4001f, 43.9111f);
        play.Tick(800);
        // Behind enabled glass the loot adds $5,257 to the take and raises no wanted level.
        Assert.True(play.TakeShown("$5,257"));
        Assert.False(play.Shown("You were detected."));
        Assert.Equal(0, play.Wanted);
    }

    [Fact]
    public void Killing_Zelnick_without_the_glass_is_detected()
    {
        var play = new Play();
        play.TakeInvestorId();
        play.StartByMainDoor();
        play.MeetZelnick();
        // Even when the kill is detected, the job goes on and still asks to search the body for
        // the access card.
        Host.KillNearest();
        play.Tick(5);
        Assert.True(play.Shown("You were detected."));
        Assert.True(play.Shown("Search Strauss Zelnick for the ~g~access card."));
    }

    [Fact]
    public void Overheating_stalls_the_cutter_until_it_cools()
    {
        var play = new Play();
        play.StartByMainDoor();
        play.ReachVault();
        play.ContextAt(Play.GlassCase);
        play.Tick(300);
        // A 700-frame hold reaches a red 100%. A further 300-frame hold cuts nothing, since no
        // display prop appears and no take is shown. CutGlass's bursts of 400 frames with 330
        // frames between them then finish the cut.
        play.Hold(GTA.Control.Attack, 700);
        Assert.True(play.Shown("[text] ~r~%100"));
        play.Hold(GTA.Control.Attack, 300);
        Assert.False(play.TakeShown("$1,000,000"));
        Assert.Null(play.Thing("h4_prop_h4_glass_disp_01b"));
        play.CutGlass();
        Assert.True(play.TakeShown("$1,000,000"));
    }
}
