/*
 * Advances a single-player heist mission by one step per call of onTick, using shared fields as
 * several integer state machines that run one after another in a fixed order. mai drives the main
 * flow: setup, entrance choice, an optional keypad hack, the building stages kept in heiststage,
 * escape and delivery. iint handles an optional ID pickup, bdai the fingerprint overlay, tl1i and
 * cashtablelooting1index2 the trolley and table grabs, and tii with ccsai the on-screen take.
 * Short waits compare Game.GameTime with saved timers, while Script.Wait blocks the whole call.
 * tablelootprompt starts a table grab for one loot stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GTA;
using GTA.Math;
using System.Windows.Forms;
using GTA.Native;
using System.Drawing;
using System.Media;

namespace GTA6Heist
{
    public partial class GTA6Heist : Script
    {
        /// <summary>
        /// The blocks run in this order: wanted-level hold, ID pickup, main mai switch, office
        /// upkeep while mai is above 9, forced wanted level, camera call, death reset, trolley
        /// grab, trolley hand prop, fingerprint overlay, map prop cleanup, take colour, grab help,
        /// table grab, hand prop, trolley help, take readout. A later block therefore sees fields
        /// changed earlier in the same call. Each Script.Wait inside any block stalls the whole
        /// handler, so no other block runs until it returns.
        /// </summary>
        private void onTick(object sender, EventArgs e)
        {
            // While alerted is set, this block keeps the player's wanted level from being lost
            // once the heist inside the building is running. wantsave holds the last non-zero
            // level seen. When mai 100 ends the escape it sets wantsave to -1, which switches the
            // hold off so the player can shake the police during delivery.
            if (alerted)
            {
                if (wantsave != -1)
                {
                    // mai above 9 covers the building stages at 10 and the escape and delivery
                    // states at 100 to 102.
                    if (mai > 9)
                    {
                        // A zero level here means the game cleared it, so the saved level is put
                        // back. A non-zero level is stored so a later clear can be undone.
                        // Example: alerted with wantsave 2, the player rises to 3 and the save
                        // becomes 3; if the police are then lost, the next call writes 3 back.
                        if (Game.Player.WantedLevel == 0)
                        {
                            Game.Player.WantedLevel = wantsave;
                        }
                        else
                        {
                            wantsave = Game.Player.WantedLevel;
                        }
                    }
                    else
                    {
                        // At mai 9 or below, including the negative keypad-hack states, the hold
                        // is taken apart: the saved level, the live level and alerted all go to
                        // zero.
                        wantsave = 0;
                        Game.Player.WantedLevel = 0;
                        alerted = false;
                    }
                }
            }
            // iint walks the optional ID pickup. 0 waits for the player to search the investor's
            // body, 1 shows one message and moves to 2, and no case matches 2, so from then on
            // this switch does nothing.
            switch (iint)
            {
                case 0:
                    // Everything here waits on the investor ped spawned by mai 0. While it is
                    // alive, only a hint is shown within 8 units. Once it is dead, a hint is shown
                    // within 8 units and the search prompt within 1.8.
                    if (propexist(investor))
                    { 
                        if (investor.IsDead)
                        {
                            if (Game.Player.Character.Position.DistanceTo(investor.Position) < 1.8f)
                            {
                                Displayhelp("Press ~INPUT_CONTEXT~ to search the investor for his ID.");
                                // The search plays the upper-body pickup_low clip, then blocks the
                                // handler for 200 ms and again for 1000 ms before iint moves on,
                                // so the notification appears 200 ms after the press.
                                if (Game.IsControlJustPressed(2, GTA.Control.Context))
                                {
                                    Game.Player.Character.Task.PlayAnimation("pickup_object", "pickup_low", 1f, 10000, 15000, AnimationFlags.UpperBodyOnly | AnimationFlags.AllowRotation, 0.05f);
                                    Script.Wait(200);
                                    UI.Notify("Investor ID added to inventory.");
                                    // haskeys and investoridtaken both record the pickup.
                                    // investoridtaken is what heiststage 0 later checks to offer
                                    // the front-desk route.
                                    haskeys = true;
                                    Script.Wait(1000);
                                    iint = 1;
                                    // The blip is removed on the same call that sets iint to 1, so
                                    // this runs once. The body is left in the world.
                                    investor.CurrentBlip.Remove();
                                    investoridtaken = true;
                                }
                            }
                            else
                            {
                                // Between 1.8 and 8 units from the body the help message is shown
                                // on every call; inside 1.8 the search prompt from Displayhelp is
                                // shown instead.
                                if (Game.Player.Character.Position.DistanceTo(investor.Position) < 8f)
                                {
                                    UI.ShowHelpMessage("Search the ~b~investor~w~ for the ~g~ID ~w~to be able to complete the GTA 6 heist silently.");
                                }
                            }
                        }
                        else
                        {
                            if (Game.Player.Character.Position.DistanceTo(investor.Position) < 8f)
                            {
                                UI.ShowHelpMessage("You're close to the~b~ investor.~w~ Take him out and collect his ~g~ID ~w~to be able to complete the GTA 6 heist silently.");
                            }
                        }
                    }
                    break;
                case 1:
                    
                    // Case 1 sets iint to 2 on the same call, so this message is shown once; 9000
                    // is the duration passed to the help message.
                    UI.ShowHelpMessage("You acquired the ~g~investor's ID. ~w~You can show it at the front desk during the GTA 6 heist to meet with Strauss Zelnick and get ~g~GTA 6 ~w~silently.", 9000);
                    iint = 2;
                    break;
            }
            // mai is the main mission state. The positive path runs 0, 1, 2, then 9 straight from
            // the main door or 3, -3, -4, -5 and 9 through the keypad hack, then 10, 100, 101, 102
            // and back to 1. mai 2 can also fall back to 1 when the player leaves the area.
            switch (mai)
            {
                // Case 0 runs on one call only. It sets up relationship groups, animation
                // requests, the office blip, two entrance scanners, a parked vehicle and the
                // investor ped, and it leaves mai at 1.
                case 0:
                    mai = 1;
                    // allyrel is made Companion toward the player's group and badrel is made Hate.
                    // The two groups are also set to hate each other; a relationship is set for
                    // one direction per call, which is why that pair takes two calls.
                    World.AddRelationshipGroup(allyrel);
                    World.SetRelationshipBetweenGroups(Relationship.Companion, Game.GenerateHash(allyrel), Game.Player.Character.RelationshipGroup);
                    World.AddRelationshipGroup(badrel);
                    World.SetRelationshipBetweenGroups(Relationship.Hate, Game.GenerateHash(badrel), Game.Player.Character.RelationshipGroup);
                    World.SetRelationshipBetweenGroups(Relationship.Hate, Game.GenerateHash(allyrel), Game.GenerateHash(badrel));
                    World.SetRelationshipBetweenGroups(Relationship.Hate, Game.GenerateHash(badrel), Game.GenerateHash(allyrel));
                    // Twelve zeros go into c1, twelve into ct1 and two into dindexlist, so indexes
                    // 0 to 11 and 0 to 1 exist after this case.
                    c1.Add(0);
                    dindexlist.Add(0);
                    dindexlist.Add(0);
                    // drillpatern is set before it is joined into the dictionary name on the next
                    // call, so that call requests the pattern_02 lockbox drill dictionary.
                    drillpatern = "pattern_02";
                    GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig10_lockbox_drill@" + drillpatern + "@lockbox_01@male@");
                    c1.Add(0);
                    c1.Add(0);
                    c1.Add(0);
                    c1.Add(0);
                    c1.Add(0);
                    c1.Add(0);
                    c1.Add(0);
                    c1.Add(0);
                    c1.Add(0);
                    c1.Add(0);
                    c1.Add(0);
                    ct1.Add(0);
                    ct1.Add(0);
                    ct1.Add(0);
                    ct1.Add(0);
                    ct1.Add(0);
                    ct1.Add(0);
                    ct1.Add(0);
                    ct1.Add(0);
                    ct1.Add(0);
                    // pickup_object holds the pickup_low clip played by the ID search in iint case
                    // 0 and by the card search at heiststage 1013; it is requested again at mai 9
                    // and heiststage 1011.
                    GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "pickup_object");
                    ct1.Add(0);
                    ct1.Add(0);
                    ct1.Add(0);
                    // heiststage starts at 0 here and is set to 0 again at mai 9, so each run of
                    // the heist begins at the first building stage.
                    heiststage = 0;
                    // The keypad-hack dictionary requested two steps below is requested again at
                    // mai 1 on each approach, just before mai 3 can use it.
                    GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "switch@michael@parkbench_smoke_ranger");
                    soundPlayer = new System.Media.SoundPlayer();
                    GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig1_hack_keypad@male@");
                    // The main entrance coordinate given here is reused by mai 1 and mai 2 for the
                    // approach and cancel distances and for the door marker. officeblip is copied
                    // from objblip two steps later, so this relies on spawnblip leaving its new
                    // blip in objblip.
                    spawnblip(new Vector3(-1081.7f, -260.7f, 37.8f), "Rockstar Games Office", 809, BlipColor.Yellow, true, false, false, objblips);
                    // heistactive is false here and again at mai 9; the death reset near the end
                    // of onTick also runs when mai is above 1.
                    heistactive = false;
                    officeblip = objblip;
                    // The two scanners go into permlist, not proplist, so the proplist cleanup in
                    // mai 2 leaves them. mai 2 reads permlist[0] as the back entrance and
                    // permlist[1] as the staff room entrance, in the order they are added here.
                    spawnproptolistrdr("ch_prop_fingerprint_scanner_01c", new Vector3(-1045.997f, -228.88089f, 39.2884f), new Vector3(0f, 0f, 114.8176f), true, false, permlist);
                    spawnproptolistrdr("ch_prop_fingerprint_scanner_01c", new Vector3(-1041.182f, -240.0513f, 38.1642f), new Vector3(0f, 0f, 28.1106f), true, false, permlist);
                    spawnvehicle2("astrale", new Vector3(-948.0685f, -175.4611f, 41.2914f), new Vector3(0f, 0f, 137.646f), VehicleLockStatus.Unlocked);
                    spawnpedtolist("a_m_y_business_01", new Vector3(-946.52f, -175.81f, 41.88f), 225.15f, false, false, WeaponHash.Unarmed, false, true);
                    // investor is copied from tped at once because later spawnpedtolist calls
                    // reuse tped. iint reads investor for the ID search.
                    investor = tped;
                    tped.AddBlip();
                    tped.CurrentBlip.Sprite = (BlipSprite)480;
                    tped.CurrentBlip.Color = BlipColor.Blue;
                    // The phone task gives the investor something to do next to the car until the
                    // player deals with it.
                    tped.Task.UseMobilePhone();
                    tped.CurrentBlip.Name = "Rockstar Investor (Silent Approach)";
                    // A short-range blip shows on the radar only when the player is nearby, so the
                    // investor is not marked from across the map.
                    tped.CurrentBlip.IsShortRange = true;
                    break;
                // The approach setup waits until the hashed native check returns false and the
                // player is within 90 units of the main entrance.
                case 1:
                    if (Function.Call<bool>((Hash)0xA33CDCCDA663159E) == false)
                    {
                        if (Game.Player.Character.Position.DistanceTo(new Vector3(-1081.7f, -260.7f, 37.8f)) < 90f)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig1_hack_keypad@male@");
                            // REQUEST_IPL and REMOVE_IPL swap the facelobby and facelobbyfake map
                            // sets. These requests repeat on every call while mai stays 1.
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_IPL, "facelobby");
                            GTA.Native.Function.Call(GTA.Native.Hash.REMOVE_IPL, "facelobbyfake");
                            // If officeblip no longer exists, mai stays at 1 and the entrance
                            // blips are not created, so the approach never completes.
                            if (blipexist(officeblip))
                            {
                                // D11 keeps the office blip's alpha so mai 2 can restore it when
                                // the player leaves; meanwhile the blip is dimmed to 40 so the
                                // three entrance blips stand out.
                                D11 = officeblip.Alpha;
                                officeblip.Alpha = 40;
                                mai = 2;
                                tbool1 = true;
                                // The three entrance blips go into objblips. mai 2 removes them
                                // when the player leaves, and mai 9 removes them when the heist
                                // starts. The back entrance colour is given as a cast of index 5.
                                spawnblip(new Vector3(-1081.7f, -260.7f, 37.8f), "Main Enterance", 915, BlipColor.Yellow, false, false, true, objblips);
                                spawnblip(permlist[0].Position, "Back Enterance", 915, (BlipColor)5, false, false, true, objblips);
                                spawnblip(permlist[1].Position, "Staff Room Enterance", 915, BlipColor.Yellow, false, false, true, objblips);
                                // timer and tbool1 open a one-second window that mai 2 closes.
                                timer = Game.GameTime;
                            }
                        }
                    }
                    break;
                // mai 2 waits at the entrances. The main-door marker goes straight to mai 9, while
                // either side scanner stores itself in rootprop and goes to mai 3 for the keypad
                // hack. All three checks run on every call, so if two ranges overlapped the last
                // matching one would set mai.
                case 2:
                    if (tbool1)
                    {
                        if (Game.GameTime > timer + 1000)
                        {
                            tbool1 = false;
                        }
                    }
                    // The marker is drawn one unit below the point used for the 1.8-unit distance
                    // check.
                    World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(-1081.7f, -260.7f, 36.8f), new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0.5f, 0.5f, 0.5f), Color.FromArgb(30, 144, 255));
                    if (Game.Player.Character.Position.DistanceTo(new Vector3(-1081.7f, -260.7f, 37.8f)) < 1.8f)
                    {
                        Displayhelp("Press ~INPUT_CONTEXT~ to start the heist using the main door.");
                        if (Game.IsControlJustPressed(2, GTA.Control.Context))
                        {
                            // The main door skips the keypad hack altogether; mai 9 builds the
                            // building without any hack having been played.
                            mai = 9;
                        }
                    }
                    // rootprop holds the chosen scanner, and mai 3 builds its synchronized scenes
                    // on that scanner's position and heading.
                    if (Game.Player.Character.Position.DistanceTo(permlist[0].Position) < 1.8f)
                    {
                        Displayhelp("Press ~INPUT_CONTEXT~ to start hacking and start the heist.");
                        if (Game.IsControlJustPressed(2, GTA.Control.Context))
                        {
                            mai = 3;
                            rootprop = permlist[0];
                        }
                    }
                    if (Game.Player.Character.Position.DistanceTo(permlist[1].Position) < 1.8f)
                    {
                        Displayhelp("Press ~INPUT_CONTEXT~ to start hacking and start the heist.");
                        if (Game.IsControlJustPressed(2, GTA.Control.Context))
                        {
                            mai = 3;
                            rootprop = permlist[1];
                        }
                    }
                    // Going beyond 130 units cancels the approach. The office blip gets its saved
                    // alpha back, every entrance blip is removed and objblips is cleared, proplist
                    // props are deleted, and mai returns to 1 so the setup repeats on the next
                    // approach. Starting at 90 units and cancelling at 130 keeps the player from
                    // flipping between the two states at a single boundary.
                    if (Game.Player.Character.Position.DistanceTo(new Vector3(-1081.7f, -260.7f, 37.8f)) > 130)
                    {
                        officeblip.Alpha = D11;
                        foreach (Blip blip in objblips)
                        {
                            if (blipexist(blip))
                            {
                                blip.Remove();
                            }
                        }
                        objblips.Clear();
                        mai = 1;
                        foreach (Prop prop in proplist)
                        {
                            if (propexist(prop))
                            {
                                prop.Delete();
                            }
                        }
                        proplist.Clear();
                    }
                    break;
                // mai 3 runs once. It spawns a phone prop and a USB drive prop at the player,
                // starts the player's action_var_02 keypad clip and the matching prop clips, and
                // sets mai to -3 on the same call. lootcam goes on here and stays on until mai -5.
                case 3:
                    spawnproptolistrdr("prop_phone_ing", Game.Player.Character.Position, new Vector3(0, 0, 0), true, false, proplist);
                    // lapt and bagprop are read from temproprdr right after each spawn, so this
                    // relies on spawnproptolistrdr leaving its newest prop there.
                    lapt = temproprdr;
                    spawnproptolistrdr("ch_prop_ch_usb_drive01x", Game.Player.Character.Position, new Vector3(0, 0, 0), true, false, proplist);
                    bagprop = temproprdr;
                    lootcam = true;
                    mai = -3;
                    // Both scenes share rootprop's position and Z rotation, so the player's clip
                    // and the prop clips line up around the chosen scanner. The same scene flags
                    // are passed in every scene in this method.
                    playerexittrollycasht2 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, rootprop.Position.X, rootprop.Position.Y,
                               rootprop.Position.Z, 0.0f, 0.0f, rootprop.Rotation.Z, 2);
                    Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, playerexittrollycasht2, "anim_heist@hs3f@ig1_hack_keypad@male@", "action_var_02", 3f, -1.0f, 3341, 16, 1148846080, 0);
                    Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                    playergrabcasht1 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, rootprop.Position.X, rootprop.Position.Y,
                               rootprop.Position.Z, 0.0f, 0.0f, rootprop.Rotation.Z, 2);
                    Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, playergrabcasht1,
            "action_var_02_ch_prop_ch_usb_drive01x", "anim_heist@hs3f@ig1_hack_keypad@male@", 1.0f, -1.0f, 0, 1148846080);
                    Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, lapt, playergrabcasht1,
            "action_var_02_prop_phone_ing", "anim_heist@hs3f@ig1_hack_keypad@male@", 1.0f, -1.0f, 0, 1148846080);
                    break;
                // mai -3 waits until the player's keypad scene has passed 99% of its phase. It
                // then sets firstanimationforcayodone and bdai 0, so on this same call the bdai
                // switch runs defaulthack and moves to 10, and the overlay starts drawing on the
                // next call.
                case -3:
                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, playerexittrollycasht2) > 0.99f)
                    {
                        firstanimationforcayodone = true;
                        bdai = 0;
                        mai = -4;
                    }
                    break;
                // The hack is solved when hackone to hackeight equal 0 to 7 in order, so each slot
                // must match its own position. For example, if hackthree is left at 3, nothing
                // happens even when the other seven are right. bdai cases 20 to 90 move these
                // values within 0 to 7.
                case -4:
                    if (hackone == 0)
                    {
                        if (hacktwo == 1)
                        {
                            if (hackthree == 2)
                            {
                                if (hackfour == 3)
                                {
                                    if (hackfive == 4)
                                    {
                                        if (hacksix == 5)
                                        {
                                            if (hackseven == 6)
                                            {
                                                if (hackeight == 7)
                                                {
                                                    // bdai 100 is turned into -1 by the bdai switch
                                                    // later in this same call, so the overlay stops
                                                    // drawing as soon as the hack is solved.
                                                    bdai = 100;
                                                    // saindex drives the player's exit clip and saindex2
                                                    // drives the USB and phone exit clips, both anchored
                                                    // at the same scanner as the entry. mai -5 polls
                                                    // saindex only.
                                                    saindex = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, rootprop.Position.X, rootprop.Position.Y,
               rootprop.Position.Z, 0.0f, 0.0f, rootprop.Rotation.Z, 2);
                                                    Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, saindex, "anim_heist@hs3f@ig1_hack_keypad@male@", "exit", 4f, -15f, 3341, 16, 1148846080, 0);
                                                    saindex2 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, rootprop.Position.X, rootprop.Position.Y,
               rootprop.Position.Z, 0.0f, 0.0f, rootprop.Rotation.Z, 2);
                                                    Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, saindex2,
            "exit_ch_prop_ch_usb_drive01x", "anim_heist@hs3f@ig1_hack_keypad@male@", 1.0f, -1.0f, 0, 1148846080);
                                                    Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, lapt, saindex2,
            "exit_prop_phone_ing", "anim_heist@hs3f@ig1_hack_keypad@male@", 1.0f, -1.0f, 0, 1148846080);
                                                    mai = -5;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Once the exit scene has passed 99%, the player is released from the scene and is
                // no longer invincible. The camera call stops, the two hack props are deleted, and
                // the heist starts at mai 9 on the next call.
                case -5:
                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, saindex) > 0.99f)
                    {
                        Game.Player.Character.Task.ClearAll();
                        Game.Player.Character.IsInvincible = false;
                        // bhacktime also starts the 200 ms interval for the door check in the
                        // block that runs while mai is above 9.
                        bhacktime = Game.GameTime;
                        bhacked = true;
                        lootcam = false;
                        lapt.Delete();
                        bagprop.Delete();
                        // bdai goes back to 0, so on this same call the bdai switch runs
                        // defaulthack and then waits at 10 until firstanimationforcayodone is set
                        // again.
                        bdai = 0;
                        mai = 9;
                    }
                    break;
                // mai 9 builds the inside of the building in a single call: it resets the flags
                // and take counters, removes the entrance blips, requests dictionaries, places the
                // doors, scanners, shutters and four loot stacks with their blips, and moves to
                // mai 10.
                case 9:
                    testingroomglass = false;
                    meetingroomglass = false;
                    // Both glass flags start false, so both rooms open with their glass down and
                    // both shutters move to, or stay at, the raised height.
                    alerted = false;
                    foreach (Blip blip in objblips)
                    {
                        if (blipexist(blip))
                        {
                            blip.Remove();
                        }
                    }
                    GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim@scripted@heist@ig1_table_grab@cash@male@");
                    GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim@scripted@heist@ig11_bomb_plant@male@");
                    GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig3_cardswipe@male@");
                    // wantsave returns to 0 from whatever it held, for example -1 after an earlier
                    // delivery, which turns the wanted-level hold at the top of onTick back on for
                    // this run.
                    wantsave = 0;
                    // take100int, takeint and millinttake are the three digit groups shown by the
                    // tii readout, while totaltake is the sum paid out at mai 102; all four
                    // restart at zero.
                    take100int = 0;
                    takeint = 0;
                    millinttake = 0;
                    totaltake = 0;
                    objblips.Clear();
                    // tii 0 and ccsai 0 rebuild the take readout and restart its colour flash from
                    // scratch on this same call.
                    tii = 0;
                    ccsai = 0;
                    // A zelnickwaypoint of -1 matches no case in the waypoint switches, so tped2
                    // is not routed until heiststage 4 sets 3.
                    zelnickwaypoint = -1;
                    GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "pickup_object");
                    spawnblip(new Vector3(-1065.45f, -250.22f, 44.02f), "Second Floor", 1, BlipColor.Yellow, false, false, true, objblips);
                    // secondfloorblip is kept so heiststage 0 and 7 can remove this particular
                    // blip later.
                    secondfloorblip = objblip;
                    spawnproptolistrdr("ch_prop_ch_vault_d_door_01a", new Vector3(-1057.023f, -235.7038f, 43.071198f), new Vector3(0f, 0f, -56.2863f), true, true, proplist);
                    spawnproptolistrdr("reh_prop_reh_door_elev_01a", new Vector3(-1055.163f, -230.6307f, 43.021f), new Vector3(0f, 0f, 27.176f), true, true, proplist);
                    // rootprop is switched from the entrance scanner to the elevator door prop
                    // here, and six pillar props are attached to it at fixed offsets.
                    rootprop = temproprdr;
                    spawnattatchedprop("ch_prop_ch_lobay_pillar", new Vector3(-1.87F, 0.64F, 0.0F), new Vector3(0F, 0F, 0.0F), rootprop);
                    spawnattatchedprop("ch_prop_ch_lobay_pillar", new Vector3(-3.65F, 0.64F, 0.0F), new Vector3(0F, 0F, 0.0F), rootprop);
                    spawnattatchedprop("ch_prop_ch_lobay_pillar", new Vector3(1.88F, 0.64F, 0.0F), new Vector3(0F, 0F, 0.0F), rootprop);
                    spawnattatchedprop("ch_prop_ch_lobay_pillar", new Vector3(3.64F, 0.64F, 0.0F), new Vector3(0F, 0F, 0.0F), rootprop);
                    spawnattatchedprop("ch_prop_ch_lobay_pillar", new Vector3(-0.1F, 0.64F, 2.44F), new Vector3(0F, 0F, 0.0F), rootprop);
                    spawnattatchedprop("ch_prop_ch_lobay_pillar", new Vector3(0.38F, 0.65F, 2.44F), new Vector3(0F, 0F, 0.0F), rootprop);
                    da = true;
                    spawnproptolistrdr("ch_prop_ch_vault_d_door_01a", new Vector3(-1055.982f, -236.7832f, 43.071198f), new Vector3(0f, 0f, 27.7137f), true, true, proplist);
                    // vdoor is the second vault door, spawned at Z rotation 27.7137. heiststage 20
                    // turns it 0.8 degrees per call until it is no longer above -107, and the bomb
                    // route sets -107 directly.
                    vdoor = temproprdr;
                    spawnproptolistrdr("ch_prop_fingerprint_scanner_01a", new Vector3(-1054.286f, -235.7443f, 44.236797f), new Vector3(0f, 0f, 29.1932f), true, true, proplist);
                    // cardscanner anchors the card-swipe scene at heiststage 11; its position is
                    // also where the swipe prompt is checked.
                    cardscanner = temproprdr;
                    // These two scanners have the same X and Y as the glass toggles in mai 10,
                    // which test a point 0.2 units higher, so the prompt appears at the panel.
                    spawnproptolistrdr("ch_prop_fingerprint_scanner_01b", new Vector3(-1049.141f, -235.0779f, 44.236797f), new Vector3(0f, 0f, 112.7975f), true, true, proplist);
                    spawnproptolistrdr("ch_prop_fingerprint_scanner_01b", new Vector3(-1069.425f, -240.8603f, 44.236797f), new Vector3(0f, 0f, 117.4502f), true, true, proplist);
                    spawnproptolistrdr("ch_prop_fingerprint_damaged_01", new Vector3(-1055.873f, -231.1524f, 44.0761f), new Vector3(0f, 0f, 27.1845f), true, true, proplist);
                    // key1 is the meeting-room shutter, spawned at Z 46.4211, the raised height.
                    // While mai is above 9 it moves 0.02 per call down toward 43.0212 while
                    // meetingroomglass is true and back up otherwise; the full 3.3999 units take
                    // about 170 calls. A second shutter piece is attached to it so both move
                    // together.
                    spawnproptolistrdr("ch_prop_ch_casino_shutter01x", new Vector3(-1048.563f, -236.2816f, 46.4211f), new Vector3(0f, 0f, -62.6568f), true, true, proplist);
                    key1 = temproprdr;
                    spawnattatchedprop("ch_prop_ch_casino_shutter01x", new Vector3(3.5F, -0.001F, 0.0F), new Vector3(0F, 0F, 0.0F), key1);
                    // key2 is the testing-room shutter with two attached pieces. It is spawned at
                    // 43.0212, the lowered height, so with testingroomglass false after this case
                    // it rises to 46.4211 over about 170 calls.
                    spawnproptolistrdr("ch_prop_ch_casino_shutter01x", new Vector3(-1061.934f, -239.6015f, 43.0212f), new Vector3(0f, 0f, 27.5433f), true, true, proplist);
                    key2 = temproprdr;
                    spawnattatchedprop("ch_prop_ch_casino_shutter01x", new Vector3(3.5F, -0.001F, 0.0F), new Vector3(0F, 0F, 0.0F), key2);
                    spawnattatchedprop("ch_prop_ch_casino_shutter01x", new Vector3(-6.4F, -0.001F, 0.0F), new Vector3(0F, 0F, 0.0F), key2);
                    spawnproptolistrdr("h4_prop_h4_coke_stack_01a", new Vector3(-1048.703f, -238.8428f, 37.9268f), new Vector3(0f, 0f, 29.4663f), true, false, proplist);
                    // sideloot and sideb feed the last tablelootprompt call, which passes canalert
                    // false, so grabbing this ground-floor stack never raises the alert.
                    sideloot = temproprdr;
                    spawnblip(temproprdr.Position, "Coke", 514, BlipColor.White, true, false, true, objblips);
                    sideb = objblip;
                    spawnproptolistrdr("h4_prop_h4_coke_stack_01a", new Vector3(-1067.317f, -238.6138f, 43.8574f), new Vector3(0f, 0f, -152.8599f), true, false, proplist);
                    // vlp1 is checked against testingroomglass in its tablelootprompt call, and
                    // vlp2 and vlp3 against meetingroomglass, so grabbing one of these while its
                    // room's glass is down alerts the NPCs.
                    vlp1 = temproprdr;
                    spawnblip(temproprdr.Position, "Coke", 514, BlipColor.White, true, false, true, objblips);
                    vl1b = objblip;
                    spawnproptolistrdr("h4_prop_h4_cash_stack_01a", new Vector3(-1050.662f, -228.4001f, 43.9111f), new Vector3(0f, 0f, 27.6398f), true, false, proplist);
                    vlp2 = temproprdr;
                    spawnblip(temproprdr.Position, "Cash", 276, BlipColor.White, true, false, true, objblips);
                    vl2b = objblip;
                    spawnproptolistrdr("h4_prop_h4_cash_stack_01a", new Vector3(-1045.668f, -231.7352f, 43.901f), new Vector3(0f, 0f, 122.3098f), true, false, proplist);
                    vlp3 = temproprdr;
                    spawnblip(temproprdr.Position, "Cash", 276, BlipColor.White, true, false, true, objblips);
                    vl3b = objblip;
                    // inrooms false puts the player in the corridor branch of mai 10. ownscard
                    // false means heiststage 11 offers the bomb until a card has been taken.
                    inrooms = false;
                    ownscard = false;
                    heiststage = 0;
                    heistactive = false;
                    // tbool1 and timer start the 1200 ms then 8000 ms flag chain in heiststage 0.
                    // tbool2 and tbool3 are cleared, and tbool4 is set ready for the glass cut.
                    tbool1 = true;
                    tbool2 = false;
                    tbool3 = false;
                    tbool4 = true;
                    heiststage = 0;
                    timer = Game.GameTime;
                    mai = 10;
                    // The audio bank is requested just before the checkpoint sound that marks the
                    // start of the heist.
                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "HUD_MINI_GAME_SOUNDSET", 1);
                    Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "CHECKPOINT_PERFECT", "HUD_MINI_GAME_SOUNDSET", 1);
                    // bhacktime starts the 200 ms door check interval used once mai becomes 10.
                    bhacktime = Game.GameTime;
                    break;
                // mai 10 is the building itself. The first part handles the two glass rooms, where
                // inrooms tells whether the player has been moved inside one. Next, any wanted
                // level becomes an alert, and then the heiststage switch runs the mission steps.
                case 10:
                    if (inrooms)
                    {
                        // Standing at a room's panel toggles that room's glass. The help text and
                        // the notification are picked from the flag before it flips, so they
                        // describe what the press is doing.
                        if (Game.Player.Character.Position.DistanceTo(new Vector3(-1049.141f, -235.0779f, 44.4368f)) < 1.8f)
                        {
                            if (meetingroomglass)
                            {
                                Displayhelp("Press ~INPUT_CONTEXT~ to disable the security glass.");
                            }
                            else
                            {
                                Displayhelp("Press ~INPUT_CONTEXT~ to enable the security glass.");
                            }
                            if (Game.IsControlJustPressed(2, GTA.Control.Context))
                            {
                                if (meetingroomglass)
                                {
                                    UI.Notify("Security glass disabled.");
                                }
                                else
                                {
                                    UI.Notify("Security glass enabled.");
                                }
                                // Flipping the flag is all that is needed: the shutter movement
                                // while mai is above 9, the door checks here and the loot alert
                                // checks all read it on later calls.
                                meetingroomglass = !meetingroomglass;
                            }
                        }
                        if (Game.Player.Character.Position.DistanceTo(new Vector3(-1069.425f, -240.8603f, 44.4368f)) < 1.8f)
                        {
                            if (testingroomglass)
                            {
                                Displayhelp("Press ~INPUT_CONTEXT~ to disable the security glass.");
                            }
                            else
                            {
                                Displayhelp("Press ~INPUT_CONTEXT~ to enable the security glass.");
                            }
                            if (Game.IsControlJustPressed(2, GTA.Control.Context))
                            {
                                if (testingroomglass)
                                {
                                    UI.Notify("Security glass disabled.");
                                }
                                else
                                {
                                    UI.Notify("Security glass enabled.");
                                }
                                testingroomglass = !testingroomglass;
                            }
                        }
                        // Each exit marker lets the player out only while that room's glass is
                        // down. Meeting room: inside at (-1047.25, -237.73), outside at (-1048.16,
                        // -238.19). Testing room: inside at (-1063.56, -239.67), outside at
                        // (-1063.03, -240.66).
                        World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(-1047.25f, -237.73f, 43.02f), new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0.5f, 0.5f, 0.5f), Color.FromArgb(30, 144, 255));
                        if (Game.Player.Character.Position.DistanceTo(new Vector3(-1047.25f, -237.73f, 44.02f)) < 1.8f)
                        {
                            if (meetingroomglass)
                            {
                                Displayhelp("Disable the security glass to leave.");
                            }
                            else
                            {
                                Displayhelp("Press ~INPUT_CONTEXT~ to leave the meeting room.");
                                // The move fades out over 300 ms, blocks for 300 ms, places the
                                // player and heading, blocks again and fades in. Control is
                                // removed throughout, so the player cannot walk during the
                                // blocking waits.
                                if (Game.IsControlJustPressed(2, GTA.Control.Context))
                                {
                                    inrooms = false;
                                    Game.Player.CanControlCharacter = false;
                                    fade(false, 300);
                                    Script.Wait(300);
                                    Game.Player.Character.Heading = 116.29f;
                                    Game.Player.Character.Position = new Vector3(-1048.16f, -238.19f, 43.02f);
                                    Script.Wait(300);
                                    fade(true, 100);
                                    Game.Player.CanControlCharacter = true;
                                }
                            }
                        }
                        World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(-1063.56f, -239.67f, 43.02f), new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0.5f, 0.5f, 0.5f), Color.FromArgb(30, 144, 255));
                        if (Game.Player.Character.Position.DistanceTo(new Vector3(-1063.56f, -239.67f, 44.02f)) < 1.8f)
                        {
                            if (testingroomglass)
                            {
                                Displayhelp("Disable the security glass to leave.");
                            }
                            else
                            {
                                Displayhelp("Press ~INPUT_CONTEXT~ to leave the testing room.");
                                if (Game.IsControlJustPressed(2, GTA.Control.Context))
                                {
                                    inrooms = false;
                                    Game.Player.CanControlCharacter = false;
                                    fade(false, 300);
                                    Script.Wait(300);
                                    Game.Player.Character.Heading = 205.21f;
                                    Game.Player.Character.Position = new Vector3(-1063.03f, -240.66f, 43.02f);
                                    Script.Wait(300);
                                    fade(true, 100);
                                    Game.Player.CanControlCharacter = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The corridor markers are hidden during heiststage 8, where walking up to
                        // tped2 moves the player into the meeting room instead.
                        if (heiststage != 8)
                        {
                            World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(-1048.16f, -238.19f, 43.02f), new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0.5f, 0.5f, 0.5f), Color.FromArgb(30, 144, 255));
                            // A room can be entered only while its glass is down, which matches
                            // the exit rule above; with the glass up the door prompt simply does
                            // not appear.
                            if (Game.Player.Character.Position.DistanceTo(new Vector3(-1048.16f, -238.19f, 44.02f)) < 1.8f && meetingroomglass == false)
                            {
                                Displayhelp("Press ~INPUT_CONTEXT~ to enter the meeting room.");
                                if (Game.IsControlJustPressed(2, GTA.Control.Context))
                                {
                                    inrooms = true;
                                    Game.Player.CanControlCharacter = false;
                                    fade(false, 300);
                                    Script.Wait(300);
                                    Game.Player.Character.Heading = 298.29f;
                                    Game.Player.Character.Position = new Vector3(-1047.25f, -237.73f, 43.02f);
                                    Script.Wait(300);
                                    fade(true, 100);
                                    Game.Player.CanControlCharacter = true;
                                }
                            }
                            World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(-1063.03f, -240.66f, 43.02f), new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0.5f, 0.5f, 0.5f), Color.FromArgb(30, 144, 255));
                            if (Game.Player.Character.Position.DistanceTo(new Vector3(-1063.03f, -240.66f, 44.02f)) < 1.8f && testingroomglass == false)
                            {
                                Displayhelp("Press ~INPUT_CONTEXT~ to enter the testing room.");
                                if (Game.IsControlJustPressed(2, GTA.Control.Context))
                                {
                                    inrooms = true;
                                    Game.Player.CanControlCharacter = false;
                                    fade(false, 300);
                                    Script.Wait(300);
                                    Game.Player.Character.Heading = 20.65f;
                                    Game.Player.Character.Position = new Vector3(-1063.56f, -239.67f, 43.02f);
                                    Script.Wait(300);
                                    fade(true, 100);
                                    Game.Player.CanControlCharacter = true;
                                }
                            }
                        }
                    }
                    // The first wanted level seen during mai 10 sets alerted and calls alertnpcs
                    // once; after that alerted stays true until mai 9 or below clears it in the
                    // hold block.
                    if (!alerted)
                    {
                        if (Game.Player.WantedLevel != 0)
                        {
                            alerted = true;
                            alertnpcs();
                        }
                    }
                    // heiststage runs only while mai is 10. From 0, the disguise route runs 1 to
                    // 10 and 1011 to 1014, ending with the card; reaching the second floor
                    // directly jumps to 11. Stage 11 splits into the card swipe at 12 or the bomb
                    // at 1102 and 1103, and both rejoin at 20. Stages 20 to 27 cover the elevator,
                    // the shaft, the glass cut and the escape.
                    switch (heiststage)
                    {
                        case 0:
                            // The two subtitle tests are exact opposites, so one subtitle is shown
                            // on each call: upstairs without the ID or once alerted, the front
                            // desk with the ID and no alert.
                            if (!investoridtaken || alerted)
                            {
                                UI.ShowSubtitle("Head to the ~y~second floor.");
                            }
                            if (investoridtaken == true && alerted == false)
                            {
                                UI.ShowSubtitle("Take the ID to the main desk.");
                                if (Game.Player.Character.Position.DistanceTo(new Vector3(-1082.84f, -248.39f, 37.76f)) < 3f)
                                {
                                    // The repeated alerted test is already guaranteed by the
                                    // enclosing condition, so the prompt shows whenever the player
                                    // is within 3 units of the desk.
                                    if (!alerted)
                                    {
                                        Displayhelp("Press ~INPUT_CONTEXT~ to show the investor's ID. (Select Investor Disguise Approach)");
                                        if (Game.IsControlJustPressed(2, GTA.Control.Context))
                                        {
                                            // The press puts the player at a fixed spot and
                                            // heading so the card-swipe clips line up with the
                                            // desk, starts the enter clip held on its last frame,
                                            // and moves to stage 1.
                                            Game.Player.Character.Position = new Vector3(-1082.84f, -248.09f, 36.76f);
                                            Game.Player.Character.Heading = 25.13f;
                                            timer = Game.GameTime;
                                            Game.Player.Character.Task.PlayAnimation("anim_heist@hs3f@ig3_cardswipe_insync@male@", "ped_a_enter", 1f, -1, AnimationFlags.StayInEndFrame);
                                            heiststage = 1;
                                        }
                                    }
                                }
                            }
                            // tbool1 and tbool2 form a timed chain started at mai 9: after 1200 ms
                            // tbool1 clears and tbool2 sets, and after another 8000 ms tbool2
                            // clears. Inside stage 0 neither flag gates anything else.
                            if (tbool1)
                            {
                                if (Game.GameTime > timer + 1200)
                                {
                                    tbool1 = false;
                                    tbool2 = true;
                                    timer = Game.GameTime;
                                }
                            }
                            if (tbool2)
                            {
                                if (Game.GameTime > timer + 8000)
                                {
                                    tbool2 = false;
                                }
                            }
                            // Within 5 units of the second-floor point and above Z 42, so the
                            // floor below does not count, the player skips the disguise route and
                            // goes straight to stage 11 with the secure door marked. Without a
                            // card, stage 11 then offers only the bomb.
                            if (Game.Player.Character.Position.DistanceTo(new Vector3(-1065.45f, -245.22f, 44.02f)) < 5.0f)
                            {
                                if (Game.Player.Character.Position.Z > 42f)
                                {
                                    secondfloorblip.Remove();
                                    heiststage = 11;
                                    UI.ShowHelpMessage("The copy ~g~GTA 6~w~ is being held in the secret basement. Gain access to it from the elevator located behind the ~y~secure door.",9000);
                                    vdoor.AddBlip();
                                    vdoor.CurrentBlip.Color = BlipColor.Yellow;
                                    vdoor.CurrentBlip.Name = "Secure Door";
                                }
                            }
                            break;
                        // Stages 1 to 3 each wait on timer and restart it when they advance, so
                        // the waits add up: 1200 ms to the looping clip, 2700 ms to the pass clip,
                        // 1500 ms to the fade.
                        case 1:
                            if (Game.GameTime > timer + 1200)
                            {
                                Game.Player.Character.Task.PlayAnimation("anim_heist@hs3f@ig3_cardswipe_insync@male@", "ped_a_enter_loop", 1f, -1, AnimationFlags.Loop);
                                timer = Game.GameTime;
                                heiststage = 2;
                            }
                            break;
                        case 2:
                            if (Game.GameTime > timer + 2700)
                            {
                                Game.Player.Character.Task.PlayAnimation("anim_heist@hs3f@ig3_cardswipe_insync@male@", "ped_a_pass", 1f, -1, AnimationFlags.None);
                                timer = Game.GameTime;
                                heiststage = 3;
                            }
                            break;
                        // Stages 3 to 9 disable sprint and both attacks on every call because a
                        // per-frame disable lasts only for the frame it is called in.
                        case 3:
                            Game.DisableControlThisFrame(2, GTA.Control.Sprint);
                            Game.DisableControlThisFrame(2, GTA.Control.Attack);
                            Game.DisableControlThisFrame(2, GTA.Control.Sprint);
                            Game.DisableControlThisFrame(2, GTA.Control.Attack2);
                            if (Game.GameTime > timer + 1500)
                            {
                                // The 1000 ms fade started here has 1100 ms to finish before stage
                                // 4 does its work behind the black screen.
                                fade(false, 1000);
                                timer = Game.GameTime;
                                heiststage = 4;
                            }
                            break;
                        // With the screen dark, the player is frozen, enems is cleared, and tped2
                        // is spawned at the entrance. It is made invincible, with no flee
                        // attributes, combat attribute 17 set, zero hearing and seeing ranges, and
                        // non-temporary events blocked, so events around it do not change its
                        // task. A blocking second later the screen fades in and the walk starts at
                        // waypoint 3.
                        case 4:
                            Game.DisableControlThisFrame(2, GTA.Control.Sprint);
                            Game.DisableControlThisFrame(2, GTA.Control.Attack);
                            Game.DisableControlThisFrame(2, GTA.Control.Sprint);
                            Game.DisableControlThisFrame(2, GTA.Control.Attack2);
                            if (Game.GameTime > timer + 1100)
                            {
                                Game.Player.CanControlCharacter = false;
                                enems = false;
                                spawnpedtolist("ig_jay_norris", new Vector3(-1074.55f, -260.49f, 37.81f), 118.84f, false, false, WeaponHash.Unarmed, false, false);
                                // tped2 keeps this ped because tped is reused by later spawns; the
                                // waypoint and kill stages read tped2.
                                tped2 = tped;
                                tped.IsInvincible = true;
                                GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_FLEE_ATTRIBUTES, tped, 0, 0);
                                GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_COMBAT_ATTRIBUTES, tped, 17, 1);
                                GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_FLEE_ATTRIBUTES, tped, 0, 0);
                                GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_COMBAT_ATTRIBUTES, tped, 17, 1);
                                GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_HEARING_RANGE, tped, 0.0f);
                                GTA.Native.Function.Call(GTA.Native.Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, tped, true);
                                GTA.Native.Function.Call(GTA.Native.Hash.SET_PED_SEEING_RANGE, tped, 0.0f);
                                heiststage = 5;
                                Script.Wait(1000);
                                fade(true, 1000);
                                Game.Player.CanControlCharacter = true;
                                timer = Game.GameTime;
                                tbool1 = true;
                                zelnickwaypoint = 3;
                            }
                            break;
                        // tbool1 holds the walk back for 2000 ms after the fade-in, then issues
                        // one GoTo and the help message. The waypoint switch then moves tped2 on
                        // when it comes within 1.9 units of each point: 3 sends it to the desk
                        // area, and 4 turns it to face the player and starts stage 6.
                        case 5:
                            Game.DisableControlThisFrame(2, GTA.Control.Sprint);
                            Game.DisableControlThisFrame(2, GTA.Control.Attack);
                            Game.DisableControlThisFrame(2, GTA.Control.Sprint);
                            Game.DisableControlThisFrame(2, GTA.Control.Attack2);
                            UI.ShowSubtitle("Wait for Strauss Zelnick to arrive.");
                            if (tbool1)
                            {
                                if (Game.GameTime > timer + 2000)
                                {
                                    tbool1 = false;
                                    tped2.Task.GoTo(new Vector3(-1079.78f, -262.2f, 37.8f));
                                    UI.ShowHelpMessage("~B~Strauss Zelnick ~w~is coming to meet the investor. Assume the investor's role and get the ~g~vault pass ~w~off of the~b~ Strauss Zelnick.", 13000);
                                }
                            }
                            switch (zelnickwaypoint)
                            {
                                case 3:
                                    if (tped2.Position.DistanceTo(new Vector3(-1079.78f, -262.2f, 37.8f)) < 1.9f)
                                    {
                                        tped2.Task.GoTo(new Vector3(-1084.85f, -254.04f, 37.76f), true);
                                        zelnickwaypoint = 4;
                                    }
                                    break;
                                case 4:
                                    if (tped2.Position.DistanceTo(new Vector3(-1084.85f, -254.04f, 37.76f)) < 1.9f)
                                    {
                                        tped2.Task.TurnTo(Game.Player.Character);
                                        tped2.Task.LookAt(Game.Player.Character);
                                        heiststage = 6;
                                        timer = Game.GameTime;
                                    }
                                    break;
                            }
                            break;
                        // After a 3000 ms face-to-face pause, the waypoint index goes back to 3
                        // for the second route and tped2 is sent upstairs. The three dictionaries
                        // used later in stages 9 and 1011 are requested here.
                        case 6:
                            Game.DisableControlThisFrame(2, GTA.Control.Sprint);
                            Game.DisableControlThisFrame(2, GTA.Control.Attack);
                            Game.DisableControlThisFrame(2, GTA.Control.Sprint);
                            Game.DisableControlThisFrame(2, GTA.Control.Attack2);
                            if (Game.GameTime > timer + 3000)
                            {
                                zelnickwaypoint = 3;
                                heiststage = 7;
                                tped2.Task.ClearAll();
                                tped2.Task.GoTo(new Vector3(-1066.78f, -246.8f, 44.02f));
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim@amb@business@meth@meth_monitoring_cooking@cooking@");
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim@amb@business@meth@meth_monitoring_no_work@");
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim@amb@warehouse@laptop@");
                            }
                            break;
                        // This uses the same waypoint scheme as stage 5 with a 2-unit radius,
                        // going 3, then 4, then 5. At the last point, outside the meeting room,
                        // tped2's tasks are cleared and stage 8 starts with a fresh timer and
                        // tbool1.
                        case 7:
                            Game.DisableControlThisFrame(2, GTA.Control.Sprint);
                            Game.DisableControlThisFrame(2, GTA.Control.Attack);
                            Game.DisableControlThisFrame(2, GTA.Control.Sprint);
                            Game.DisableControlThisFrame(2, GTA.Control.Attack2);
                            UI.ShowSubtitle("Follow ~b~Strauss Zelnick.");
                            switch (zelnickwaypoint)
                            {
                                case 3:
                                    if (tped2.Position.DistanceTo(new Vector3(-1066.78f, -246.8f, 44.02f)) < 2f)
                                    {
                                        tped2.Task.GoTo(new Vector3(-1061.99f, -241.23f, 44.02f), true);
                                        zelnickwaypoint = 4;
                                        // The blip is checked first because reaching the second
                                        // floor on foot in stage 0 may already have removed it.
                                        if (blipexist(secondfloorblip))
                                        {
                                            secondfloorblip.Remove();
                                        }
                                    }
                                    break;
                                case 4:
                                    if (tped2.Position.DistanceTo(new Vector3(-1061.99f, -241.23f, 44.02f)) < 2f)
                                    {
                                        tped2.Task.GoTo(new Vector3(-1053.17f, -237.41f, 44.02f), true);
                                        zelnickwaypoint = 5;
                                    }
                                    break;
                                case 5:
                                    if (tped2.Position.DistanceTo(new Vector3(-1053.17f, -237.41f, 44.02f)) < 1.8f)
                                    {
                                        tped2.Task.ClearAll();
                                        timer = Game.GameTime;
                                        heiststage = 8;
                                        tbool1 = true;
                                    }
                                    break;
                            }
                            break;
                        // 700 ms into stage 8, tped2 turns and looks at the player once. Walking
                        // within 2 units of tped2 starts a 1000 ms fade and sets inrooms, which
                        // also hides the corridor entry markers.
                        case 8:
                            Game.DisableControlThisFrame(2, GTA.Control.Sprint);
                            Game.DisableControlThisFrame(2, GTA.Control.Attack);
                            Game.DisableControlThisFrame(2, GTA.Control.Sprint);
                            Game.DisableControlThisFrame(2, GTA.Control.Attack2);
                            UI.ShowSubtitle("Enter the ~y~meeting room~w~ with ~b~Strauss Zelnick.");
                            if (tbool1)
                            {
                                if (Game.GameTime > timer + 700)
                                {
                                    tbool1 = false;
                                    tped2.Task.LookAt(Game.Player.Character);
                                    tped2.Task.TurnTo(Game.Player.Character);
                                }
                            }
                            if (Game.Player.Character.Position.DistanceTo(tped2.Position) < 2f)
                            {
                                fade(false, 1000);
                                heiststage = 9;
                                timer = Game.GameTime;
                                inrooms = true;
                            }
                            break;
                        // After the 1000 ms fade has had 1001 ms, both characters are placed at
                        // fixed meeting-room spots and rotations with a looping clip. A blocking
                        // second later the screen fades back in. tbool1 and tbool4 are set again
                        // for the stages that follow.
                        case 9:
                            Game.DisableControlThisFrame(2, GTA.Control.Sprint);
                            Game.DisableControlThisFrame(2, GTA.Control.Attack);
                            Game.DisableControlThisFrame(2, GTA.Control.Sprint);
                            Game.DisableControlThisFrame(2, GTA.Control.Attack2);
                            if (Game.GameTime > timer + 1001)
                            {
                                heiststage = 10;
                                Game.Player.CanControlCharacter = false;
                                // The wanted level is cleared as the meeting begins.
                                Game.Player.WantedLevel = 0;
                                Game.Player.Character.Position = new Vector3(-1042.449f, -238.939f, 44.021f);
                                Game.Player.Character.Rotation = new Vector3(0, 0, 34.583f);
                                Game.Player.Character.Task.PlayAnimation("anim@amb@business@meth@meth_monitoring_cooking@cooking@", "look_around_v2_cooker", 1f, -1, AnimationFlags.Loop);
                                tped2.Position = new Vector3(-1046.412f, -231.1432f, 44.0211f);
                                tped2.Rotation = new Vector3(0, 0, -158.121f);
                                Game.Player.Character.Task.PlayAnimation("anim@amb@business@meth@meth_monitoring_no_work@", "sigh_lazycook", 1f, -1, AnimationFlags.Loop);
                                // lootcam stays on from here until the player leaves the table at
                                // stage 1011.
                                lootcam = true;
                                Script.Wait(1000);
                                Game.Player.CanControlCharacter = true;

                                fade(true, 1000);
                                tbool1 = true;
                                timer = Game.GameTime;
                                tbool4 = true;
                            }
                            break;
                        // The 2000 ms wait lets the fade-in finish before the help message about
                        // the card and the glass appears.
                        case 10:
                            if (Game.GameTime > timer + 2000)
                            {
                                UI.ShowHelpMessage("~g~GTA 6 ~w~is located behind the~y~ secure door. ~w~~r~Strauss Zelnick ~w~has the access card. Enable the privacy glass before knocking out or eliminating ~r~Strauss Zelnick~w~ to avoid getting detected.", 13000);
                                heiststage = 1011;
                                timer = Game.GameTime;
                            }
                            break;
                        // For 7000 ms after stage 10 the player stays seated. After that the
                        // subtitle and a leave prompt appear, and a press plays the exit clip,
                        // turns lootcam off and makes tped2 killable. The press test also checks
                        // that tbool1 is false, so an early press is ignored.
                        case 1011:
                            if (tbool1)
                            {
                                if (Game.GameTime > timer + 7000)
                                {
                                    tbool1 = false;
                                }
                            }
                            else
                            {
                                UI.ShowSubtitle("Knockout or kill ~r~Strauss Zelnick.");
                                Displayhelp("Press ~INPUT_CONTEXT~ to leave the table.");
                            }
                            if (!tbool1 && Game.IsControlJustPressed(2, GTA.Control.Context))
                            {
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "pickup_object");
                                lootcam = false;
                                // tped2 has been invincible since stage 4, so it can only be
                                // killed after the player has left the table.
                                tped2.IsInvincible = false;
                                heiststage = 1012;
                                timer = Game.GameTime;
                                Game.Player.Character.Task.PlayAnimation("anim@amb@warehouse@laptop@", "exit", 2000f, -1, AnimationFlags.None);
                            }
                            break;
                        // Only tped2's death is checked, so any way of killing it moves the
                        // mission on. If the meeting-room glass is down when it dies, the NPCs are
                        // alerted once; with the glass up the kill stays quiet.
                        case 1012:
                            UI.ShowSubtitle("Knockout or kill ~r~Strauss Zelnick.");
                            if (tped2.IsDead)
                            {
                                if (meetingroomglass == false)
                                {
                                    if (alerted == false)
                                    {
                                        alertnpcs();
                                        alerted = true;
                                    }
                                }

                                heiststage = 1013;
                            }
                            break;
                        case 1013:
                            UI.ShowSubtitle("Search Strauss Zelnick for the ~g~access card.");
                            // Distance is measured in X and Y only, by using the player's own Z,
                            // so a body lying lower than the player still counts within 1.8 units.
                            if (Game.Player.Character.Position.DistanceTo(new Vector3(tped2.Position.X, tped2.Position.Y, Game.Player.Character.Position.Z)) < 1.8f)
                            {
                                Displayhelp("Press ~INPUT_CONTEXT~ to search Strauss Zelnick.");
                                if (Game.IsControlJustPressed(2, GTA.Control.Context))
                                {
                                    Game.Player.Character.Task.PlayAnimation("pickup_object", "pickup_low", 1f, 10000, 15000, AnimationFlags.UpperBodyOnly | AnimationFlags.AllowRotation, 0.05f);
                                    timer = Game.GameTime;
                                    heiststage = 1014;
                                }
                            }
                            break;
                        // 200 ms after the search clip starts, the card is given and the mission
                        // moves to the secure door.
                        case 1014:
                            if (Game.GameTime > timer + 200)
                            {
                                heiststage = 11;
                                UI.Notify("Access card added to inventory.");
                                ownscard = true;
                            }
                            break;
                        // With the card, the scanner starts the swipe scene and stage 12. Without
                        // it, the player can only plant a bomb at the door, which alerts the NPCs
                        // if they are not already alerted. Both routes rejoin at stage 20.
                        case 11:
                            UI.ShowSubtitle("Open the ~y~secure door.");
                            if (ownscard == true)
                            {
                                if (Game.Player.Character.Position.DistanceTo(cardscanner.Position) < 1.8f)
                                {
                                    Displayhelp("Press ~INPUT_CONTEXT~ to swipe the security card.");
                                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                                    {
                                        Game.Player.Character.IsInvincible = true;
                                        // GET_RANDOM_INT_IN_RANGE picks the swipe variant.
                                        // swipeanim for the player and swipecardanim for the card
                                        // prop are always set from the same case so the two clips
                                        // match.
                                        int swipevariant = Function.Call<int>(GTA.Native.Hash.GET_RANDOM_INT_IN_RANGE, 0, 5);
                                        switch (swipevariant)
                                        {
                                            case 0:
                                                swipeanim = "success_var01";
                                                swipecardanim = "success_var01_card";
                                                break;
                                            case 1:
                                                swipeanim = "success_var02";
                                                swipecardanim = "success_var02_card";
                                                break;
                                            case 2:
                                                swipeanim = "success_var03";
                                                swipecardanim = "success_var03_card";
                                                break;
                                            case 3:
                                                swipeanim = "fail_success_var01";
                                                swipecardanim = "fail_success_var01_card";
                                                break;
                                            case 4:
                                                swipeanim = "fail_success_var02";
                                                swipecardanim = "fail_success_var02_card";
                                                break;
                                            case 5:
                                                swipeanim = "fail_success_var03";
                                                swipecardanim = "fail_success_var03_card";
                                                break;
                                        }
                                        // The card prop is passed to the scene through temproprdr,
                                        // and stage 12 deletes it through the same field; if
                                        // temproprdr were reassigned before then, stage 12 would
                                        // delete that prop instead.
                                        spawnproptolistrdr("ch_prop_swipe_card_01a", Game.Player.Character.Position, new Vector3(0, 0, 0), true, false, proplist);
                                        // D8 is anchored on the scanner's position and Z rotation;
                                        // stage 12 waits on this scene's phase.
                                        D8 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, cardscanner.Position.X, cardscanner.Position.Y, cardscanner.Position.Z, 0.0f, 0.0f, cardscanner.Rotation.Z, 2);
                                        Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, D8, "anim_heist@hs3f@ig3_cardswipe@male@", swipeanim, 4f, -15f, 3341, 16, 1148846080, 0);
                                        Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                        Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, temproprdr, D8,
     swipecardanim, "anim_heist@hs3f@ig3_cardswipe@male@", 1.0f, -1.0f, 0, 1148846080);
                                        lootcam = true;
                                        heiststage = 12;
                                    }
                                }
                            }
                            else
                            {
                                // The bomb is planted from a fixed spot at the door. A bag prop
                                // and a bomb prop are spawned at the player, and both scenes use
                                // one fixed origin and heading: D8 for the player and bag, D9 for
                                // the bomb. eqbag(false) runs before the scene and eqbag(true)
                                // after it at stage 1102.
                                if (Game.Player.Character.Position.DistanceTo(new Vector3(-1055.43f, -236.97f, 44.02f)) < 1.7f)
                                {
                                    Displayhelp("Press ~INPUT_CONTEXT~ to plant the bomb.");
                                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                                    {
                                        heiststage = 1102;
                                        Game.Player.Character.IsInvincible = true;
                                        timer = Game.GameTime;
                                        if (alerted == false)
                                        {
                                            alertnpcs();
                                            alerted = true;
                                        }
                                        spawnproptolistrdr("h4_p_h4_m_bag_var22_arm_s", Game.Player.Character.Position, new Vector3(0, 0, 0), true, false, proplist);
                                        bagprop = temproprdr;
                                        eqbag(false);
                                        spawnproptolistrdr("ch_prop_ch_ld_bomb_01a", Game.Player.Character.Position, new Vector3(0, 0, 0), true, false, proplist);
                                        bagprop2 = temproprdr;
                                        D8 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, -1055.459f, -236.4654f, 44.8128f, 0.0f, -0.0f, 27.0899f, 2);
                                        Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, D8, "anim@scripted@heist@ig11_bomb_plant@male@", "enter", 1f, -1.0f, 3341, 16, 1148846080, 0);
                                        Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                        Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, D8,
     "enter_bag", "anim@scripted@heist@ig11_bomb_plant@male@", 1.0f, -1.0f, 0, 1148846080);
                                        D9 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, -1055.459f, -236.4654f, 44.8128f, 0.0f, -0.0f, 27.0899f, 2);
                                        Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, D9,
     "enter_bomb", "anim@scripted@heist@ig11_bomb_plant@male@", 1.0f, -1.0f, 0, 1148846080);
                                    }
                                }
                            }
                            break;
                        // Stage 1102 leaves the plant when the player's scene passes 99% or after
                        // 9000 ms, whichever comes first, so the stage cannot hang on a scene that
                        // does not report its phase. The bag is deleted here, but the bomb prop
                        // stays until it is detonated.
                        case 1102:
                            if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, D8) > 0.99f || Game.GameTime > timer + 9000)
                            {
                                Game.Player.Character.Task.ClearAll();
                                eqbag(true);
                                bagprop.Delete();
                                heiststage = 1103;
                                Game.Player.Character.IsInvincible = false;
                            }
                            break;
                        // The trigger prompt appears only beyond 8 units from the planting spot.
                        // The press adds the elevator blip, deletes the bomb prop, makes an
                        // explosion just below the scene origin and sets vdoor to -107 degrees.
                        // Stage 20 then finds the door already at its limit and moves straight to
                        // 21.
                        case 1103:
                            UI.ShowSubtitle("Move away from the bomb to trigger it.");
                            if (Game.Player.Character.Position.DistanceTo(new Vector3(-1055.43f, -236.97f, 44.02f)) > 8)
                            {
                                Displayhelp("Press ~INPUT_ENTER~ to trigger the bomb.");
                                if (Game.IsControlJustPressed(2, GTA.Control.Enter))
                                {
                                    spawnblip(new Vector3(-1054.98f, -231.05f, 44.02f), "Elevator", 1, BlipColor.Yellow, false, true, true, objblips);
                                    bagprop2.Delete();
                                    World.AddExplosion(new Vector3(-1055.459f, -236.4654f, 44.6128f), (ExplosionType)29, 0.2f, 10f);
                                    vdoor.Rotation = new Vector3(0f, 0f, -107f);
                                    heiststage = 20;
                                }
                            }
                            break;
                        // When the swipe scene passes 99%, the elevator blip is added, the player
                        // is released, the card prop is deleted and the camera call stops. tbool1
                        // is set for the 5000 ms delay in stage 22.
                        case 12:
                            if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, D8) > 0.99f)
                            {
                                spawnblip(new Vector3(-1054.98f, -231.05f, 44.02f), "Elevator", 1, BlipColor.Yellow, false, true, true, objblips);
                                Game.Player.Character.Task.ClearAll();
                                Game.Player.Character.IsInvincible = false;
                                temproprdr.Delete();
                                heiststage = 20;
                                tbool1 = true;
                                lootcam = false;
                            }
                            break;
                        // The door turns 0.8 degrees per call while its Z rotation is above -107.
                        // From the spawned 27.7137 that takes 169 calls to reach about -107.49,
                        // and the next call moves to stage 21.
                        case 20:
                            UI.ShowSubtitle("Enter the ~y~elevator.");
                            if (vdoor.Rotation.Z > -107.0f)
                            {
                                vdoor.Rotation = new Vector3(vdoor.Rotation.X, vdoor.Rotation.Y, vdoor.Rotation.Z - 0.8f);
                            }
                            else
                            {
                                heiststage = 21;
                            }
                            break;
                        // Within 2.6 units of the elevator, two map sets are loaded, the help
                        // message explains the shaft, and stage 22 starts its timer.
                        case 21:
                            UI.ShowSubtitle("Enter the ~y~elevator.");
                            if (Game.Player.Character.Position.DistanceTo(new Vector3(-1054.98f, -231.05f, 44.02f)) < 2.6f)
                            {
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_IPL, "m23_2_dlc_int_casinobase");
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_IPL, "hi@m23_2_dlc_int_casinobase");
                                UI.ShowHelpMessage("A rogue overworked employee has sabotaged the elevator. You will need to use the ~y~elevator shaft ~w~to get to the ~g~GTA 6 ~w~copy.", 13300);
                                heiststage = 22;
                                timer = Game.GameTime;
                            }
                            break;
                        // When tbool1 is set, it holds back the rappel prompt for 5000 ms while
                        // the help message is read; after that the prompt is offered within 1.8
                        // units.
                        case 22:
                            UI.ShowSubtitle("Enter the ~y~elevator shaft.");
                            if (tbool1)
                            {
                                if (Game.GameTime > timer + 5000)
                                {
                                    tbool1 = false;
                                }
                            }
                            else
                            {
                                if (Game.Player.Character.Position.DistanceTo(new Vector3(-1054.98f, -231.05f, 44.02f)) < 1.8f)
                                {
                                    Displayhelp("Press ~INPUT_CONTEXT~ to rappel down the elevator shaft.");
                                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                                    {
                                        // Three helper peds are spawned high above the shaft,
                                        // invisible, invincible and frozen. They fill the MP_2 to
                                        // MP_4 cutscene slots with the player as MP_1; copped
                                        // keeps the first, tped2 the second, and tped the third.
                                        // Stage 24 deletes them.
                                        spawnpedtolist("a_m_m_mexcntry_01", new Vector3(-1054.98f, -231.05f, 100f), 0f, false, false, WeaponHash.Unarmed, false, true);
                                        copped = tped;
                                        tped.IsVisible = false;
                                        tped.IsInvincible = true;
                                        tped.FreezePosition = true;
                                        spawnpedtolist("a_m_m_mexcntry_01", new Vector3(-1054.98f, -231.05f, 100f), 0f, false, false, WeaponHash.Unarmed, false, true);
                                        tped2 = tped;
                                        tped.IsVisible = false;
                                        tped.IsInvincible = true;
                                        tped.FreezePosition = true;
                                        spawnpedtolist("a_m_m_mexcntry_01", new Vector3(-1054.98f, -231.05f, 100f), 0f, false, false, WeaponHash.Unarmed, false, true);
                                        tped.IsVisible = false;
                                        tped.IsInvincible = true;
                                        tped.FreezePosition = true;
                                        // The outfit is saved before the cutscene so stages 23 and
                                        // 24 can keep putting it back while the cutscenes play.
                                        saveOutfit(Game.Player.Character);
                                        // objblip still holds the elevator blip, since the last
                                        // spawnblip call before this was the one in stage 12 or
                                        // 1103.
                                        objblip.Remove();
                                        Game.Player.CanControlCharacter = false;
                                        Game.Player.Character.IsInvincible = true;
                                        // The order is fade out, request the cutscene, wait 1500
                                        // ms for it to load, register the four entities, wait 250
                                        // ms, start it, wait and fade in. The blocking waits add
                                        // up to about 2.75 s, plus the fade-out before them,
                                        // during which nothing else in onTick runs.
                                        fade(false, 1000);
                                        Script.Wait(1000);
                                        GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_CUTSCENE, "xm4_rob_cas_mcs1", 8);
                                        Script.Wait(1500);
                                        GTA.Native.Function.Call(GTA.Native.Hash.REGISTER_ENTITY_FOR_CUTSCENE, Game.Player.Character, "MP_1", 0, Game.Player.Character.Model, 64);
                                        GTA.Native.Function.Call(GTA.Native.Hash.REGISTER_ENTITY_FOR_CUTSCENE, copped, "MP_2", 0, copped.Model, 64);
                                        GTA.Native.Function.Call(GTA.Native.Hash.REGISTER_ENTITY_FOR_CUTSCENE, tped, "MP_3", 0, tped.Model, 64);
                                        GTA.Native.Function.Call(GTA.Native.Hash.REGISTER_ENTITY_FOR_CUTSCENE, tped2, "MP_4", 0, tped2.Model, 64);
                                        Script.Wait(250);
                                        GTA.Native.Function.Call(GTA.Native.Hash.START_CUTSCENE, 0);
                                        Script.Wait(1000);
                                        fade(true, 1000);
                                        Game.Player.Character.IsInvincible = false;
                                        Game.Player.CanControlCharacter = true;
                                        heiststage = 23;
                                        // timer is set 500 ms ahead, so stage 23's first outfit
                                        // refresh comes about 600 ms later and then one follows
                                        // every 100 ms.
                                        timer = Game.GameTime + 500;
                                    }
                                }
                            }
                            break;
                        // While the first cutscene plays, the outfit is put back every 100 ms.
                        // When IS_CUTSCENE_ACTIVE turns false, the screen goes black in 1 ms, the
                        // second cutscene is loaded and started with the same four entities, and
                        // the basement props are placed behind it.
                        case 23:
                            if (Game.GameTime > timer + 100)
                            {
                                timer = Game.GameTime;
                                setOutfit(Game.Player.Character);
                            }
                            if (!Function.Call<bool>(Hash.IS_CUTSCENE_ACTIVE))
                            {
                                // tbool1 lets stage 24 fade in once, on the first call that finds
                                // the second cutscene active.
                                tbool1 = true;
                                fade(false, 1);
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim@scripted@heist@ig16_glass_cut@male@");
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_CUTSCENE, "xm4_rob_cas_mcs2", 8);
                                Script.Wait(1500);
                                GTA.Native.Function.Call(GTA.Native.Hash.REGISTER_ENTITY_FOR_CUTSCENE, Game.Player.Character, "MP_1", 0, Game.Player.Character.Model, 64);
                                GTA.Native.Function.Call(GTA.Native.Hash.REGISTER_ENTITY_FOR_CUTSCENE, copped, "MP_2", 0, copped.Model, 64);
                                GTA.Native.Function.Call(GTA.Native.Hash.REGISTER_ENTITY_FOR_CUTSCENE, tped, "MP_3", 0, tped.Model, 64);
                                GTA.Native.Function.Call(GTA.Native.Hash.REGISTER_ENTITY_FOR_CUTSCENE, tped2, "MP_4", 0, tped2.Model, 64);
                                Script.Wait(250);
                                GTA.Native.Function.Call(GTA.Native.Hash.START_CUTSCENE, 0);
                                heiststage = 24;
                                timer = Game.GameTime + 500;
                                // Six pillars about 1.8 units apart and a podium, light and
                                // display case are placed in proplist, so the cleanup that deletes
                                // proplist props also removes them.
                                spawnproptolistrdr("ch_prop_ch_lobay_pillar", new Vector3(824.9807f, -2210.419f, -49.9984f), new Vector3(0f, 0f, -180f), true, true, proplist);
                                spawnproptolistrdr("ch_prop_ch_lobay_pillar", new Vector3(826.7803f, -2210.419f, -49.9984f), new Vector3(0f, 0f, -180f), true, true, proplist);
                                spawnproptolistrdr("ch_prop_ch_lobay_pillar", new Vector3(828.5798f, -2210.419f, -49.9984f), new Vector3(0f, 0f, -180f), true, true, proplist);
                                spawnproptolistrdr("ch_prop_ch_lobay_pillar", new Vector3(830.3794f, -2210.419f, -49.9984f), new Vector3(0f, 0f, -180f), true, true, proplist);
                                spawnproptolistrdr("ch_prop_ch_lobay_pillar", new Vector3(832.179f, -2210.419f, -49.9984f), new Vector3(0f, 0f, -180f), true, true, proplist);
                                spawnproptolistrdr("ch_prop_ch_lobay_pillar", new Vector3(833.2787f, -2210.429f, -49.9984f), new Vector3(0f, 0f, -180f), true, true, proplist);
                                spawnproptolistrdr("ch_prop_podium_casino_01a", new Vector3(828.6647f, -2195.025f, -49.1104f), new Vector3(0f, 0f, 0f), true, true, proplist);
                                spawnproptolistrdr("apa_mp_h_lit_lightpendant_05b", new Vector3(828.6049f, -2192.35f, -44.8483f), new Vector3(0f, 0f, -8.8111f), true, true, proplist);
                                spawnproptolistrdr("h4_prop_h4_glass_disp_01a", new Vector3(828.664f, -2191.813f, -48.8591f), new Vector3(0f, 0f, 0f), true, true, proplist);
                                // rootprop becomes the glass case. Stage 25 measures the cut
                                // prompt against it and copies its position and heading for every
                                // glass-cut scene.
                                rootprop = temproprdr;
                                spawnproptolistrdr("ch_prop_ch_trophy_king_01a", new Vector3(828.6472f, -2191.839f, -48.2159f), new Vector3(0f, 0f, -81.5662f), true, true, proplist);
                                // lapt is the prop on the case; with its collision off, stage 25
                                // can attach it to the player's hand without it pushing against
                                // the case.
                                lapt = temproprdr;
                                spawnproptolistrdr("ch_prop_ch_bay_elev_door", new Vector3(824.0272f, -2205.484f, 150.0016f), new Vector3(0f, 0f, -90f), true, true, proplist);
                                // key1 is reassigned to an elevator door prop placed at Z 150, and
                                // the glass-cut code plays drill sounds from it.
                                key1 = temproprdr;
                                lapt.HasCollision = false;
                            }
                            break;
                        // When the second cutscene has ended, audio banks, streams and lockbox
                        // drill dictionaries are requested, two elevator door props are placed
                        // facing opposite ways, the three helper peds are deleted, and the player
                        // is put at the basement entrance. D10 starts at 0 for the glass cut.
                        case 24:
                            if (Game.GameTime > timer + 100)
                            {
                                timer = Game.GameTime;
                                setOutfit(Game.Player.Character);
                            }
                            if (Function.Call<bool>(Hash.IS_CUTSCENE_ACTIVE))
                            {
                                if (tbool1)
                                {
                                    tbool1 = false;
                                    fade(true, 1000);
                                }
                            }
                            else
                            {
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "dlc_heist3\\casino_heist_finale_general_01", 1);
                                GTA.Native.Function.Call(GTA.Native.Hash.LOAD_STREAM, "DRILL_POWER_UP", "casino_heist_finale_general_01");
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", 1);
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@");
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_02@male@");
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_03@male@");
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", false, -1);
                                GTA.Native.Function.Call(GTA.Native.Hash.LOAD_STREAM, "DLC_HEI4_CUT_GLASS_OVERHEAT_00", "dlchei4_generic_01");
                                GTA.Native.Function.Call(GTA.Native.Hash.LOAD_STREAM, "DRILL_POWER_UP", "casino_heist_finale_general_01");
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST4\\DLC_H4_anims_glass_cutter_Sounds", false, -1);
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST4\\DLCHEI4_GENERIC_01", false, -1);
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST4\\DLCHEI4_GENERIC_01", false, -1);
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "dlc_heist4\\dlchei4_generic_01", true);

                                GTA.Native.Function.Call(GTA.Native.Hash.LOAD_STREAM, "DLC_HEI4_CUT_GLASS_CUT_START_00", "dlchei4_generic_01");
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST4\\DLCHEI4_GENERIC_01", false, -1);
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST4\\DLCHEI4_GENERIC_01", true);
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST4\\DLCHEI4_GENERIC_01", false, -1);
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST4/DLCHEI4_GENERIC_01", true);
                                spawnproptolistrdr("ch_prop_ch_bay_elev_door", new Vector3(824.0272f, -2205.484f, -49.9984f), new Vector3(0f, 0f, -90f), true, true, proplist);
                                spawnproptolistrdr("ch_prop_ch_bay_elev_door", new Vector3(824.0272f, -2205.484f, -49.9984f), new Vector3(0f, 0f, 90f), true, true, proplist);
                                tped.Delete();
                                tped2.Delete();
                                copped.Delete();
                                heiststage = 25;
                                D10 = 0;
                                Game.Player.Character.Position = new Vector3(825.21f, -2205.38f, -50f);
                                Game.Player.Character.Heading = 274.05f;
                            }
                            break;
                        // In stage 25, D10 steps the glass cut: 0 offers the prompt, 1 plays the
                        // enter clip, 2 runs the cutting with heat, 3 plays the overheat reaction,
                        // and 4 plays the success and takes the item.
                        case 25:
                            UI.ShowSubtitle("Steal the ~g~GTA 6 copy.");
                            switch (D10)
                            {
                                case 0:
                                    if (Game.Player.Character.Position.DistanceTo(rootprop.Position) < 1.7f)
                                    {
                                        Displayhelp("Press ~INPUT_CONTEXT~ to cut the glass.");
                                        // The cut starts on the release of the context key, not
                                        // the press.
                                        if (Game.IsControlJustReleased(2, GTA.Control.Context))
                                        {
                                            // D3 starts at 0 and is shown in heattext with a
                                            // percent sign. heattext and heatlabel are created
                                            // once here and drawn on every call in cases 2 and 3.
                                            D3 = 0;
                                            heattext = new UIText("%" + D3.ToString(), new Point(1190, 650), 0.5f, Color.White, GTA.Font.ChaletLondon, true, true, true);
                                            heattext.Enabled = true;
                                            heatlabel = new UIText("HEAT", new Point(1100, 650), 0.4f, Color.White, GTA.Font.ChaletLondon, true, true, true);
                                            heatlabel.Enabled = true;
                                            // outpos and outhed1 copy the case's position and
                                            // heading once, and every later glass-cut scene is
                                            // built at that same origin. The case's collision is
                                            // switched off before the clips start.
                                            outpos = rootprop.Position;
                                            outhed1 = rootprop.Rotation.Z;
                                            rootprop.HasCollision = false;
                                            spawnproptolistrdr("h4_prop_h4_cutter_01a", Game.Player.Character.Position, new Vector3(0, 0, 0), true, false, proplist);
                                            bagprop2 = temproprdr;
                                            spawnproptolistrdr("h4_p_h4_m_bag_var22_arm_s", Game.Player.Character.Position, new Vector3(0, 0, 0), true, false, proplist);
                                            bagprop = temproprdr;
                                            D10 = 1;
                                            lootcam = true;
                                            // D8 carries the player and bag clips and D9 the
                                            // cutter clip. Cases 1 to 4 poll D8 to know when a
                                            // clip has ended.
                                            D8 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, outpos.X, outpos.Y, outpos.Z, 0.0f, -0.0f, outhed1, 2);
                                            Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, D8, "anim@scripted@heist@ig16_glass_cut@male@", "enter", 1.0f, -1.0f, 3341, 16, 1148846080, 0);
                                            Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                            Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, D8,
     "enter_bag", "anim@scripted@heist@ig16_glass_cut@male@", 1.0f, -1.0f, 0, 1148846080);
                                            eqbag(false);
                                            D9 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, outpos.X, outpos.Y, outpos.Z, 0.0f, -0.0f, outhed1, 2);
                                            Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, D9,
"enter_cutter", "anim@scripted@heist@ig16_glass_cut@male@", 1.0f, -1.0f, 0, 1148846080);
                                        }
                                    }
                                    break;
                                // When the enter clip ends, case 2 starts with every cutting flag
                                // set and D4 at 0.
                                case 1:
                                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, D8) > 0.99f)
                                    {
                                        D10 = 2;
                                        tbool1 = true;
                                        tbool2 = true;
                                        tbool3 = true;
                                        D4 = 0;
                                        tbool4 = true;

                                    }
                                    break;
                                // Holding attack raises D4 and D3, while releasing lets D3 fall.
                                // If calls come 20 ms apart, each 80 ms cycle while holding adds 3
                                // to D4 and 1 to D3: D3 passes 100 after about 8 s, long before D4
                                // passes 1000, which takes about 27 s. So the player has to
                                // release and let it cool part-way through. The rates follow the
                                // call rate, since each counter can move at most once per call.
                                case 2:
                                    TakeDrawSprite(0.92f);
                                    heatlabel.Draw();
                                    heattext.Draw();
                                    UI.ShowHelpMessage("Use ~INPUT_ATTACK~ to cut through the glass. Be careful or the cutter will overheat.");
                                    if (Game.IsControlPressed(2, GTA.Control.Attack))
                                    {
                                        // tbool3 opens each cycle: when set, it restarts timer and
                                        // timer2 and clears itself, so nothing counts on that
                                        // call; the cycle ends when 50 ms have passed and tbool3
                                        // is set again.
                                        if (tbool3)
                                        {
                                            timer = Game.GameTime;
                                            tbool3 = false;
                                            timer2 = Game.GameTime;
                                        }
                                        else
                                        {
                                            if (Game.GameTime > timer2 + 10)
                                            {
                                                // D4 goes up by at most one per call, and only if
                                                // more than 10 ms have passed since its last step.
                                                D4++;
                                                timer2 = Game.GameTime;
                                            }
                                            if (Game.GameTime > timer + 50)
                                            {
                                                tbool3 = true;
                                                D3++;
                                                heattext.Caption = "%" + D3.ToString();
                                                // Going over 100 caps D3 at 100 in red and starts
                                                // the overheat reaction at D10 3. tbool4 is cleared
                                                // so the scene-switching code below on this same
                                                // call does not replace the reaction, and tbool5
                                                // lets case 3 play the overheat sounds once.
                                                if (D3 > 100)
                                                {
                                                    D3 = 100;
                                                    heattext.Caption = "~r~%" + D3.ToString();
                                                    tbool4 = false;
                                                    D10 = 3;
                                                    D8 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, outpos.X, outpos.Y, outpos.Z, 0.0f, -0.0f, outhed1, 2);
                                                    tbool5 = true;
                                                    Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, D8, "anim@scripted@heist@ig16_glass_cut@male@", "overheat_react_02", 1.0f, -1.0f, 3341, 16, 1148846080, 0);
                                                    Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                                    Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, D8,
     "overheat_react_02_bag", "anim@scripted@heist@ig16_glass_cut@male@", 1.0f, -1.0f, 0, 1148846080);
                                                    D9 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, outpos.X, outpos.Y, outpos.Z, 0.0f, -0.0f, outhed1, 2);
                                                    Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, D9,
     "overheat_react_02_cutter", "anim@scripted@heist@ig16_glass_cut@male@", 1.0f, -1.0f, 0, 1148846080);
                                                }
                                            }
                                        }
                                        // tbool2 marks that attack was up on the previous call.
                                        // The first held call after a release starts the drill
                                        // sound and the cutting_loop scenes once; later held calls
                                        // only restart the loop when its scene passes 99%.
                                        tbool1 = true;
                                        if (tbool2)
                                        {
                                            tbool2 = false;
                                            if (tbool4)
                                            {
                                                Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);

                                                soundid = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", bagprop2, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                                                D8 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, outpos.X, outpos.Y, outpos.Z, 0.0f, -0.0f, outhed1, 2);
                                                Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, D8, "anim@scripted@heist@ig16_glass_cut@male@", "cutting_loop", 1.0f, -1.0f, 3341, 16, 1148846080, 0);
                                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                                Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, D8,
     "cutting_loop_bag", "anim@scripted@heist@ig16_glass_cut@male@", 1.0f, -1.0f, 0, 1148846080);
                                                D9 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, outpos.X, outpos.Y, outpos.Z, 0.0f, -0.0f, outhed1, 2);
                                                Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, D9,
     "cutting_loop_cutter", "anim@scripted@heist@ig16_glass_cut@male@", 1.0f, -1.0f, 0, 1148846080);
                                            }
                                        }
                                        else
                                        {
                                            if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, D8) > 0.99f)
                                            {
                                                if (tbool4)
                                                {
                                                    tbool3 = true;
                                                    D8 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, outpos.X, outpos.Y, outpos.Z, 0.0f, -0.0f, outhed1, 2);
                                                    Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, D8, "anim@scripted@heist@ig16_glass_cut@male@", "cutting_loop", 1.0f, -1.0f, 3341, 16, 1148846080, 0);
                                                    Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                                    Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, D8,
     "cutting_loop_bag", "anim@scripted@heist@ig16_glass_cut@male@", 1.0f, -1.0f, 0, 1148846080);
                                                    D9 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, outpos.X, outpos.Y, outpos.Z, 0.0f, -0.0f, outhed1, 2);
                                                    Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, D9,
     "cutting_loop_cutter", "anim@scripted@heist@ig16_glass_cut@male@", 1.0f, -1.0f, 0, 1148846080);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Releasing mirrors the held branch: tbool1 marks that
                                        // attack was held before. The first released call plays
                                        // the drill sound from key1 and starts the idle scenes;
                                        // later calls restart idle when it passes 99%.
                                        tbool2 = true;
                                        if (tbool1)
                                        {
                                            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                            soundid = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", key1, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                                            tbool1 = false;
                                            if (tbool4)
                                            {
                                                tbool3 = true;
                                                D8 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, outpos.X, outpos.Y, outpos.Z, 0.0f, -0.0f, outhed1, 2);
                                                Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, D8, "anim@scripted@heist@ig16_glass_cut@male@", "idle", 1.0f, -1.0f, 3341, 16, 1148846080, 0);
                                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                                Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, D8,
     "idle_bag", "anim@scripted@heist@ig16_glass_cut@male@", 1.0f, -1.0f, 0, 1148846080);
                                                D9 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, outpos.X, outpos.Y, outpos.Z, 0.0f, -0.0f, outhed1, 2);
                                                Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, D9,
     "idle_cutter", "anim@scripted@heist@ig16_glass_cut@male@", 1.0f, -1.0f, 0, 1148846080);
                                            }
                                        }
                                        else
                                        {
                                            if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, D8) > 0.99f)
                                            {
                                                if (tbool4)
                                                {
                                                    D8 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, outpos.X, outpos.Y, outpos.Z, 0.0f, -0.0f, outhed1, 2);
                                                    Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, D8, "anim@scripted@heist@ig16_glass_cut@male@", "idle", 1.0f, -1.0f, 3341, 16, 1148846080, 0);
                                                    Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                                    Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, D8,
     "idle_bag", "anim@scripted@heist@ig16_glass_cut@male@", 1.0f, -1.0f, 0, 1148846080);
                                                    D9 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, outpos.X, outpos.Y, outpos.Z, 0.0f, -0.0f, outhed1, 2);
                                                    Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, D9,
     "idle_cutter", "anim@scripted@heist@ig16_glass_cut@male@", 1.0f, -1.0f, 0, 1148846080);
                                                }
                                            }
                                        }
                                        if (tbool3)
                                        {
                                            timer = Game.GameTime;
                                            tbool3 = false;
                                            timer2 = Game.GameTime;
                                        }
                                        else
                                        {
                                            if (Game.GameTime > timer2 + 10)
                                            {
                                                timer2 = Game.GameTime;
                                            }
                                            // Cooling uses the same 50 ms cycle as heating,
                                            // lowering D3 by one per cycle and holding it at 0.
                                            // For example, at 20 ms per call, cooling from 100 to
                                            // 0 takes about 8 s.
                                            if (Game.GameTime > timer + 50)
                                            {
                                                tbool3 = true;
                                                if (D3 > 0)
                                                {
                                                    D3--;
                                                }
                                                if (D3 < 0)
                                                {
                                                    D3 = 0;
                                                }
                                                heattext.Caption = "%" + D3.ToString();
                                            }
                                        }
                                    }
                                    // When D4 passes 1000, the broken case model is spawned at the
                                    // same spot without collision, the success scenes start, and
                                    // the intact case is hidden. D10 moves to 4, with timer and
                                    // tbool1 arming the item pickup two seconds later. The check
                                    // sits outside the attack branch, so it also runs on the call
                                    // that pushes D4 over.
                                    if (D4 > 1000)
                                    {
                                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                        soundid = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", key1, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                                        spawnproptolistrdr("h4_prop_h4_glass_disp_01b", new Vector3(828.664f, -2191.813f, -48.8591f), new Vector3(0f, 0f, 0f), true, true, proplist);
                                        temproprdr.HasCollision = false;
                                        D10 = 4;
                                        D8 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, outpos.X, outpos.Y, outpos.Z, 0.0f, -0.0f, outhed1, 2);
                                        Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, D8, "anim@scripted@heist@ig16_glass_cut@male@", "success", 1.0f, -1.0f, 3341, 16, 1148846080, 0);
                                        Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                        Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, D8,
     "success_bag", "anim@scripted@heist@ig16_glass_cut@male@", 1.0f, -1.0f, 0, 1148846080);
                                        D9 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, outpos.X, outpos.Y, outpos.Z, 0.0f, -0.0f, outhed1, 2);
                                        Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop2, D9,
     "success_cutter", "anim@scripted@heist@ig16_glass_cut@male@", 1.0f, -1.0f, 0, 1148846080);

                                        timer = Game.GameTime;
                                        tbool1 = true;
                                        rootprop.IsVisible = false;

                                    }
                                    break;
                                // tbool5 makes the overheat sounds play once. When the reaction
                                // scene passes 99%, D10 goes back to 2 with every flag set again.
                                // D3 is still 100, so holding straight away overheats again after
                                // the next 50 ms step; the player has to release to cool first.
                                case 3:
                                    if (tbool5)
                                    {
                                        Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_HEIST_FLEECA_SOUNDSET", 1);
                                        soundid = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Drill", key1, "DLC_HEIST_FLEECA_SOUNDSET", 1, 0);
                                        soundid = Function.Call<int>(Hash.PLAY_SOUND_FROM_ENTITY, 0, "Overheated", bagprop2, "DLC_H4_anims_glass_cutter_Sounds", 1, 0);
                                        tbool5 = false;
                                    }
                                    TakeDrawSprite(0.92f);
                                    heatlabel.Draw();
                                    heattext.Draw();
                                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, D8) > 0.99f)
                                    {
                                        D10 = 2;
                                        tbool1 = true;
                                        tbool2 = true;
                                        tbool3 = true;
                                        tbool4 = true;
                                        heattext.Caption = "%" + D3.ToString();
                                    }

                                    break;
                                // 2000 ms into the success clip, lapt is attached to the player's
                                // left hand, a money sound plays, and the take grows by one
                                // million: millinttake goes up by 1 and totaltake by 1,000,000.
                                case 4:
                                    if (tbool1)
                                    {
                                        if (Game.GameTime > timer + 2000)
                                        {
                                            GTA.Native.Function.Call(GTA.Native.Hash.ATTACH_ENTITY_TO_ENTITY, lapt, Game.Player.Character, Game.Player.Character.GetBoneIndex(Bone.PH_L_Hand), 0.0f, 0.0f, 0.0f, 0.0f, 6.0f, 0.0f, false, false, false);
                                            tbool1 = false;
                                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "HUD_FRONTEND_CUSTOM_SOUNDSET", true);
                                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "ROBBERY_MONEY_TOTAL", "HUD_FRONTEND_CUSTOM_SOUNDSET", 1);
                                            millinttake++;
                                            totaltake += 1000000;
                                            // If the readout is still below 30, tii jumps straight
                                            // to the layout with a millions group: 30 when takeint
                                            // is below 10, 40 below 100, and 50 otherwise,
                                            // matching the two, one or no leading zeros the middle
                                            // group needs.
                                            if (tii < 30)
                                            {
                                                if (takeint < 10)
                                                {
                                                    tii = 30;
                                                }
                                                else
                                                {
                                                    if (takeint < 100)
                                                    {
                                                        tii = 40;
                                                    }
                                                    else
                                                    {
                                                        tii = 50;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // At the end of the success scene, lapt is deleted, the broken
                                    // case gets its collision back, alertnpcs runs without
                                    // checking alerted, the bag is put back on, and the escape
                                    // stage begins.
                                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, D8) > 0.99f)
                                    {
                                        Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim@mp_radio@garage@low");
                                        lapt.Delete();
                                        temproprdr.HasCollision = true;
                                        alertnpcs();
                                        eqbag(true);
                                        Game.Player.Character.Task.ClearAll();
                                        bagprop.Delete();
                                        bagprop2.Delete();
                                        heiststage = 26;
                                        D10 = 0;
                                        timer = Game.GameTime;
                                        lootcam = false;
                                        tbool1 = true;
                                    }
                                    break;
                            }
                            break;
                        // 1200 ms into stage 26, the hint about calling the elevator is shown.
                        // Within 1.8 units of the basement call point, a press places the player,
                        // starts the enter clip held on its last frame, and moves to stage 27.
                        case 26:
                            UI.ShowSubtitle("Escape ~y~Rockstar Games.");
                            if (tbool1)
                            {
                                if (Game.GameTime > timer + 1200)
                                {
                                    tbool1 = false;
                                    UI.ShowHelpMessage("The rogue employee only destroyed the elevator panel on the top floor. Calling the elevator from the bottom is still available.", 9000);
                                }
                            }
                            if (Game.Player.Character.Position.DistanceTo(new Vector3(824.77f, -2204.28f, -49.0f)) < 1.8f)
                            {
                                Displayhelp("Press ~INPUT_CONTEXT~ to call the elevator.");
                                if (Game.IsControlJustPressed(2, GTA.Control.Context))
                                {
                                    Game.Player.Character.Position = new Vector3(824.896f, -2204.111f, -50.0f);
                                    Game.Player.Character.Heading = 96.96f;
                                    Game.Player.Character.Task.PlayAnimation("anim@mp_radio@garage@low", "enter", 1f, -1, AnimationFlags.StayInEndFrame);
                                    timer = Game.GameTime;
                                    heiststage = 27;
                                }
                            }
                            break;
                        // After 1700 ms, the screen fades out over a blocking second, the player
                        // is moved to the upper elevator spot, and mai becomes 100. From then on
                        // this heiststage switch no longer runs, because it sits inside mai 10.
                        case 27:
                            UI.ShowSubtitle("Escape ~y~Rockstar Games.");
                            if (Game.GameTime > timer + 1700)
                            {
                                fade(false, 1000);
                                Script.Wait(1000);
                                Game.Player.Character.Task.ClearAll();
                                Game.Player.Character.Position = new Vector3(-1054.98f, -231.05f, 44.02f);
                                Game.Player.Character.Heading = 210.49f;
                                heiststage = 28;
                                Script.Wait(1000);
                                fade(true, 1000);
                                mai = 100;
                            }
                            break;
                        case 28:
                            UI.ShowSubtitle("Escape ~y~Rockstar Games.");
                            break;
                    }
                    break;
                // The escape ends beyond 80 units from the upper elevator spot. wantsave is set to
                // -1, which switches off the wanted-level hold at the top of onTick, and fourteen
                // buyer blips are added, all with sprite 792 so mai 101 can tell them apart from
                // other objblips entries.
                case 100:
                    UI.ShowSubtitle("Escape ~y~Rockstar Games.");
                    if (Game.Player.Character.Position.DistanceTo(new Vector3(-1054.98f, -231.05f, 44.02f)) > 80f)
                    {
                        mai = 101;
                        tbool1 = true;
                        timer = Game.GameTime;
                        wantsave = -1;
                        spawnblip(new Vector3(-1603.22f, -2442.72f, 5.72f), "Buyer", 792, BlipColor.Yellow,false,true,true,objblips);
                        spawnblip(new Vector3(758.04f, -2560.34f, 10.11f), "Buyer", 792, BlipColor.Yellow, false, true, true, objblips);
                        spawnblip(new Vector3(778.16f, -3209.54f, 5.9f), "Buyer", 792, BlipColor.Yellow, false, true, true, objblips);
                        spawnblip(new Vector3(203.4f, -3119.17f, 5.79f), "Buyer", 792, BlipColor.Yellow, false, true, true, objblips);
                        spawnblip(new Vector3(-537.56f, -2858.07f, 5.99f), "Buyer", 792, BlipColor.Yellow, false, true, true, objblips);
                        spawnblip(new Vector3(-810.62f, -2660.52f, 13.8f), "Buyer", 792, BlipColor.Yellow, false, true, true, objblips);
                        spawnblip(new Vector3(-1015.04f, -2234.67f, 8.99f), "Buyer", 792, BlipColor.Yellow, false, true, true, objblips);
                        spawnblip(new Vector3(-1904.48f, 2032.17f, 140.72f), "Buyer", 792, BlipColor.Yellow, false, true, true, objblips);
                        spawnblip(new Vector3(-133.16f, 2801.46f, 53.09f), "Buyer", 792, BlipColor.Yellow, false, true, true, objblips);
                        spawnblip(new Vector3(200.51f, 2791.39f, 5.72f), "Buyer", 792, BlipColor.Yellow, false, true, true, objblips);
                        spawnblip(new Vector3(2479.44f, 3104.44f, 48.42f), "Buyer", 792, BlipColor.Yellow, false, true, true, objblips);
                        spawnblip(new Vector3(2983.74f, 3492.89f, 71.38f), "Buyer", 792, BlipColor.Yellow, false, true, true, objblips);
                        spawnblip(new Vector3(1487.76f, 6420.18f, 22.15f), "Buyer", 792, BlipColor.Yellow, false, true, true, objblips);
                        spawnblip(new Vector3(-1507.59f, 4975.86f, 62.39f), "Buyer", 792, BlipColor.Yellow, false, true, true, objblips);
                    }
                    break;
                // 1200 ms into mai 101, a help message explains the delivery. Every buyer blip
                // gets a ground marker, and reaching any one within 1.8 units starts the delivery
                // cutscene at that blip, one unit below it.
                case 101:
                    UI.ShowSubtitle("Deliver ~g~GTA 6 ~w~to one of the ~y~buyers.");
                    if (tbool1)
                    {
                        if (Game.GameTime > timer + 1200)
                        {
                            tbool1 = false;
                            UI.ShowHelpMessage("~y~Potential buyers~w~ are lining up to get their hands on ~g~GTA 6.~w~ Deliver the copy to one of the ~y~buyers ~w~and get paid.", 13000);
                        }
                    }
                    foreach (Blip blip in objblips)
                    {
                        if (blipexist(blip))
                        {
                            // The sprite test skips any other blips still in objblips, such as the
                            // loot and elevator blips, so only buyers get markers and triggers.
                            if ((int)blip.Sprite == 792)
                            {
                                World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(blip.Position.X, blip.Position.Y, blip.Position.Z - 1f), new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0.5f, 0.5f, 0.5f), Color.FromArgb(30, 144, 255));
                                if (Game.Player.Character.Position.DistanceTo(blip.Position) < 1.8f)
                                {
                                    Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "HUD_MINI_GAME_SOUNDSET", 1);
                                    Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "CHECKPOINT_PERFECT", "HUD_MINI_GAME_SOUNDSET", 1);
                                    // mai is set first, so the next call is already in 102 even
                                    // though the blocking waits below hold this call for about
                                    // 1.85 s.
                                    mai = 102;
                                    eqbag(false);
                                    // The outfit is saved between taking the bag off and putting
                                    // it back on; mai 102 then keeps putting this outfit back
                                    // while the cutscene plays.
                                    saveOutfit(Game.Player.Character);
                                    eqbag(true);
                                    timer = Game.GameTime;
                                    // Three invisible helper peds are spawned at the player to
                                    // fill the MP_2 to MP_4 cutscene slots, in the same
                                    // arrangement as in the shaft cutscenes.
                                    spawnpedtolist("a_f_m_eastsa_01", Game.Player.Character.Position, 0, true, false, WeaponHash.Unarmed, true, true);
                                    copped = tped;
                                    tped.IsVisible = false;
                                    spawnpedtolist("a_f_m_eastsa_01", Game.Player.Character.Position, 0, true, false, WeaponHash.Unarmed, true, true);
                                    tped2 = tped;
                                    tped.IsVisible = false;
                                    spawnpedtolist("a_f_m_eastsa_01", Game.Player.Character.Position, 0, true, false, WeaponHash.Unarmed, true, true);
                                    tped.IsVisible = false;
                                    GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_CUTSCENE, "hs3f_all_drp2", 8);
                                    Script.Wait(1500);
                                    GTA.Native.Function.Call(GTA.Native.Hash.REGISTER_ENTITY_FOR_CUTSCENE, Game.Player.Character, "MP_1", 0, Game.Player.Character.Model, 64);
                                    GTA.Native.Function.Call(GTA.Native.Hash.REGISTER_ENTITY_FOR_CUTSCENE, copped, "MP_2", 0, copped.Model, 64);
                                    GTA.Native.Function.Call(GTA.Native.Hash.REGISTER_ENTITY_FOR_CUTSCENE, tped, "MP_3", 0, tped.Model, 64);
                                    GTA.Native.Function.Call(GTA.Native.Hash.REGISTER_ENTITY_FOR_CUTSCENE, tped2, "MP_4", 0, tped2.Model, 64);
                                    Script.Wait(250);
                                    GTA.Native.Function.Call(GTA.Native.Hash.START_CUTSCENE_AT_COORDS, blip.Position.X, blip.Position.Y, blip.Position.Z - 1f, 0);
                                    Script.Wait(100);
                                    setOutfit(Game.Player.Character);
                                    // The wanted level is cleared at the moment of delivery, which
                                    // the hold at the top of onTick no longer undoes because
                                    // wantsave is -1.
                                    Game.Player.WantedLevel = 0;
                                }
                            }
                        }
                    }
                    break;
                // The saved outfit is put back every 200 ms while the delivery cutscene runs. When
                // it ends, tii -1, which matches no readout case, hides the take, totaltake is
                // paid, clearall runs and mai returns to 1 for another approach.
                case 102:
                    if (Game.GameTime > timer + 200)
                    {
                        setOutfit(Game.Player.Character);
                        timer = Game.GameTime;
                    }
                    if (!Function.Call<bool>(Hash.IS_CUTSCENE_ACTIVE))
                    {
                        tii = -1;
                        // Example: one million from the glass case plus one cash table grab
                        // credited at 5257 adds 1,005,257 to the player's money.
                        Game.Player.Money += totaltake;
                        mai = 1;
                        clearall();
                        Game.Player.Character.IsInvincible = false;
                    }
                    break;
            }
            // This block runs on every call once mai is above 9. It checks a nearby door every 200
            // ms, moves the two shutters toward the height their glass flag asks for, and offers
            // the four loot stacks through tablelootprompt.
            if (mai > 9)
            {
                if (Game.GameTime > bhacktime + 200)
                {
                    bhacktime = Game.GameTime;
                    // The door is searched for within 1 unit of a fixed point by model, and the
                    // model is compared again before the door is unfrozen.
                    Prop[] gtdoors = World.GetNearbyProps(new Vector3(-1042.518f, -240.6915f, 38.118f), 1, new Model("v_ilev_gtdoor02"));
                    if (gtdoors.Length != 0)
                    {
                        for (int i = 0; i < gtdoors.Length; i++)
                        {
                            if (propexist(gtdoors[i]))
                            {
                                if (gtdoors[i].Model == new Model("v_ilev_gtdoor02"))
                                {
                                    gtdoors[i].FreezePosition = false;
                                }
                            }
                        }
                    }
                }
                // The shutters move 0.02 per call and stop at either end: down toward 43.0212
                // while the glass is up, and back up toward 46.4211 when it is down. Flipping a
                // flag halfway through reverses the movement from wherever the shutter is.
                if (propexist(key1))
                {
                    if (meetingroomglass)
                    {
                        if (key1.Position.Z > 43.0212f)
                        {
                            key1.Position = new Vector3(key1.Position.X, key1.Position.Y, key1.Position.Z - 0.02f);
                        }
                    }
                    else
                    {
                        if (key1.Position.Z < 46.4211f)
                        {
                            key1.Position = new Vector3(key1.Position.X, key1.Position.Y, key1.Position.Z + 0.02f);
                        }
                    }
                }
                if (propexist(key2))
                {
                    if (testingroomglass)
                    {
                        if (key2.Position.Z > 43.0212f)
                        {
                            key2.Position = new Vector3(key2.Position.X, key2.Position.Y, key2.Position.Z - 0.02f);
                        }
                    }
                    else
                    {
                        if (key2.Position.Z < 46.4211f)
                        {
                            key2.Position = new Vector3(key2.Position.X, key2.Position.Y, key2.Position.Z + 0.02f);
                        }
                    }
                }
                // Each stack is tied to its room's glass flag: vlp1 to the testing room, vlp2 and
                // vlp3 to the meeting room. sideloot passes false for both flags, so it never
                // alerts.
                tablelootprompt(vlp1, vl1b, testingroomglass, true);
                tablelootprompt(vlp2, vl2b, meetingroomglass, true);
                tablelootprompt(vlp3, vl3b, meetingroomglass, true);
                tablelootprompt(sideloot, sideb, false, false);
            }
            // A positive wnt forces that wanted level on every call, overriding any other change
            // to it.
            if (wnt > 0)
            {
                Game.Player.WantedLevel = wnt;
            }
            // While lootcam is true, the hashed native call runs on every call with the same
            // constant argument. The stages turn lootcam on for their scripted clips and off when
            // those clips end.
            if (lootcam)
            {
                Function.Call((Hash)0x79C0E43EB9B944E2, 2170722615u);
            }
            // When heistactive is true or mai is above 1 and the player dies, onTick blocks: it
            // waits 3000 ms, runs clearall, waits 4000 ms, then checks every 50 ms until the
            // character is alive again, so the handler resumes only after the player respawns.
            if (heistactive || mai > 1)
            {
                if (Game.Player.Character.IsDead)
                {
                    Script.Wait(3000);
                    clearall();
                    Script.Wait(4000);
                    while (Game.Player.Character.IsDead) Script.Wait(50);
                }
            }
            // tl1i steps one trolley grab while trolleylooting1active is set: 20 sets up and plays
            // the intro, 30 plays it again, 40 waits for it, 50 shows the idle, 60 waits for the
            // first tap, 70 starts grabbing, 80 grabs and credits, 90 pauses between grabs, 110
            // exits, 120 cleans up and 130 stays put.
            if (trolleylooting1active)
            {
                switch (tl1i)
                {
                    case 20:
                        holdingtrolleycash = false;
                        trolleyexited = false;
                        // randomcashammount picks one row of the amount tables below for this
                        // trolley, so every bundle from one trolley is credited at the same
                        // amount.
                        randomcashammount = Function.Call<int>(GTA.Native.Hash.GET_RANDOM_INT_IN_RANGE, 0, 5);
                        Game.Player.CanControlCharacter = false;
                        Script.Wait(10);
                        eqbag(false);
                        Script.Wait(10);
                        eqbag(false);
                        GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim@heists@ornate_bank@grab_cash");
                        Script.Wait(10);
                        Model bagmodel = new Model("h4_p_h4_m_bag_var22_arm_s");
                        bagmodel.Request(10000);
                        // The bag is created only if its model is valid and in the game files.
                        // Otherwise tl1i stays at 20 and the whole setup, including the 10 ms
                        // waits, runs again on the next call. The loop blocks until the model has
                        // loaded.
                        if (bagmodel.IsValid && bagmodel.IsInCdImage)
                        {
                            while (!bagmodel.IsLoaded) Script.Wait(50);
                            bagprop = World.CreateProp(bagmodel, Game.Player.Character.Position, false, false);
                            bagprop.HasCollision = false;
                            // Every trolley scene is anchored at loottpos with vaultt1prop's Z
                            // rotation, so the player, bag and trolley clips share one origin.
                            preloadcashtrollyp2 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, loottpos.X, loottpos.Y, loottpos.Z, 0.0f, 0.0f, vaultt1prop.Rotation.Z, 2);
                            Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, preloadcashtrollyp2, "anim@heists@ornate_bank@grab_cash", "intro", 4f, -15.0f, 3341, 16, 1148846080, 0);
                            Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                            Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, preloadcashtrollyp2, "bag_intro", "anim@heists@ornate_bank@grab_cash", 1f, -1.0f, 0, 1148846080);
                            Game.Player.CanControlCharacter = true;
                            Script.Wait(10);
                            Game.Player.Character.Task.ClearAll();
                            tl1i = 30;
                        }
                        break;
                    case 30:
                        returnint = 0;
                        returntrollint = 0;
                        playerentercashtrollyp2 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, loottpos.X, loottpos.Y, loottpos.Z, 0.0f, 0.0f, vaultt1prop.Rotation.Z, 2);
                        Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, playerentercashtrollyp2, "anim@heists@ornate_bank@grab_cash", "intro", 4f, -15.0f, 3341, 16, 1148846080, 0);
                        Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                        Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, playerentercashtrollyp2, "bag_intro", "anim@heists@ornate_bank@grab_cash", 1f, -1.0f, 0, 1148846080);
                        Game.Player.CanControlCharacter = true;
                        Script.Wait(10);
                        firstgrab = true;
                        tl1i = 40;
                        break;
                    // When the intro passes 99%, helpttext 0 makes the help block near the end of
                    // onTick show the tap prompt for vaultcontstring.
                    case 40:
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, playerentercashtrollyp2) > 0.99f)
                        {
                            helpttext = 0;
                            tl1i = 50;
                        }
                        break;
                    case 50:
                        playergrabcashtrollyt2 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, loottpos.X, loottpos.Y, loottpos.Z, 0.0f, 0.0f, vaultt1prop.Rotation.Z, 2);
                        Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, playergrabcashtrollyt2, "anim@heists@ornate_bank@grab_cash", "grab_idle", 4f, -15.0f, 3341, 16, 1148846080, 0);
                        Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                        Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, playergrabcashtrollyt2, "bag_grab_idle", "anim@heists@ornate_bank@grab_cash", 1f, -1.0f, 0, 1148846080);
                        Game.Player.CanControlCharacter = true;
                        Function.Call((Hash)0x9E8C908F41584ECD, Game.Player.Character);
                        displaytextcashindex = 0;
                        tl1i = 60;
                        break;
                    // The first ScriptRDown tap starts the grab. On the first grab of this trolley
                    // it also starts the hand prop setup through cashtrollyanimt2active with
                    // cashanimttrolly2index 0.
                    case 60:
                        if (Game.IsControlJustPressed(2, GTA.Control.ScriptRDown))
                        {
                            if (firstgrab)
                            {
                                cashtrollyanimt2active = true;
                                cashanimttrolly2index = 0;
                            }
                            tl1i = 70;
                        }
                        break;
                    // The player's grab scene and the trolley scene in lindexlist[lindexnumber]
                    // both start at rate 0.8. The flags set here let case 80 restore phases once
                    // and accept taps.
                    case 70:
                        firstgrab = false;
                        cockactive = false;
                        playergrabcashREALtrollyt2 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, loottpos.X, loottpos.Y, loottpos.Z, 0.0f, 0.0f, vaultt1prop.Rotation.Z, 2);
                        Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, playergrabcashREALtrollyt2, "anim@heists@ornate_bank@grab_cash", "grab", 4f, -15.0f, 3341, 16, 1148846080, 0);
                        Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                        Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, playergrabcashREALtrollyt2, "bag_grab", "anim@heists@ornate_bank@grab_cash", 1f, -1.0f, 0, 1148846080);
                        Game.Player.CanControlCharacter = true;
                        displaytextcashindex = 0;
                        GTA.Native.Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, playergrabcashREALtrollyt2, 0.8f);
                        GTA.Native.Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, lindexlist[lindexnumber], 0.8f);

                        tl1i = 80;
                        trolleylootleft = true;
                        grabactive = true;
                        speedupallowed = true;
                        idlepending = true;
                        oncetroll = true;
                        break;
                    // Case 80 keeps the player's grab in step with the trolley by copying the
                    // trolley scene's phase onto it on every call. On the first call, oncetroll
                    // restores the saved phases and sets both rates to 1.01.
                    case 80:
                        if (cashspeedfloat > 1f)
                        {
                            if (Function.Call<float>(GTA.Native.Hash.GET_SYNCHRONIZED_SCENE_PHASE, playergrabcashREALtrollyt2) == 0f)
                            {
                                playergrabcashREALtrollyt2 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, loottpos.X, loottpos.Y, loottpos.Z, 0.0f, 0.0f, vaultt1prop.Rotation.Z, 2);
                                Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, playergrabcashREALtrollyt2, "anim@heists@ornate_bank@grab_cash", "grab", 4f, -15.0f, 3341, 16, 1148846080, 0);
                                Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, playergrabcashREALtrollyt2, "bag_grab", "anim@heists@ornate_bank@grab_cash", 1f, -1.0f, 0, 1148846080);
                                GTA.Native.Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, playergrabcashREALtrollyt2, 1f);
                                GTA.Native.Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, lindexlist[lindexnumber], 1f);
                            }
                        }
                        Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                        lindexphaselist2[lindexnumber] = Function.Call<int>(GTA.Native.Hash.GET_SYNCHRONIZED_SCENE_PHASE, lindexlist[lindexnumber]);
                        returnint = Function.Call<int>(GTA.Native.Hash.GET_SYNCHRONIZED_SCENE_PHASE, playergrabcashREALtrollyt2);
                        Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_PHASE, playergrabcashREALtrollyt2, lindexphaselist2[lindexnumber]);
                        if (oncetroll)
                        {
                            Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                            Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_PHASE, playergrabcashREALtrollyt2, returnint);
                            Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_PHASE, lindexlist[lindexnumber], lindexphaselist[lindexnumber]);
                            cashspeedfloat = 1f;
                            GTA.Native.Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, playergrabcashREALtrollyt2, 1.01f);
                            GTA.Native.Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, lindexlist[lindexnumber], 1.01f);
                            oncetroll = false;
                        }
                        if (grabactive)
                        {
                            if (cashspeedfloat > 1f)
                            {
                                idlepending = true;
                            }
                        }
                        if (cashspeedfloat > 1f)
                        {
                            idlepending = true;
                        }
                        if (cashspeedfloat == 1f)
                        {
                            idlepending = true;
                        }
                        // cashspeedfloat below 1 pauses the grab in case 90. Example: starting
                        // from 1.01 with no taps, one credited bundle lowers it by 0.16 to 0.85,
                        // which pauses it.
                        if (cashspeedfloat < 1f)
                        {
                            tl1i = 90;
                        }
                        // Each tap adds 0.15 to the shared rate while it is below 1.4. Example:
                        // 1.01, then 1.16, 1.31 and 1.46, after which taps have no effect until a
                        // bundle brings it back down.
                        if (speedupallowed)
                        {
                            if (Game.IsControlJustPressed(2, GTA.Control.ScriptRDown))
                            {
                                if (cashspeedfloat < 1.4)
                                {
                                    cashspeedfloat += 0.15f;
                                    GTA.Native.Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, playergrabcashREALtrollyt2, cashspeedfloat);
                                    GTA.Native.Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, lindexlist[lindexnumber], cashspeedfloat);
                                }
                            }
                        }
                        // When the grab clip passes 99% with the hand prop within 0.4 of the bag,
                        // one final bundle is credited and the trolley exit begins at case 110.
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, playergrabcashREALtrollyt2) > 0.99f)
                        {
                            if (trolleyhandcashprop.Position.DistanceTo(bagprop.Position) < 0.4f)
                            {
                                // The amount depends on vaultcontstring and randomcashammount.
                                // Cash credits 7257 for rows 0 to 2, 9257 for 3, 11257 for 4 and
                                // 13257 for 5; Gold ranges from 13257 to 21257; Diamonds from
                                // 16257 to 29257. takeint gets the thousands and take100int always
                                // 257, so the readout moves by the same amount as totaltake.
                                if (vaultcontstring == "Cash")
                                {
                                    if (randomcashammount == 0)
                                    {
                                        takeint += 7;
                                        take100int += 257;
                                        totaltake += 7257;
                                    }
                                    if (randomcashammount == 1)
                                    {
                                        takeint += 7;
                                        take100int += 257;
                                        totaltake += 7257;
                                    }
                                    if (randomcashammount == 2)
                                    {
                                        takeint += 7;
                                        take100int += 257;
                                        totaltake += 7257;
                                    }
                                    if (randomcashammount == 3)
                                    {
                                        takeint += 9;
                                        take100int += 257;
                                        totaltake += 9257;
                                    }
                                    if (randomcashammount == 4)
                                    {
                                        takeint += 11;
                                        take100int += 257;
                                        totaltake += 11257;
                                    }
                                    if (randomcashammount == 5)
                                    {
                                        takeint += 13;
                                        take100int += 257;
                                        totaltake += 13257;
                                    }
                                }
                                if (vaultcontstring == "Gold")
                                {
                                    if (randomcashammount == 0)
                                    {
                                        takeint += 13;
                                        take100int += 257;
                                        totaltake += 13257;
                                    }
                                    if (randomcashammount == 1)
                                    {
                                        takeint += 15;
                                        take100int += 257;
                                        totaltake += 15257;
                                    }
                                    if (randomcashammount == 2)
                                    {
                                        takeint += 16;
                                        take100int += 257;
                                        totaltake += 16257;
                                    }
                                    if (randomcashammount == 3)
                                    {
                                        takeint += 18;
                                        take100int += 257;
                                        totaltake += 18257;
                                    }
                                    if (randomcashammount == 4)
                                    {
                                        takeint += 20;
                                        take100int += 257;
                                        totaltake += 20257;
                                    }
                                    if (randomcashammount == 5)
                                    {
                                        takeint += 21;
                                        take100int += 257;
                                        totaltake += 21257;
                                    }
                                }
                                if (vaultcontstring == "Diamonds")
                                {
                                    if (randomcashammount == 0)
                                    {
                                        takeint += 16;
                                        take100int += 257;
                                        totaltake += 16257;
                                    }
                                    if (randomcashammount == 1)
                                    {
                                        takeint += 19;
                                        take100int += 257;
                                        totaltake += 19257;
                                    }
                                    if (randomcashammount == 2)
                                    {
                                        takeint += 20;
                                        take100int += 257;
                                        totaltake += 20257;
                                    }
                                    if (randomcashammount == 3)
                                    {
                                        takeint += 22;
                                        take100int += 257;
                                        totaltake += 22257;
                                    }
                                    if (randomcashammount == 4)
                                    {
                                        takeint += 26;
                                        take100int += 257;
                                        totaltake += 26257;
                                    }
                                    if (randomcashammount == 5)
                                    {
                                        takeint += 29;
                                        take100int += 257;
                                        totaltake += 29257;
                                    }
                                }

                                exittrolley = true;
                                trolleylootleft = false;
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "HUD_FRONTEND_CUSTOM_SOUNDSET", true);
                                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "ROBBERY_MONEY_TOTAL", "HUD_FRONTEND_CUSTOM_SOUNDSET", 1);
                                Game.Player.CanControlCharacter = false;
                                tl1i = 110;

                            }
                        }
                        // exittrolley is checked on every call, so once it is set, case 80 keeps
                        // routing to 110 even if the end-of-clip test did not run.
                        if (exittrolley)
                        {
                            Game.Player.CanControlCharacter = false;
                            tl1i = 110;
                        }
                        // A bundle is credited when the hand prop, made visible by the cash event,
                        // comes within 0.3 of the bag. Crediting also lowers the rate by 0.16,
                        // hides the prop and clears holdingtrolleycash, so each appearance is
                        // credited once.
                        if (holdingtrolleycash)
                        {
                            if (trolleyhandcashprop.Position.DistanceTo(bagprop.Position) < 0.3f)
                            {
                                cashspeedfloat -= 0.16f;
                                GTA.Native.Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, playergrabcashREALtrollyt2, cashspeedfloat);
                                GTA.Native.Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, lindexlist[lindexnumber], cashspeedfloat);
                                if (vaultcontstring == "Cash")
                                {
                                    if (randomcashammount == 0)
                                    {
                                        takeint += 7;
                                        take100int += 257;
                                        totaltake += 7257;
                                    }
                                    if (randomcashammount == 1)
                                    {
                                        takeint += 7;
                                        take100int += 257;
                                        totaltake += 7257;
                                    }
                                    if (randomcashammount == 2)
                                    {
                                        takeint += 7;
                                        take100int += 257;
                                        totaltake += 7257;
                                    }
                                    if (randomcashammount == 3)
                                    {
                                        takeint += 9;
                                        take100int += 257;
                                        totaltake += 9257;
                                    }
                                    if (randomcashammount == 4)
                                    {
                                        takeint += 11;
                                        take100int += 257;
                                        totaltake += 11257;
                                    }
                                    if (randomcashammount == 5)
                                    {
                                        takeint += 13;
                                        take100int += 257;
                                        totaltake += 13257;
                                    }
                                }
                                if (vaultcontstring == "Gold")
                                {
                                    if (randomcashammount == 0)
                                    {
                                        takeint += 13;
                                        take100int += 257;
                                        totaltake += 13257;
                                    }
                                    if (randomcashammount == 1)
                                    {
                                        takeint += 15;
                                        take100int += 257;
                                        totaltake += 15257;
                                    }
                                    if (randomcashammount == 2)
                                    {
                                        takeint += 16;
                                        take100int += 257;
                                        totaltake += 16257;
                                    }
                                    if (randomcashammount == 3)
                                    {
                                        takeint += 18;
                                        take100int += 257;
                                        totaltake += 18257;
                                    }
                                    if (randomcashammount == 4)
                                    {
                                        takeint += 20;
                                        take100int += 257;
                                        totaltake += 20257;
                                    }
                                    if (randomcashammount == 5)
                                    {
                                        takeint += 21;
                                        take100int += 257;
                                        totaltake += 21257;
                                    }
                                }
                                if (vaultcontstring == "Diamonds")
                                {
                                    if (randomcashammount == 0)
                                    {
                                        takeint += 16;
                                        take100int += 257;
                                        totaltake += 16257;
                                    }
                                    if (randomcashammount == 1)
                                    {
                                        takeint += 19;
                                        take100int += 257;
                                        totaltake += 19257;
                                    }
                                    if (randomcashammount == 2)
                                    {
                                        takeint += 20;
                                        take100int += 257;
                                        totaltake += 20257;
                                    }
                                    if (randomcashammount == 3)
                                    {
                                        takeint += 22;
                                        take100int += 257;
                                        totaltake += 22257;
                                    }
                                    if (randomcashammount == 4)
                                    {
                                        takeint += 26;
                                        take100int += 257;
                                        totaltake += 26257;
                                    }
                                    if (randomcashammount == 5)
                                    {
                                        takeint += 29;
                                        take100int += 257;
                                        totaltake += 29257;
                                    }
                                }
                                trolleyhandcashprop.IsVisible = false;
                                GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "HUD_FRONTEND_CUSTOM_SOUNDSET", true);
                                GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "ROBBERY_MONEY_TOTAL", "HUD_FRONTEND_CUSTOM_SOUNDSET", 1);
                                holdingtrolleycash = false;
                            }
                        }
                        // When the hashed native reports the CASH_APPEAR event key for the player,
                        // the hand prop is shown and holdingtrolleycash is set, which arms the
                        // next bag check above.
                        if (GTA.Native.Function.Call<bool>((Hash)0xEAF4CD9EA3E7E922, Game.Player.Character, GTA.Native.Function.Call<int>(GTA.Native.Hash.GET_HASH_KEY, "CASH_APPEAR")))
                        {
                            trolleyhandcashprop.IsVisible = true;
                            holdingtrolleycash = true;
                        }
                        break;
                    // Case 90 is the pause. On entry idlepending is true, so the first call stores
                    // the trolley scene's phase in lindexphaselist, starts the grab_idle clips and
                    // stops the trolley scene at rate 0. After that, a tap restarts the grab at
                    // rate 1 and returns to case 80.
                    case 90:
                        if (!idlepending)
                        {
                            if (Game.IsControlJustPressed(2, GTA.Control.ScriptRDown))
                            {
                                playergrabcashREALtrollyt2 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, loottpos.X, loottpos.Y, loottpos.Z, 0.0f, 0.0f, vaultt1prop.Rotation.Z, 2);
                                Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, playergrabcashREALtrollyt2, "anim@heists@ornate_bank@grab_cash", "grab", 4f, -15.0f, 3341, 16, 1148846080, 0);
                                Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                                Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, playergrabcashREALtrollyt2, "bag_grab", "anim@heists@ornate_bank@grab_cash", 1f, -1.0f, 0, 1148846080);
                                GTA.Native.Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, playergrabcashREALtrollyt2, 1f);
                                GTA.Native.Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, lindexlist[lindexnumber], 1f);
                                cashspeedfloat = 1f;
                                grabactive = true;
                                speedupallowed = true;
                                tl1i = 80;
                            }
                        }
                        if (idlepending)
                        {
                            speedupallowed = false;
                            grabactive = false;
                            returnint = Function.Call<int>(GTA.Native.Hash.GET_SYNCHRONIZED_SCENE_PHASE, playergrabcashREALtrollyt1);
                            lindexphaselist[lindexnumber] = Function.Call<int>(GTA.Native.Hash.GET_SYNCHRONIZED_SCENE_PHASE, lindexlist[lindexnumber]);
                            playergrabcashtrollyt2 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, loottpos.X, loottpos.Y, loottpos.Z, 0.0f, 0.0f, vaultt1prop.Rotation.Z, 2);
                            Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, playergrabcashtrollyt2, "anim@heists@ornate_bank@grab_cash", "grab_idle", 4f, -15.0f, 3341, 16, 1148846080, 0);
                            Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, playergrabcashtrollyt2, "bag_grab_idle", "anim@heists@ornate_bank@grab_cash", 1f, -1.0f, 0, 1148846080);
                            GTA.Native.Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, lindexlist[lindexnumber], 0.0f);
                            idlepending = false;
                        }
                        break;
                    // The finished trolley is identified by comparing vaultt1prop with vlp1 to
                    // vlp4, and the matching flag is set. The loot count goes up, the help and
                    // blip are removed, the hand prop is deleted, and the exit clip starts.
                    case 110:
                        if (vaultt1prop == vlp4)
                        {
                            v4l = true;
                        }
                        if (vaultt1prop == vlp3)
                        {
                            v3l = true;
                        }
                        if (vaultt1prop == vlp2)
                        {
                            v2l = true;
                        }
                        if (vaultt1prop == vlp1)
                        {
                            v1l = true;
                        }
                        lootcollected++;
                        helpttext = -1;
                        vaultt1blip.Remove();
                        key3agg = true;
                        // D9 is also lowered by one when a table grab exits, in
                        // cashtablelooting1index2 case 90.
                        D9--;
                        showgrabhelp = false;
                        trolleyhandcashprop.Delete();
                        Game.Player.CanControlCharacter = true;
                        lootcam = false;
                        playerexittrollycasht2 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, loottpos.X, loottpos.Y, loottpos.Z, 0.0f, 0.0f, vaultt1prop.Rotation.Z, 2);
                        Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, playerexittrollycasht2, "anim@heists@ornate_bank@grab_cash", "exit", 1f, -1.0f, 3341, 16, 1148846080, 0);
                        Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                        Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, playerexittrollycasht2, "bag_exit", "anim@heists@ornate_bank@grab_cash", 1f, -1.0f, 0, 1148846080);
                        Game.Player.CanControlCharacter = true;
                        Script.Wait(10);
                        tl1i = 120;
                        break;
                    // After the exit clip, the per-grab flags and stored phases are reset, the bag
                    // prop is deleted and the bag is put back on. tl1i then stays at 130, which
                    // does nothing.
                    case 120:
                        if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, playerexittrollycasht2) > 0.99f)
                        {
                            trolleyexited = true;
                            da = true;
                            inc = false;
                            inc2 = false;
                            inc3 = false;
                            inc4 = false;
                            lindexphaselist2[lindexnumber] = 0;
                            returnint = 0;
                            exittrolley = false;
                            Game.Player.Character.Task.ClearAll();
                            tl1i = 130;
                            bagprop.Delete();
                            eqbag(true);
                        }
                        break;
                    case 130:
                        break;
                }
            }
            // This runs once per trolley. Case 0 picks the hand prop model from vaultcontstring
            // and creates it hidden, starts the trolley's disappearing-cash clip in
            // lindexlist[lindexnumber], attaches the prop to the left hand with its own clip in
            // the same scene, and moves to 10, which does nothing. If vaultcontstring matches none
            // of the three, grabbers keeps its previous value.
            switch (cashtrollyanimt2active)
            {
                case true:
                    switch (cashanimttrolly2index)
                    {
                        case 0:
                            if (vaultcontstring == "Cash")
                            {
                                grabbers = "hei_prop_heist_cash_pile";
                            }
                            if (vaultcontstring == "Gold")
                            {
                                grabbers = "ch_prop_gold_bar_01a";
                            }
                            if (vaultcontstring == "Diamonds")
                            {
                                grabbers = "ch_prop_vault_dimaondbox_01a";
                            }
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim@heists@ornate_bank@cash_trolley");
                            Model grabmodel = new Model(grabbers);
                            grabmodel.Request(10000);
                            if (grabmodel.IsValid && grabmodel.IsInCdImage)
                            {
                                while (!grabmodel.IsLoaded) Script.Wait(50);
                                trolleyhandcashprop = World.CreateProp(grabmodel, Game.Player.Character.Position, Game.Player.Character.Rotation, false, false);
                                trolleyhandcashprop.IsVisible = false;
                            }
                            // The trolley scene uses the same origin and heading as the player's
                            // grab scenes, which case 80 needs to match their phases.
                            lindexlist[lindexnumber] = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, loottpos.X, loottpos.Y, loottpos.Z, 0.0f, 0.0f, vaultt1prop.Rotation.Z, 2);
                            Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, vaultt1prop, lindexlist[lindexnumber], "cart_cash_dissapear", "anim@heists@ornate_bank@grab_cash", 1f, -1.0f, 0, 1148846080);
                            Function.Call(GTA.Native.Hash.ATTACH_ENTITY_TO_ENTITY, trolleyhandcashprop, Game.Player.Character, Game.Player.Character.GetBoneIndex(Bone.PH_L_Hand), 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, false, false, false, false, 0, true);
                            Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, trolleyhandcashprop, lindexlist[lindexnumber], "cash_grab_trolley", "anim@heists@ornate_bank@cash_trolley", 1f, -1.0f, 0, 1148846080);
                            Game.Player.CanControlCharacter = true;
                            Script.Wait(10);
                            cashanimttrolly2index = 10;
                            break;
                        case 10:
                            break;
                    }
                    break;
            }
            // bdai drives the fingerprint overlay for the keypad hack. 0 calls defaulthack and
            // moves to 10, which waits for the keypad clip to finish. Cases 20 to 90 each select
            // one of eight slots, drawing it white and the rest in cayogreen. 100 is set by mai -4
            // on success and becomes -1, which matches no case, so drawing stops.
            switch (bdai)
            {
                case 0:
                    defaulthack();
                    bdai = 10;
                    break;
                case 10:
                    // firstanimationforcayodone is set by mai -3 when the keypad clip ends; the
                    // first overlay frame is drawn here, and case 20 clears the flag.
                    if (firstanimationforcayodone)
                    {
                        Backroundcayohacking("mpfclone_retro_background", "fingerprint_hacking_minigame_background");
                        cayobar1("mpfclone_retro_printfull1", cayos1, Color.White);
                        cayobar2("mpfclone_retro_printfull1", cayos2, cayogreen);
                        cayobar3("mpfclone_retro_printfull1", cayos3, cayogreen);
                        cayobar4("mpfclone_retro_printfull1", cayos4, cayogreen);
                        cayobar5("mpfclone_retro_printfull1", cayos5, cayogreen);
                        cayobar6("mpfclone_retro_printfull1", cayos6, cayogreen);
                        cayobar7("mpfclone_retro_printfull1", cayos7, cayogreen);
                        cayobar8("mpfclone_retro_printfull1", cayos8, cayogreen);
                        bigprint("mpfclone_retro_printfull1", "fingerprint_hacking_minigame_fingerprints_01");
                        bdai = 20;
                    }
                    break;
                // In each slot case, left and right move that slot's value within 0 to 7, each
                // accepted move playing the cursor sound; down selects the next slot and up the
                // previous one. The first slot has no up and the last has no down. For example,
                // hackone at 0 ignores left and at 7 ignores right.
                case 20:
                    firstanimationforcayodone = false;
                    selectslices();
                    spriteXselect = 0.326f;
                    spriteYselect = 0.358f;
                    Backroundcayohacking("mpfclone_retro_background", "fingerprint_hacking_minigame_background");
                    cayobar1("mpfclone_retro_printfull1", cayos1, Color.White);
                    cayobar2("mpfclone_retro_printfull1", cayos2, cayogreen);
                    cayobar3("mpfclone_retro_printfull1", cayos3, cayogreen);
                    cayobar4("mpfclone_retro_printfull1", cayos4, cayogreen);
                    cayobar5("mpfclone_retro_printfull1", cayos5, cayogreen);
                    cayobar6("mpfclone_retro_printfull1", cayos6, cayogreen);
                    cayobar7("mpfclone_retro_printfull1", cayos7, cayogreen);
                    cayobar8("mpfclone_retro_printfull1", cayos8, cayogreen);
                    bigprint("mpfclone_retro_printfull1", "fingerprint_hacking_minigame_fingerprints_01");
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadLeft))
                    {
                        if (hackone > 0)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hackone--;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadRight))
                    {
                        if (hackone < 7)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hackone++;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadDown))
                    {
                        bdai = 30;
                    }
                    break;
                // Slot two follows the same pattern for hacktwo; up returns to the first slot at
                // 20.
                case 30:
                    selectslices();
                    spriteXselect = 0.326f;
                    spriteYselect = 0.358f;
                    Backroundcayohacking("mpfclone_retro_background", "fingerprint_hacking_minigame_background");
                    cayobar1("mpfclone_retro_printfull1", cayos1, cayogreen);
                    cayobar2("mpfclone_retro_printfull1", cayos2, Color.White);
                    cayobar3("mpfclone_retro_printfull1", cayos3, cayogreen);
                    cayobar4("mpfclone_retro_printfull1", cayos4, cayogreen);
                    cayobar5("mpfclone_retro_printfull1", cayos5, cayogreen);
                    cayobar6("mpfclone_retro_printfull1", cayos6, cayogreen);
                    cayobar7("mpfclone_retro_printfull1", cayos7, cayogreen);
                    cayobar8("mpfclone_retro_printfull1", cayos8, cayogreen);
                    bigprint("mpfclone_retro_printfull1", "fingerprint_hacking_minigame_fingerprints_01");
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadLeft))
                    {
                        if (hacktwo > 0)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hacktwo--;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadRight))
                    {
                        if (hacktwo < 7)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hacktwo++;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadDown))
                    {
                        bdai = 40;
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadUp))
                    {
                        bdai = 20;
                    }
                    break;
                case 40:
                    selectslices();
                    spriteXselect = 0.326f;
                    spriteYselect = 0.358f;
                    Backroundcayohacking("mpfclone_retro_background", "fingerprint_hacking_minigame_background");
                    cayobar1("mpfclone_retro_printfull1", cayos1, cayogreen);
                    cayobar2("mpfclone_retro_printfull1", cayos2, cayogreen);
                    cayobar3("mpfclone_retro_printfull1", cayos3, Color.White);
                    cayobar4("mpfclone_retro_printfull1", cayos4, cayogreen);
                    cayobar5("mpfclone_retro_printfull1", cayos5, cayogreen);
                    cayobar6("mpfclone_retro_printfull1", cayos6, cayogreen);
                    cayobar7("mpfclone_retro_printfull1", cayos7, cayogreen);
                    cayobar8("mpfclone_retro_printfull1", cayos8, cayogreen);
                    bigprint("mpfclone_retro_printfull1", "fingerprint_hacking_minigame_fingerprints_01");
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadLeft))
                    {
                        if (hackthree > 0)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hackthree--;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadRight))
                    {
                        if (hackthree < 7)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hackthree++;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadDown))
                    {
                        bdai = 50;
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadUp))
                    {
                        bdai = 30;
                    }
                    break;
                case 50:
                    selectslices();
                    spriteXselect = 0.326f;
                    spriteYselect = 0.358f;
                    Backroundcayohacking("mpfclone_retro_background", "fingerprint_hacking_minigame_background");
                    cayobar1("mpfclone_retro_printfull1", cayos1, cayogreen);
                    cayobar2("mpfclone_retro_printfull1", cayos2, cayogreen);
                    cayobar3("mpfclone_retro_printfull1", cayos3, cayogreen);
                    cayobar4("mpfclone_retro_printfull1", cayos4, Color.White);
                    cayobar5("mpfclone_retro_printfull1", cayos5, cayogreen);
                    cayobar6("mpfclone_retro_printfull1", cayos6, cayogreen);
                    cayobar7("mpfclone_retro_printfull1", cayos7, cayogreen);
                    cayobar8("mpfclone_retro_printfull1", cayos8, cayogreen);
                    bigprint("mpfclone_retro_printfull1", "fingerprint_hacking_minigame_fingerprints_01");
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadLeft))
                    {
                        if (hackfour > 0)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hackfour--;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadRight))
                    {
                        if (hackfour < 7)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hackfour++;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadDown))
                    {
                        bdai = 60;
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadUp))
                    {
                        bdai = 40;
                    }
                    break;
                case 60:
                    selectslices();
                    spriteXselect = 0.326f;
                    spriteYselect = 0.358f;
                    Backroundcayohacking("mpfclone_retro_background", "fingerprint_hacking_minigame_background");
                    cayobar1("mpfclone_retro_printfull1", cayos1, cayogreen);
                    cayobar2("mpfclone_retro_printfull1", cayos2, cayogreen);
                    cayobar3("mpfclone_retro_printfull1", cayos3, cayogreen);
                    cayobar4("mpfclone_retro_printfull1", cayos4, cayogreen);
                    cayobar5("mpfclone_retro_printfull1", cayos5, Color.White);
                    cayobar6("mpfclone_retro_printfull1", cayos6, cayogreen);
                    cayobar7("mpfclone_retro_printfull1", cayos7, cayogreen);
                    cayobar8("mpfclone_retro_printfull1", cayos8, cayogreen);
                    bigprint("mpfclone_retro_printfull1", "fingerprint_hacking_minigame_fingerprints_01");
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadLeft))
                    {
                        if (hackfive > 0)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hackfive--;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadRight))
                    {
                        if (hackfive < 7)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hackfive++;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadDown))
                    {
                        bdai = 70;
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadUp))
                    {
                        bdai = 50;
                    }
                    break;
                case 70:
                    selectslices();
                    spriteXselect = 0.326f;
                    spriteYselect = 0.358f;
                    Backroundcayohacking("mpfclone_retro_background", "fingerprint_hacking_minigame_background");
                    cayobar1("mpfclone_retro_printfull1", cayos1, cayogreen);
                    cayobar2("mpfclone_retro_printfull1", cayos2, cayogreen);
                    cayobar3("mpfclone_retro_printfull1", cayos3, cayogreen);
                    cayobar4("mpfclone_retro_printfull1", cayos4, cayogreen);
                    cayobar5("mpfclone_retro_printfull1", cayos5, cayogreen);
                    cayobar6("mpfclone_retro_printfull1", cayos6, Color.White);
                    cayobar7("mpfclone_retro_printfull1", cayos7, cayogreen);
                    cayobar8("mpfclone_retro_printfull1", cayos8, cayogreen);
                    bigprint("mpfclone_retro_printfull1", "fingerprint_hacking_minigame_fingerprints_01");
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadLeft))
                    {
                        if (hacksix > 0)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hacksix--;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadRight))
                    {
                        if (hacksix < 7)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hacksix++;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadDown))
                    {
                        bdai = 80;
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadUp))
                    {
                        bdai = 60;
                    }
                    break;
                case 80:
                    selectslices();
                    spriteXselect = 0.326f;
                    spriteYselect = 0.358f;
                    Backroundcayohacking("mpfclone_retro_background", "fingerprint_hacking_minigame_background");
                    cayobar1("mpfclone_retro_printfull1", cayos1, cayogreen);
                    cayobar2("mpfclone_retro_printfull1", cayos2, cayogreen);
                    cayobar3("mpfclone_retro_printfull1", cayos3, cayogreen);
                    cayobar4("mpfclone_retro_printfull1", cayos4, cayogreen);
                    cayobar5("mpfclone_retro_printfull1", cayos5, cayogreen);
                    cayobar6("mpfclone_retro_printfull1", cayos6, cayogreen);
                    cayobar7("mpfclone_retro_printfull1", cayos7, Color.White);
                    cayobar8("mpfclone_retro_printfull1", cayos8, cayogreen);
                    bigprint("mpfclone_retro_printfull1", "fingerprint_hacking_minigame_fingerprints_01");
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadLeft))
                    {
                        if (hackseven > 0)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hackseven--;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadRight))
                    {
                        if (hackseven < 7)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hackseven++;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadDown))
                    {
                        bdai = 90;
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadUp))
                    {
                        bdai = 70;
                    }
                    break;
                // The last slot handles hackeight and offers up only; mai -4 checks all eight
                // values on every call, so the hack completes as soon as this or any other slot
                // makes the set correct.
                case 90:
                    selectslices();
                    spriteXselect = 0.326f;
                    spriteYselect = 0.358f;
                    Backroundcayohacking("mpfclone_retro_background", "fingerprint_hacking_minigame_background");
                    cayobar1("mpfclone_retro_printfull1", cayos1, cayogreen);
                    cayobar2("mpfclone_retro_printfull1", cayos2, cayogreen);
                    cayobar3("mpfclone_retro_printfull1", cayos3, cayogreen);
                    cayobar4("mpfclone_retro_printfull1", cayos4, cayogreen);
                    cayobar5("mpfclone_retro_printfull1", cayos5, cayogreen);
                    cayobar6("mpfclone_retro_printfull1", cayos6, cayogreen);
                    cayobar7("mpfclone_retro_printfull1", cayos7, cayogreen);
                    cayobar8("mpfclone_retro_printfull1", cayos8, Color.White);
                    bigprint("mpfclone_retro_printfull1", "fingerprint_hacking_minigame_fingerprints_01");
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadLeft))
                    {
                        if (hackeight > 0)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hackeight--;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadRight))
                    {
                        if (hackeight < 7)
                        {
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLX_HEI4_FH_MG", 1);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "CURSOR_MOVE", "DLX_HEI4_FH_MG", 1);
                            hackeight++;
                        }
                    }
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptPadUp))
                    {
                        bdai = 80;
                    }
                    break;
                // 100 lasts one call and becomes -1, so the overlay is drawn no more until some
                // state sets bdai to 0 again.
                case 100:
                    bdai = -1;
                    break;
            }
            // Whenever deleteswitch is 0, props near three fixed coordinates are processed: the
            // vault door model there is hidden and made non-colliding, while the door and trolley
            // models are deleted. Case 1 then waits 3000 ms and goes back to 0 only while mai2 is
            // 2; with any other mai2 value, this block runs once and then stays at 1.
            switch (deleteswitch)
            {
                case 0:
                    Prop[] vaultdoors = World.GetNearbyProps(new Vector3(5298.512f, -5188.696f, 81.5187f), 1, new Model("des_vaultdoor001_start"));
                    if (vaultdoors.Length != 0)
                    {
                        for (int i = 0; i < vaultdoors.Length; i++)
                        {
                            if (vaultdoors[i].Model == new Model("des_vaultdoor001_start"))
                            {
                                Prop vaultdoor = vaultdoors[i];
                                // DOES_ENTITY_EXIST is checked before each prop is touched, after
                                // the model has already been compared against the searched model.
                                if (GTA.Native.Function.Call<bool>(GTA.Native.Hash.DOES_ENTITY_EXIST, vaultdoor))
                                {
                                    vaultdoor.HasCollision = false;
                                    vaultdoor.IsVisible = false;
                                }
                            }
                        }
                    }
                    Prop[] doors = World.GetNearbyProps(new Vector3(5316.6475f, -5205.736f, 83.6686f), 1, new Model("v_ilev_cd_door2"));
                    if (doors.Length != 0)
                    {
                        for (int i = 0; i < doors.Length; i++)
                        {
                            if (doors[i].Model == new Model("v_ilev_cd_door2"))
                            {
                                Prop door = doors[i];
                                if (GTA.Native.Function.Call<bool>(GTA.Native.Hash.DOES_ENTITY_EXIST, door))
                                {
                                    door.Delete();
                                }
                            }
                        }
                    }
                    Prop[] trolleys = World.GetNearbyProps(new Vector3(5307.6987f, -5178.244f, 82.5187f), 1, new Model("v_corp_banktrolley"));
                    if (trolleys.Length != 0)
                    {
                        for (int i = 0; i < trolleys.Length; i++)
                        {
                            if (trolleys[i].Model == new Model("v_corp_banktrolley"))
                            {
                                Prop trolley = trolleys[i];
                                if (GTA.Native.Function.Call<bool>(GTA.Native.Hash.DOES_ENTITY_EXIST, trolley))
                                {
                                    trolley.Delete();
                                }
                            }
                        }
                    }
                    removestufftimer = Game.GameTime;
                    deleteswitch = 1;
                    break;
                case 1:
                    if (Game.GameTime > removestufftimer + 3000 && mai2 == 2)
                    {
                        deleteswitch = 0;
                    }
                    break;
            }
            // ccsai flashes the take readout green. 0 stores totaltake and sets white, 10 switches
            // to green as soon as totaltake has grown past the stored value, and 20 keeps green
            // for 500 ms, then returns to 0.
            switch (ccsai)
            {
                case 0:
                    colorcash = "~w~";
                    totalchecker = totaltake;
                    ccsai = 10;
                    break;
                case 10:
                    if (totalchecker < totaltake)
                    {
                        colorcash = "~g~";
                        totaltimechecker = Game.GameTime;
                        ccsai = 20;
                    }
                    break;
                case 20:
                    if (Game.GameTime > totaltimechecker + 500)
                    {
                        ccsai = 0;
                    }
                    break;
            }
            // showgrabhelp is set by the table grab once its enter clip ends and cleared when it
            // exits; textlooting picks the word and colour of the prompt.
            if (showgrabhelp)
            {
                if (textlooting == "Cash")
                {
                    Displayhelp("Repeatedly tap ~INPUT_SCRIPT_RDOWN~ to quickly grab the ~g~cash.");
                }
                if (textlooting == "Cocaine")
                {
                    Displayhelp("Repeatedly tap ~INPUT_SCRIPT_RDOWN~ to quickly grab the ~m~coke.");
                }
                if (textlooting == "Weed")
                {
                    Displayhelp("Repeatedly tap ~INPUT_SCRIPT_RDOWN~ to quickly grab the ~g~weed.");
                }
                if (textlooting == "Gold")
                {
                    Displayhelp("Repeatedly tap ~INPUT_SCRIPT_RDOWN~ to quickly grab the ~y~gold.");
                }
            }
            // cashtablelooting1index2 steps a table grab at cashprop2. 30 creates the bag and
            // plays the enter clip, 40 waits for it and starts the hand prop at cashanimt1index2
            // 0, 50 starts the grab, and 60, 70 and 80 run it at rising speeds. 90 starts the exit
            // and 100 cleans up, leaving -1.
            switch (cashtablelooting1index2)
            {
                case 30:
                    holdingloot = false;
                    eqbag(false);
                    Model bagmodel = new Model("h4_p_h4_m_bag_var22_arm_s");
                    bagmodel.Request(10000);
                    // If the bag model is not valid or not in the game files, the state stays at
                    // 30 and the setup runs again on the next call.
                    if (bagmodel.IsValid && bagmodel.IsInCdImage)
                    {
                        while (!bagmodel.IsLoaded) Script.Wait(50);
                        bagprop = World.CreateProp(bagmodel, Game.Player.Character.Position, false, false);
                        bagprop.HasCollision = false;
                        // Every table scene uses cashprop2's position and Z rotation, and the
                        // dictionary in cashorgoldanimtable21, so the player, bag and table clips
                        // share one origin.
                        playerentercasht1 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, cashprop2.Position.X, cashprop2.Position.Y, cashprop2.Position.Z, 0.0f, 0.0f, cashprop2.Rotation.Z, 2);
                        Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, playerentercasht1, cashorgoldanimtable21, "enter", 1f, -1.0f, 3341, 16, 1148846080, 0);
                        Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                        Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, playerentercasht1, "enter_bag", cashorgoldanimtable21, 1f, -1.0f, 0, 1148846080);
                        Game.Player.CanControlCharacter = true;
                        Script.Wait(10);
                        cashtablelooting1index2 = 40;
                    }
                    break;
                case 40:
                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, playerentercasht1) > 0.99f)
                    {
                        showgrabhelp = true;
                        Game.Player.Character.Task.ClearAll();
                        cashtablelooting1index2 = 50;
                        cashanimt1index2 = 0;
                    }
                    break;
                case 50:
                    playergrabcasht1 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, cashprop2.Position.X, cashprop2.Position.Y, cashprop2.Position.Z, 0.0f, 0.0f, cashprop2.Rotation.Z, 2);
                    Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, playergrabcasht1, cashorgoldanimtable21, "grab", 1f, -1.0f, 3341, 16, 1148846080, 0);
                    Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                    Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, playergrabcasht1, "grab_bag", cashorgoldanimtable21, 1f, -1.0f, 0, 1148846080);
                    Game.Player.CanControlCharacter = true;
                    Script.Wait(10);
                    displaytextcashindex = 0;
                    cashtablelooting1index2 = 60;
                    break;
                // Case 60 runs the grab clip and table clip at 0.5 until a ScriptRDown tap or the
                // Space key raises both to 0.7 and moves to 70. From 70 the next tap raises the
                // rate to 1.0 and moves to 80, which runs at 1.1, or 1.3 after further taps.
                case 60:
                    Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, playergrabcasht1, 0.5f);
                    Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, cashanimt1int, 0.5f);
                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptRDown))
                    {
                        Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, playergrabcasht1, 0.7f);
                        Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, cashanimt1int, 0.7f);
                        cashtablelooting1index2 = 70;
                    }
                    if (Game.IsKeyPressed(Keys.Space))
                    {
                        Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, playergrabcasht1, 0.7f);
                        Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, cashanimt1int, 0.7f);
                        cashtablelooting1index2 = 70;
                    }
                    // When the grab clip passes 99% with the hand prop within bagrangefloat2 of
                    // the bag, a final bundle is credited and the exit starts at case 90.
                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, playergrabcasht1) > 0.99f)
                    {
                        if (handcashprop.Position.DistanceTo(bagprop.Position) < bagrangefloat2)
                        {
                            if (textlooting == "Cocaine")
                            {
                                takeint += 9;
                                take100int += 557;
                            }
                            if (textlooting == "Weed")
                            {
                                takeint += 7;
                                take100int += 557;
                                totaltake += 7557;
                            }
                            if (textlooting == "Cocaine")
                            {
                                totaltake += 9557;
                            }
                            if (case20ofdisplay)
                            {
                                case20ofdisplay = false;
                            }
                            if (textlooting == "Gold")
                            {
                                totaltake += 14257;
                            }
                            if (textlooting == "Cash")
                            {
                                totaltake += 5257;
                            }
                            if (textlooting == "Cash")
                            {
                                takeint += 5;
                                take100int += 257;
                            }
                            if (textlooting == "Gold")
                            {
                                takeint += 14;
                                take100int += 257;
                            }
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "HUD_FRONTEND_CUSTOM_SOUNDSET", true);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "ROBBERY_MONEY_TOTAL", "HUD_FRONTEND_CUSTOM_SOUNDSET", 1);
                            holdingloot = false;
                            exittable = true;
                            key1agg = true;
                            cashtable1blip2.Remove();
                            Game.Player.CanControlCharacter = false;
                            cashtablelooting1index2 = 90;
                            holdingloot = false;
                        }
                    }
                    if(exittable)
                    {
                        key1agg = true;
                        cashtable1blip2.Remove();
                        Game.Player.CanControlCharacter = false;
                        cashtablelooting1index2 = 90;
                    }
                    // A bundle is credited in two steps: the hand coming within tablerangefloat2
                    // of the table sets holdingloot, and the hand then coming within
                    // bagrangefloat2 of the bag credits it and clears holdingloot, so one pass
                    // counts once. For example, a weed bundle adds 7 to takeint, 557 to take100int
                    // and 7557 to totaltake, so the readout and the payout move together.
                    if (handcashprop.Position.DistanceTo(cashprop2.Position) < tablerangefloat2)
                    {
                        holdingloot = true;
                    }
                    if (holdingloot == true)
                    {
                        if (handcashprop.Position.DistanceTo(bagprop.Position) < bagrangefloat2)
                        {
                            if (textlooting == "Weed")
                            {
                                takeint += 7;
                                take100int += 557;
                                totaltake += 7557;
                            }
                            if (textlooting == "Cocaine")
                            {
                                takeint += 9;
                                take100int += 557;
                            }
                            if (textlooting == "Cocaine")
                            {
                                totaltake += 9778;
                            }
                            if (case20ofdisplay)
                            {
                                case20ofdisplay = false;
                            }
                            if (textlooting == "Gold")
                            {
                                totaltake += 14128;
                            }
                            if (textlooting == "Cash")
                            {
                                totaltake += 6628;
                            }
                            if (textlooting == "Cash")
                            {
                                takeint += 5;
                                take100int += 257;
                            }
                            if (textlooting == "Gold")
                            {
                                takeint += 14;
                                take100int += 257;
                            }
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "HUD_FRONTEND_CUSTOM_SOUNDSET", true);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "ROBBERY_MONEY_TOTAL", "HUD_FRONTEND_CUSTOM_SOUNDSET", 1);
                            holdingloot = false;
                            // A credited bundle sends case 60 back to 60, case 70 down to 60 and
                            // case 80 down to 70, so the speed falls unless the player keeps
                            // tapping.
                            cashtablelooting1index2 = 60;
                            holdingloot = false;
                        }
                    }
                    break;
                // Case 70 holds the rate at 0.7, and a tap or Space moves it to 1.0 at case 80.
                // Its crediting rules match case 60.
                case 70:
                    Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, playergrabcasht1, 0.7f);
                    Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, cashanimt1int, 0.7f);
                    if (Game.IsKeyPressed(Keys.Space))
                    {
                        Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, playergrabcasht1, 1f);
                        Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, cashanimt1int, 1f);
                        cashtablelooting1index2 = 80;
                    }

                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptRDown))
                    {
                        Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, playergrabcasht1, 1f);
                        Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, cashanimt1int, 1f);
                        cashtablelooting1index2 = 80;
                    }
                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, playergrabcasht1) > 0.99f)
                    {
                        if (handcashprop.Position.DistanceTo(bagprop.Position) < bagrangefloat2)
                        {
                            if (textlooting == "Cocaine")
                            {
                                takeint += 9;
                                take100int += 557;
                            }
                            if (textlooting == "Cocaine")
                            {
                                totaltake += 9778;
                            }
                            if (case20ofdisplay)
                            {
                                case20ofdisplay = false;
                            }
                            if (textlooting == "Gold")
                            {
                                totaltake += 14128;
                            }
                            if (textlooting == "Cash")
                            {
                                totaltake += 5628;
                            }
                            if (textlooting == "Cash")
                            {
                                takeint += 5;
                                take100int += 257;
                            }
                            if (textlooting == "Gold")
                            {
                                takeint += 14;
                                take100int += 257;
                            }
                            if (textlooting == "Weed")
                            {
                                takeint += 7;
                                take100int += 557;
                                totaltake += 7557;
                            }
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "HUD_FRONTEND_CUSTOM_SOUNDSET", true);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "ROBBERY_MONEY_TOTAL", "HUD_FRONTEND_CUSTOM_SOUNDSET", 1);
                            exittable = true;
                            key1agg = true;
                            cashtable1blip2.Remove();
                            Game.Player.CanControlCharacter = false;
                            cashtablelooting1index2 = 90;
                            holdingloot = false;
                        }
                    }
                    if (handcashprop.Position.DistanceTo(cashprop2.Position) < tablerangefloat2)
                    {
                        holdingloot = true;
                    }
                    if (holdingloot)
                    {
                        if (handcashprop.Position.DistanceTo(bagprop.Position) < bagrangefloat2)
                        {
                            if (textlooting == "Cocaine")
                            {
                                takeint += 9;
                                take100int += 557;
                            }
                            if (textlooting == "Cocaine")
                            {
                                totaltake += 9778;
                            }
                            if (case20ofdisplay)
                            {
                                case20ofdisplay = false;
                            }
                            if (textlooting == "Gold")
                            {
                                totaltake += 14128;
                            }
                            if (textlooting == "Cash")
                            {
                                totaltake += 5628;
                            }
                            if (textlooting == "Cash")
                            {
                                takeint += 5;
                                take100int += 257;
                            }
                            if (textlooting == "Gold")
                            {
                                takeint += 14;
                                take100int += 257;
                            }
                            if (textlooting == "Weed")
                            {
                                takeint += 7;
                                take100int += 557;
                                totaltake += 7557;
                            }
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "HUD_FRONTEND_CUSTOM_SOUNDSET", true);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "ROBBERY_MONEY_TOTAL", "HUD_FRONTEND_CUSTOM_SOUNDSET", 1);
                            holdingloot = false;
                            cashtablelooting1index2 = 60;
                            holdingloot = false;
                        }
                    }
                    if (exittable)
                    {
                        key1agg = true;
                        cashtable1blip2.Remove();
                        Game.Player.CanControlCharacter = false;
                        cashtablelooting1index2 = 90;
                    }
                    break;
                // Case 80 holds the rate at 1.1, and taps or Space raise it to 1.3 while staying
                // in 80. A credited bundle drops back to 70.
                case 80:
                    Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, playergrabcasht1, 1.1f);
                    Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, cashanimt1int, 1.1f);
                    if (Game.IsKeyPressed(Keys.Space))
                    {
                        Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, playergrabcasht1, 1.3f);
                        Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, cashanimt1int, 1.3f);
                        cashtablelooting1index2 = 80;
                    }

                    if (Game.IsControlJustPressed(2, GTA.Control.ScriptRDown))
                    {
                        Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, playergrabcasht1, 1.3f);
                        Function.Call(GTA.Native.Hash.SET_SYNCHRONIZED_SCENE_RATE, cashanimt1int, 1.3f);
                        cashtablelooting1index2 = 80;
                    }
                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, playergrabcasht1) > 0.99f)
                    {
                        if (handcashprop.Position.DistanceTo(bagprop.Position) < bagrangefloat2)
                        {
                            if (textlooting == "Cocaine")
                            {
                                takeint += 9;
                                take100int += 557;
                            }
                            if (textlooting == "Cocaine")
                            {
                                totaltake += 9778;
                            }
                            if (case20ofdisplay)
                            {
                                case20ofdisplay = false;
                            }
                            if (textlooting == "Gold")
                            {
                                totaltake += 14128;
                            }
                            if (textlooting == "Cash")
                            {
                                totaltake += 5628;
                            }
                            if (textlooting == "Cash")
                            {
                                takeint += 5;
                                take100int += 257;
                            }
                            if (textlooting == "Gold")
                            {
                                takeint += 14;
                                take100int += 257;
                            }
                            if (textlooting == "Weed")
                            {
                                takeint += 7;
                                take100int += 557;
                                totaltake += 7557;
                            }
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "HUD_FRONTEND_CUSTOM_SOUNDSET", true);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "ROBBERY_MONEY_TOTAL", "HUD_FRONTEND_CUSTOM_SOUNDSET", 1);
                            holdingloot = false;
                            exittable = true;
                            key1agg = true;
                            cashtable1blip2.Remove();
                            Game.Player.CanControlCharacter = false;
                            cashtablelooting1index2 = 90;
                            holdingloot = false;
                        }
                    }
                    if (handcashprop.Position.DistanceTo(cashprop2.Position) < tablerangefloat2)
                    {
                        holdingloot = true;
                    }
                    if (holdingloot == true)
                    {
                        if (handcashprop.Position.DistanceTo(bagprop.Position) < bagrangefloat2)
                        {
                            if (textlooting == "Cocaine")
                            {
                                takeint += 9;
                                take100int += 557;
                            }
                            if (textlooting == "Cocaine")
                            {
                                totaltake += 9778;
                            }
                            if (case20ofdisplay)
                            {
                                case20ofdisplay = false;
                            }
                            if (textlooting == "Gold")
                            {
                                totaltake += 14128;
                            }
                            if (textlooting == "Cash")
                            {
                                totaltake += 5628;
                            }
                            if (textlooting == "Cash")
                            {
                                takeint += 5;
                                take100int += 257;
                            }
                            if (textlooting == "Gold")
                            {
                                takeint += 14;
                                take100int += 257;
                            }
                            if (textlooting == "Weed")
                            {
                                takeint += 7;
                                take100int += 557;
                                totaltake += 7557;
                            }
                            GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_SCRIPT_AUDIO_BANK, "HUD_FRONTEND_CUSTOM_SOUNDSET", true);
                            GTA.Native.Function.Call(GTA.Native.Hash.PLAY_SOUND_FRONTEND, -1, "ROBBERY_MONEY_TOTAL", "HUD_FRONTEND_CUSTOM_SOUNDSET", 1);
                            holdingloot = false;
                            cashtablelooting1index2 = 70;
                            holdingloot = false;
                        }
                    }
                    if (exittable)
                    {
                        key1agg = true;
                        cashtable1blip2.Remove();
                        Game.Player.CanControlCharacter = false;
                        cashtablelooting1index2 = 90;
                    }
                    break;
                // Case 90 counts the loot and records which stack was taken by comparing cashprop2
                // with sideloot, blp1 and blp2. It then turns off the help and camera call and
                // starts the exit clip for the player and bag.
                case 90:
                    lootcollected++;
                    showgrabhelp = false;
                    Game.Player.CanControlCharacter = true;
                    if (cashprop2 == sideloot)
                    {
                        sidelooted = true;
                    }
                    if (cashprop2 == blp1)
                    {
                        b1l = true;
                    }
                    if (cashprop2 == blp2)
                    {
                        b2l = true;
                    }
                    lootcam = false;
                    playerexitcasht1 = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, cashprop2.Position.X, cashprop2.Position.Y, cashprop2.Position.Z, 0.0f, 0.0f, cashprop2.Rotation.Z, 2);
                    Function.Call(GTA.Native.Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, playerexitcasht1, cashorgoldanimtable21, "exit", 1f, -1.0f, 3341, 16, 1148846080, 0);
                    Function.Call((Hash)0x40FDEDB72F8293B2, Game.Player.Character);
                    Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, bagprop, playerexitcasht1, "exit_bag", cashorgoldanimtable21, 1f, -1.0f, 0, 1148846080);
                    Game.Player.CanControlCharacter = true;
                    D9--;
                    Script.Wait(10);
                    cashtablelooting1index2 = 100;
                    break;
                // When the exit clip passes 99%, the grab flags are reset, the table prop, bag and
                // hand prop are deleted, and the bag is put back on. Setting -1 leaves this switch
                // with no matching case.
                case 100:
                    if (Function.Call<float>(Hash.GET_SYNCHRONIZED_SCENE_PHASE, playerexitcasht1) > 0.99f)
                    {
                        da = true;
                        inc = false;
                        inc2 = false;
                        inc3 = false;
                        inc4 = false;
                        Game.Player.Character.IsInvincible = false;
                        exittable = false;
                        cashprop2.Delete();
                        Game.Player.Character.Task.ClearAll();
                        cashtablelooting1index2 = -1;
                        bagprop.Delete();
                        handcashprop.Delete();
                        // upstolen is set once cashprop1 no longer exists, meaning that stack has
                        // already been taken as well.
                        if (!GTA.Native.Function.Call<bool>(GTA.Native.Hash.DOES_ENTITY_EXIST, cashprop1))
                        {
                            upstolen = true;
                        }
                        eqbag(true);
                    }
                    break;
            }
            // cashanimt1index2 0 runs once per table grab. It creates the hidden hand cash prop,
            // plays the table's clip from cashorgoldanimtable22 in a new scene at cashprop2,
            // attaches the prop to the left hand and plays its clip in the same scene, then moves
            // to 10, which does nothing.
            switch (cashanimt1index2)
            {
                case 0:
                    GTA.Native.Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, "anim@heists@ornate_bank@cash_trolley");
                    Model cashmodel = new Model("hei_prop_heist_cash_pile");
                    cashmodel.Request(10000);
                    if (cashmodel.IsValid && cashmodel.IsInCdImage)
                    {
                        while (!cashmodel.IsLoaded) Script.Wait(50);
                        handcashprop = World.CreateProp(cashmodel, Game.Player.Character.Position, Game.Player.Character.Rotation, false, false);
                        handcashprop.IsVisible = false;
                    }
                    // cashanimt1int is the table scene whose rate cases 60 to 80 change together
                    // with the player's grab scene.
                    cashanimt1int = Function.Call<int>(GTA.Native.Hash.CREATE_SYNCHRONIZED_SCENE, cashprop2.Position.X, cashprop2.Position.Y, cashprop2.Position.Z, 0.0f, 0.0f, cashprop2.Rotation.Z, 2);
                    Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, cashprop2, cashanimt1int, cashorgoldanimtable22, cashorgoldanimtable21, 1f, -1.0f, 0, 1148846080);
                    GTA.Native.Function.Call(GTA.Native.Hash.ATTACH_ENTITY_TO_ENTITY, handcashprop, Game.Player.Character, Game.Player.Character.GetBoneIndex(Bone.PH_L_Hand), 0.0f, 0.0f, 0.0f, 0.0f, 6.0f, 0.0f, false, false, false);
                    Function.Call(GTA.Native.Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, handcashprop, cashanimt1int, "cash_grab_trolley", "anim@heists@ornate_bank@cash_trolley", 1f, -1.0f, 0, 1148846080);
                    Game.Player.CanControlCharacter = true;
                    Script.Wait(10);
                    cashanimt1index2 = 10;
                    break;
                case 10:
                    break;
            }
            // helpttext 0 shows the trolley tap prompt for the current vaultcontstring on every
            // call; tl1i 40 sets it and tl1i 110 sets -1, which matches no case.
            switch (helpttext)
            {
                case 0:
                    if (vaultcontstring == "Coke")
                    {
                        Displayhelp("Repeatedly tap ~INPUT_SCRIPT_RDOWN~ to quickly grab the ~m~Coke.");
                    }
                    if (vaultcontstring == "Cash")
                    {
                        Displayhelp("Repeatedly tap ~INPUT_SCRIPT_RDOWN~ to quickly grab the ~g~Cash.");
                    }
                    if (vaultcontstring == "Gold")
                    {
                        Displayhelp("Repeatedly tap ~INPUT_SCRIPT_RDOWN~ to quickly grab the ~y~Gold.");
                    }
                    if (vaultcontstring == "Diamonds")
                    {
                        Displayhelp("Repeatedly tap ~INPUT_SCRIPT_RDOWN~ to quickly grab the ~p~Diamonds.");
                    }
                    break;
            }
            // tii picks the take readout layout. 0 creates the label, 10 shows whole thousands
            // until takeint is positive, and 20 shows thousands and the last three digits. 30, 40
            // and 50 add a millions group, with takeint padded by two, one or no zeros. Example:
            // millinttake 1, takeint 7 and take100int 257 at 30 shows $1,007,257.
            switch (tii)
            {
                case 0:
                    TakeDrawSprite(0.97f);
                    takelabel = new UIText("TAKE", new Point(1100, 689), 0.4f, Color.White, GTA.Font.ChaletLondon, true, true, true);
                    takelabel.Enabled = true;
                    tii = 10;
                    break;
                case 10:
                    takelabel.Draw();
                    TakeDrawSprite(0.97f);
                    // A new UIText is built on every call so the caption follows the current
                    // counters and the colorcash colour set by ccsai.
                    taketext = new UIText(colorcash + "$" + takeint.ToString(), new Point(1167, 687), 0.5f, Color.White, GTA.Font.ChaletLondon, true, true, true);
                    taketext.Enabled = true;
                    taketext.Draw();
                    if (takeint > 0)
                    {
                        tii = 20;
                    }
                    break;
                case 20:
                    takelabel.Draw();
                    TakeDrawSprite(0.97f);
                    taketext = new UIText(colorcash + "$" + takeint.ToString() + colorcash + "," + take100int.ToString("000"), new Point(1167, 687), 0.5f, Color.White, GTA.Font.ChaletLondon, true, true, true);
                    taketext.Enabled = true;
                    taketext.Draw();
                    // The move to 30 needs millinttake to be exactly 1; the glass-cut success can
                    // also jump here directly.
                    if (millinttake == 1)
                    {
                        tii = 30;
                    }
                    // Carries keep each group below 1000: take100int over 999 gives 1 to takeint,
                    // and takeint over 999 gives 1 to millinttake. For example, take100int 1,200
                    // becomes 200 and takeint goes up by one.
                    if (takeint > 999)
                    {
                        millinttake++;
                        takeint -= 1000;
                    }
                    if (take100int > 999)
                    {
                        take100int -= 1000;
                        takeint++;
                    }
                    break;
                case 30:
                    takelabel.Draw();
                    TakeDrawSprite(0.97f);
                    // The two zeros before takeint keep the middle group three digits wide while
                    // takeint is below 10; tii moves to 40 once takeint is above 9.
                    taketext = new UIText(colorcash + "$" + millinttake.ToString() + colorcash + "," + colorcash + "00" + takeint.ToString() + colorcash + "," + take100int.ToString("000"), new Point(1167, 687), 0.5f, Color.White, GTA.Font.ChaletLondon, true, true, true);
                    taketext.Enabled = true;
                    taketext.Draw();
                    if (takeint > 9)
                    {
                        tii = 40;
                    }
                    if (takeint > 999)
                    {
                        millinttake++;
                        takeint -= 1000;
                    }
                    if (take100int > 999)
                    {
                        take100int -= 1000;
                        takeint++;
                    }
                    break;
                case 40:
                    takelabel.Draw();
                    TakeDrawSprite(0.97f);
                    // One zero pads takeint from 10 to 99; tii moves to 50 once it is above 99.
                    taketext = new UIText(colorcash + "$" + millinttake.ToString() + colorcash + "," + colorcash + "0" + takeint.ToString() + colorcash + "," + take100int.ToString("000"), new Point(1167, 687), 0.5f, Color.White, GTA.Font.ChaletLondon, true, true, true);
                    taketext.Enabled = true;
                    taketext.Draw();
                    if (takeint > 999)
                    {
                        millinttake++;
                        takeint -= 1000;
                    }
                    if (takeint > 99)
                    {
                        tii = 50;
                    }
                    if (take100int > 999)
                    {
                        take100int -= 1000;
                        takeint++;
                    }
                    break;
                case 50:
                    takelabel.Draw();
                    TakeDrawSprite(0.97f);
                    taketext = new UIText(colorcash + "$" + millinttake.ToString() + colorcash + "," + takeint.ToString() + colorcash + "," + take100int.ToString("000"), new Point(1167, 687), 0.5f, Color.White, GTA.Font.ChaletLondon, true, true, true);
                    taketext.Enabled = true;
                    taketext.Draw();
                    // tii goes back to 30 when takeint is below 99, so the padding follows takeint
                    // again after a carry into millinttake resets it.
                    if (takeint < 99)
                    {
                        tii = 30;
                    }
                    if (takeint > 999)
                    {
                        millinttake++;
                        takeint -= 1000;
                    }
                    if (take100int > 999)
                    {
                        take100int -= 1000;
                        takeint++;
                    }
                    break;
            }
            // This pass runs the same colour steps again on the same call, so a state changed by
            // the first pass can be carried on here; for example, 20 returning to 0 in the first
            // pass takes a new snapshot and reaches 10 here.
            switch (ccsai)
            {
                case 0:
                    colorcash = "~w~";
                    totalchecker = totaltake;
                    ccsai = 10;
                    break;
                case 10:
                    if (totalchecker < totaltake)
                    {
                        colorcash = "~g~";
                        totaltimechecker = Game.GameTime;
                        ccsai = 20;
                    }
                    break;
                case 20:
                    if (Game.GameTime > totaltimechecker + 500)
                    {
                        ccsai = 0;
                    }
                    break;
            }
            // When mai2 is above 1 and the player is dead, onTick blocks for 5000 ms, takes the
            // bag off and calls clear.
            if (mai2 > 1)
            {
                if (Game.Player.Character.IsDead)
                {
                    Script.Wait(5000);
                    eqbag(false);
                    clear();
                }
            }
        }

        /// <summary>
        /// Offers a grab of one loot stack when the stack exists, no bagprop exists, and the player
        /// is within 1.5 units. The bagprop test keeps the prompt away while any scene that holds a
        /// bag prop is running, since those scenes delete it when they finish.
        /// </summary>
        private void tablelootprompt(Prop loot, Blip lootblip, bool glassup, bool canalert)
        {
            if (propexist(loot) && !propexist(bagprop))
            {
                if (Game.Player.Character.Position.DistanceTo(loot.Position) < 1.5f)
                {
                    string loottype = "";
                    string lootname = "";
                    // The stack's model sets both the type passed on and the word in the prompt; a
                    // model that matches none of the four leaves loottype empty, and no prompt is
                    // shown.
                    if (loot.Model == new Model("h4_prop_h4_cash_stack_01a"))
                    {
                        loottype = "Cash";
                        lootname = "cash";
                    }
                    else if (loot.Model == new Model("h4_prop_h4_gold_stack_01a"))
                    {
                        loottype = "Gold";
                        lootname = "gold";
                    }
                    else if (loot.Model == new Model("h4_prop_h4_weed_stack_01a"))
                    {
                        loottype = "Weed";
                        lootname = "weed";
                    }
                    else if (loot.Model == new Model("h4_prop_h4_coke_stack_01a"))
                    {
                        loottype = "Cocaine";
                        lootname = "coke";
                    }
                    if (loottype != "")
                    {
                        Displayhelp("Press ~INPUT_CONTEXT~ to start grabbing the " + lootname + ".");
                        if (Game.IsControlJustPressed(2, GTA.Control.Context))
                        {
                            // The NPCs are alerted only when canalert is true, they are not
                            // already alerted, and glassup is false. For example, vlp2 taken with
                            // meetingroomglass false alerts them, the same grab with the glass up
                            // stays quiet, and sideloot passes canalert false and never alerts.
                            if (canalert && !alerted && !glassup)
                            {
                                alertnpcs();
                                alerted = true;
                            }
                            // The table state is set to -2, which matches no case in the table
                            // switch, and createtablelootingscene takes over from here with the
                            // stack, its blip and the type. The player is made invincible for the
                            // grab, and table case 100 turns that off again.
                            cashtablelooting1index2 = -2;
                            createtablelootingscene(loot, lootblip, loottype);
                            Game.Player.Character.IsInvincible = true;
                        }
                    }
                }
            }
        }
    }
}
