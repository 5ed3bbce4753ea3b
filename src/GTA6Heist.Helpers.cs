/*
 * Helper members of the heist script. They turn the eight fingerprint-puzzle indices into slice
 * texture names, reset that puzzle to a fixed layout, draw the puzzle and timer sprites, spawn
 * peds, props, vehicles and blips into the class's shared lists, and tear those lists down again.
 * Spawn helpers also leave their newest result in a field (tped, objblip, temproprdr, temprop),
 * which callers read straight after the call, as clearall does with tped and objblip. The two
 * looting methods and simpleanimation only copy their arguments into fields and set starting
 * counter values; they play no animation themselves. clear removes the per-stage entities, while
 * clearall also resets the heist state and rebuilds the starting scene.
 */
using System.Collections.Generic;
using GTA;
using GTA.Math;
using GTA.Native;
using System.Drawing;
using System.Windows.Forms;

namespace GTA6Heist
{
    public partial class GTA6Heist : Script
    {
        /// <summary>
        /// Maps each index field hackone to hackeight onto the matching name in cayos1 to cayos8,
        /// where index n picks slice number n + 1. For example, hackthree = 0 gives slice_01 and
        /// hackone = 7 gives slice_08. An index outside 0 to 7 matches no branch, so that cayos
        /// field keeps its previous name.
        /// </summary>
        private void selectslices()
        {
            if (hackone == 0)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hackone == 1)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hackone == 2)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hackone == 3)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hackone == 4)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hackone == 5)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hackone == 6)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hackone == 7)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
            // Second slot, mapped the same way. Each slot is handled on its own, so nothing here
            // stops two slots from holding the same slice name.
            if (hacktwo == 0)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hacktwo == 1)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hacktwo == 2)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hacktwo == 3)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hacktwo == 4)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hacktwo == 5)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hacktwo == 6)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hacktwo == 7)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
            // Third slot, with the same index-to-slice rule as the slots above.
            if (hackthree == 0)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hackthree == 1)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hackthree == 2)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hackthree == 3)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hackthree == 4)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hackthree == 5)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hackthree == 6)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hackthree == 7)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
            if (hackfour == 0)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hackfour == 1)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hackfour == 2)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hackfour == 3)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hackfour == 4)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hackfour == 5)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hackfour == 6)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hackfour == 7)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
            if (hackfive == 0)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hackfive == 1)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hackfive == 2)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hackfive == 3)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hackfive == 4)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hackfive == 5)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hackfive == 6)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hackfive == 7)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
            if (hacksix == 0)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hacksix == 1)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hacksix == 2)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hacksix == 3)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hacksix == 4)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hacksix == 5)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hacksix == 6)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hacksix == 7)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
            if (hackseven == 0)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hackseven == 1)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hackseven == 2)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hackseven == 3)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hackseven == 4)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hackseven == 5)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hackseven == 6)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hackseven == 7)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
            // Last slot. After this, all eight names reflect the current indices, except for any
            // index that was out of range.
            if (hackeight == 0)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hackeight == 1)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hackeight == 2)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hackeight == 3)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hackeight == 4)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hackeight == 5)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hackeight == 6)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hackeight == 7)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
        }

        /// <summary>
        /// Puts the puzzle into one fixed starting arrangement and resets the sprite anchor. The
        /// names assigned below agree with what selectslices would derive from these indices:
        /// hackone = 1 gives slice_02, hacktwo = 4 gives slice_05 and hackeight = 5 gives slice_06.
        /// Calling selectslices right afterwards therefore changes nothing.
        /// </summary>
        private void defaulthack()
        {
            hackeight = 5;
            hackseven = 7;
            hacksix = 6;
            hackfive = 3;
            hackfour = 2;
            hackthree = 0;
            hacktwo = 4;
            hackone = 1;
            // These two values anchor every cayobar sprite. Bar 1 is drawn at (0.326, 0.358) and
            // bar 8 at y = 0.358 + 0.329 = 0.687.
            spriteXselect = 0.326f;
            spriteYselect = 0.358f;
            cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
        }

        /// <summary>
        /// Deletes the peds in pedlist and the props in proplist, removes the blips in objblips,
        /// and then empties those three lists. allies, interiorpeds, the vehicle lists and the
        /// second prop and blip lists are left untouched here.
        /// </summary>
        private void clear()
        {
            foreach (Ped p in pedlist)
            {
                // Existence is checked first, so handles to entities the game has already removed
                // are skipped instead of being deleted again.
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            foreach (Prop prop in proplist)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, prop))
                {
                    prop.Delete();
                }
            }
            foreach (Blip b in objblips)
            {
                if (Function.Call<bool>(Hash.DOES_BLIP_EXIST, b))
                {
                    b.Remove();
                }
            }
            // The lists are emptied only after every loop has finished, because clearing a List
            // during a foreach over it throws.
            pedlist.Clear();
            proplist.Clear();
            objblips.Clear();
            // Resets mai2 to 1 and tii to -1. clearall sets tii to the same value.
            mai2 = 1;
            tii = -1;
        }

        /// <summary>
        /// When inorout is true the screen fades in; when it is false the screen fades out. Both
        /// take time in milliseconds.
        /// </summary>
        private void fade(bool inorout, int time)
        {
            if (inorout == true)
            {
                Game.FadeScreenIn(time);
            }
            else
            {
                Game.FadeScreenOut(time);
            }
        }

        /// <summary>
        /// Stores the position, rotation, animation dictionary and the ped and prop clip names,
        /// then sets simpleanim to 0. A prop is spawned only when delsimpphone and dualanim are
        /// true and pae is false. That prop goes into temprop, not proplist, so neither clear nor
        /// clearall deletes it. The second-stage clip names are stored even when twostage is false.
        /// </summary>
        private void simpleanimation(Vector3 pos, Vector3 rot, string animindex, string panim, string proanim, string modelname, bool twostage, string proanim2, string panim2)
        {
            twostageanim = twostage;
            sapos = pos;
            sarot = rot;
            animindexi = animindex;
            panimi = panim;
            proanimi = proanim;
            if (delsimpphone == true && dualanim == true && !pae)
            {
                var model = new Model(modelname);
                model.Request(10000);
                if (model.IsValid && model.IsInCdImage)
                {
                    // Request only starts streaming, so this loop keeps the script waiting in 50
                    // ms steps until the model is loaded.
                    while (!model.IsLoaded)
                        Wait(50);
                    var prop = World.CreateProp(model, pos, rot, false, false);
                    // The prop is frozen and has no collision, so it stays exactly at pos and
                    // nothing can push it during the animation.
                    prop.FreezePosition = true;
                    prop.HasCollision = false;
                    temprop = prop;
                }
            }
            proanimi2 = proanim2;
            panimi2 = panim2;
            simpleanim = 0;
        }

        /// <summary>
        /// Acts on tped, which is the ped most recently created by spawnpedtolist, so it must be
        /// called right after that spawn. It zeroes the flee attributes and turns on combat
        /// attribute 17. The final native is called by raw hash with tped and true.
        /// </summary>
        private void blockflee()
        {
            Function.Call(Hash.SET_PED_FLEE_ATTRIBUTES, tped, 0, 0);
            Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, tped, 17, 1);
            Function.Call(Hash.SET_PED_FLEE_ATTRIBUTES, tped, 0, 0);
            Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, tped, 17, 1);
            Function.Call((Hash)0x9F8AA94D6D97DBF4, tped, true);
        }

        /// <summary>
        /// Records the trolley prop, its blip, the loot type and the prop's current position. It
        /// then marks the trolley scene active with tl1i starting at 20, exittable false and
        /// lootcam true. indexnumber is kept twice, in lindexnumber and in lindexphasenum.
        /// </summary>
        private void createtrollylootingscene(Prop loot, Blip blip, string type, int indexnumber)
        {
            loottpos = loot.Position;
            lindexnumber = indexnumber;
            exittable = false;
            lootcam = true;
            vaultcontstring = type;
            vaultt1prop = loot;
            vaultt1blip = blip;
            lindexphasenum = indexnumber;
            trolleylooting1active = true;
            tl1i = 20;
        }

        /// <summary>
        /// Stores the table prop, its blip and the loot type, and picks the grab dictionary and
        /// clip. Only the exact string "Gold" selects the gold set; any other value, including null
        /// or a different case, falls back to cash.
        /// </summary>
        private void createtablelootingscene(Prop loot, Blip blip, string type)
        {
            cashprop2 = loot;
            cashtable1blip2 = blip;
            textlooting = type;
            if (type == "Gold")
            {
                cashorgoldanimtable21 = "anim@scripted@heist@ig1_table_grab@gold@male@";
                cashorgoldanimtable22 = "grab_gold";
            }
            else
            {
                cashorgoldanimtable21 = "anim@scripted@heist@ig1_table_grab@cash@male@";
                cashorgoldanimtable22 = "grab_cash";
            }
            // This only starts loading the chosen dictionary; nothing here waits for the load to
            // finish.
            Function.Call(Hash.REQUEST_ANIM_DICT, cashorgoldanimtable21);
            exittable = false;
            lootcam = true;
            // Sets the table-looting counter to 30 and switches the loot camera on.
            cashtablelooting1index2 = 30;
        }

        /// <summary>
        /// Ends a heist run and restores the starting state. It resets the vault door, the state
        /// fields and the wanted-music flag, deletes every tracked ped, prop and vehicle, removes
        /// the objblips blips and empties all lists. Then it respawns the investor with their car
        /// and recreates the office blip.
        /// </summary>
        private void clearall()
        {
            iint = 0;
            if (propexist(vdoor))
            {
                // The vault door's yaw is set back to -90, but only if the door prop still exists.
                vdoor.Rotation = new Vector3(0, 0, -90);
            }
            heistactive = false;
            tii = -1;
            mai = 1;
            hei = -1;
            // Clearing the WantedMusicDisabled audio flag lets wanted music play again.
            Function.Call(Hash.SET_AUDIO_FLAG, "WantedMusicDisabled", false);
            wnt = -1;
            initb = false;
            foreach (Ped p in interiorpeds)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            foreach (Ped p in hostagepeds)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            foreach (Ped p in pedlist)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            foreach (Ped p in allies)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, p))
                {
                    p.Delete();
                }
            }
            foreach (Blip b in objblips)
            {
                if (Function.Call<bool>(Hash.DOES_BLIP_EXIST, b))
                {
                    b.Remove();
                }
            }
            foreach (Prop prop in proplist)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, prop))
                {
                    prop.Delete();
                }
            }
            // proplist is emptied here and again further down. Both calls are harmless once the
            // list is empty.
            proplist.Clear();
            foreach (Prop prop in proplist2)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, prop))
                {
                    prop.Delete();
                }
            }
            foreach (Vehicle vehl in vehlist)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, vehl))
                {
                    vehl.Delete();
                }
            }
            foreach (Vehicle vehl in vehlist2)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, vehl))
                {
                    vehl.Delete();
                }
            }
            depolist.Clear();
            allies.Clear();
            proplist2.Clear();
            // Triggers this music event to stop the heist music track.
            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "HEI4_FIN_STOP_MUSIC");
            wantsave = 0;
            interiorpeds.Clear();
            hostagepeds.Clear();
            pedlist.Clear();
            objblips.Clear();
            objblips2.Clear();
            proplist.Clear();
            proplist2.Clear();
            vehlist.Clear();
            vehlist2.Clear();
            // These spawns run only after every deletion loop and list Clear. If they ran earlier,
            // the new vehicle and investor would be deleted along with the rest; run here, they
            // stay tracked in vehlist2 and pedlist.
            spawnvehicle2("astrale", new Vector3(-948.0685f, -175.4611f, 41.2914f), new Vector3(0f, 0f, 137.646f), VehicleLockStatus.Unlocked);
            spawnpedtolist("a_m_y_business_01", new Vector3(-946.52f, -175.81f, 41.88f), 225.15f, false, false, WeaponHash.Unarmed, false, true);
            // tped is the ped that spawnpedtolist just created. If the model failed to load, tped
            // still points at whatever ped was spawned before.
            investor = tped;
            tped.AddBlip();
            tped.CurrentBlip.Sprite = (BlipSprite)480;
            tped.CurrentBlip.Color = BlipColor.Blue;
            tped.Task.UseMobilePhone();
            haskeys = false;
            tped.CurrentBlip.Name = "Rockstar Investor (Silent Approach)";
            investoridtaken = false;
            tped.CurrentBlip.IsShortRange = true;
            // The previous office blip is removed first, so repeated clearall calls do not stack
            // duplicate blips.
            if (blipexist(officeblip))
            {
                officeblip.Remove();
            }
            // The new blip is also added to objblips, so the next clear or clearall removes it.
            // officeblip keeps its own handle taken from objblip.
            spawnblip(new Vector3(-1081.7f, -260.7f, 37.8f), "Rockstar Games Office", 809, BlipColor.Yellow, true, false, false, objblips);
            officeblip = objblip;
        }

        /// <summary>
        /// Spawns a prop into the list the caller supplies and also leaves it in temproprdr. If the
        /// model is invalid or not in the CD image, nothing is created and temproprdr keeps its old
        /// value.
        /// </summary>
        private void spawnproptolistrdr(string modelname, Vector3 pos, Vector3 rot, bool freeze, bool collision, List<Prop> list)
        {
            var model = new Model(modelname);
            model.Request(10000);
            if (model.IsValid && model.IsInCdImage)
            {
                while (!model.IsLoaded)
                    Wait(50);
                var prop = World.CreateProp(model, pos, rot, false, false);
                prop.FreezePosition = freeze;
                prop.HasCollision = collision;
                temproprdr = prop;
                list.Add(prop);
            }
        }

        /// <summary>
        /// Creates the prop at the parent's position and rotation, then attaches it to bone 0 of
        /// the parent. offset and rot are applied relative to the parent. The attached prop is
        /// always added to proplist, so clear removes it together with the other stage props.
        /// </summary>
        private void spawnattatchedprop(string modelname, Vector3 offset, Vector3 rot, Prop parent)
        {
            var model = new Model(modelname);
            model.Request(10000);
            if (model.IsValid && model.IsInCdImage)
            {
                while (!model.IsLoaded)
                    Wait(50);
                var prop = World.CreateProp(model, parent.Position, parent.Rotation, false, false);
                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, prop, parent, 0, offset.X, offset.Y, offset.Z, rot.X, rot.Y, rot.Z, false, false, true, false, 2, true);
                proplist.Add(prop);
            }
        }

        /// <summary>
        /// Creates a ped facing heading and gives it the weapon with 999 rounds. Every ped goes
        /// into pedlist and the newest one is left in tped. Allies are also added to allies, which
        /// clearall deletes but clear does not.
        /// </summary>
        private void spawnpedtolist(string modelname, Vector3 pos, float heading, bool ally, bool enemy, WeaponHash weapon, bool invincible, bool blockevents)
        {
            var model = new Model(modelname);
            model.Request(10000);
            if (model.IsValid && model.IsInCdImage)
            {
                while (!model.IsLoaded)
                    Wait(50);
                var ped = World.CreatePed(model, pos, heading);
                ped.Weapons.Give(weapon, 999, true, true);
                if (ally)
                {
                    // The relationship group is the hash of the name stored in allyrel.
                    ped.RelationshipGroup = Game.GenerateHash(allyrel);
                    allies.Add(ped);
                }
                if (invincible)
                {
                    ped.IsInvincible = true;
                }
                if (blockevents)
                {
                    // Blocking non-temporary events keeps the ped on its assigned tasks instead of
                    // reacting to world events such as gunfire.
                    Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, ped, true);
                }
                tped = ped;
                pedlist.Add(ped);
            }
        }

        /// <summary>
        /// Spawns a vehicle tracked in vehlist2 with the given lock status. If the model is
        /// invalid, nothing is created.
        /// </summary>
        private void spawnvehicle2(string modelname, Vector3 pos, Vector3 rot, VehicleLockStatus lockstatus)
        {
            var model = new Model(modelname);
            model.Request(10000);
            if (model.IsValid && model.IsInCdImage)
            {
                while (!model.IsLoaded)
                    Wait(50);
                // CreateVehicle accepts only a heading, so rot.Z is passed here and the full
                // rotation is applied on the next line.
                var veh = World.CreateVehicle(model, pos, rot.Z);
                veh.Rotation = rot;
                veh.LockStatus = lockstatus;
                vehlist2.Add(veh);
            }
        }

        /// <summary>
        /// Creates a map blip with the given sprite id, colour, name, short-range flag and route
        /// flag, and always stores it in objblip. It is added to list only when addtolist is true;
        /// otherwise objblip is the only handle the class keeps to it.
        /// </summary>
        private void spawnblip(Vector3 pos, string name, int sprite, BlipColor color, bool shortrange, bool route, bool addtolist, List<Blip> list)
        {
            var blip = World.CreateBlip(pos);
            blip.Sprite = (BlipSprite)sprite;
            blip.Color = color;
            blip.Name = name;
            blip.IsShortRange = shortrange;
            blip.ShowRoute = route;
            objblip = blip;
            if (addtolist)
            {
                list.Add(blip);
            }
        }

        /// <summary>
        /// Shows text as a help message. The format and the text component must be set before the
        /// display call, so these three calls have to stay in this order.
        /// </summary>
        private void Displayhelp(string text)
        {
            Function.Call(Hash._SET_TEXT_COMPONENT_FORMAT, "STRING");
            Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, text);
            Function.Call(Hash._DISPLAY_HELP_TEXT_FROM_STRING_LABEL, 0, 0, 1, -1);
        }

        /// <summary>
        /// When on is true, component slot 5 of the player's character is set to drawable 45; when
        /// it is false, it goes back to drawable 0. The texture and palette are 0 in both cases.
        /// </summary>
        private void eqbag(bool on)
        {
            if (on)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 5, 45, 0, 0);
            }
            else
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 5, 0, 0, 0);
            }
        }

        /// <summary>
        /// Draws the texture full screen, centred at (0.5, 0.5) with size 1 x 1, untinted and fully
        /// opaque. A drawn sprite lasts one frame, so this has to be called every tick, and the
        /// dictionary is requested again on each call.
        /// </summary>
        private void Backroundcayohacking(string dict, string texture)
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dict, true);
            Function.Call(Hash.DRAW_SPRITE, dict, texture, 0.5f, 0.5f, 1.0f, 1.0f, 0.0f, 255, 255, 255, 255);
        }

        /// <summary>
        /// Draws a 0.17 x 0.047 bar at the anchor, tinted by color. cayobar2 to cayobar8 are
        /// identical except that y moves down one bar height per row, so bar n sits at
        /// spriteYselect + 0.047 × (n − 1). For example, bar 4 is at +0.141, which gives a column
        /// of touching bars.
        /// </summary>
        private void cayobar1(string dict, string texture, Color color)
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dict, true);
            Function.Call(Hash.DRAW_SPRITE, dict, texture, spriteXselect, spriteYselect, 0.17f, 0.047f, 0.0f, (int)color.R, (int)color.G, (int)color.B, 255);
        }

        /// <summary>
        /// Row 2, one bar height (0.047) below bar 1.
        /// </summary>
        private void cayobar2(string dict, string texture, Color color)
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dict, true);
            Function.Call(Hash.DRAW_SPRITE, dict, texture, spriteXselect, spriteYselect + 0.047f, 0.17f, 0.047f, 0.0f, (int)color.R, (int)color.G, (int)color.B, 255);
        }

        /// <summary>
        /// Row 3, at an offset of 2 × 0.047 = 0.094.
        /// </summary>
        private void cayobar3(string dict, string texture, Color color)
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dict, true);
            Function.Call(Hash.DRAW_SPRITE, dict, texture, spriteXselect, spriteYselect + 0.094f, 0.17f, 0.047f, 0.0f, (int)color.R, (int)color.G, (int)color.B, 255);
        }

        /// <summary>
        /// Row 4, at an offset of 3 × 0.047 = 0.141.
        /// </summary>
        private void cayobar4(string dict, string texture, Color color)
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dict, true);
            Function.Call(Hash.DRAW_SPRITE, dict, texture, spriteXselect, spriteYselect + 0.141f, 0.17f, 0.047f, 0.0f, (int)color.R, (int)color.G, (int)color.B, 255);
        }

        /// <summary>
        /// Row 5, at an offset of 4 × 0.047 = 0.188.
        /// </summary>
        private void cayobar5(string dict, string texture, Color color)
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dict, true);
            Function.Call(Hash.DRAW_SPRITE, dict, texture, spriteXselect, spriteYselect + 0.188f, 0.17f, 0.047f, 0.0f, (int)color.R, (int)color.G, (int)color.B, 255);
        }

        /// <summary>
        /// Row 6, at an offset of 5 × 0.047 = 0.235.
        /// </summary>
        private void cayobar6(string dict, string texture, Color color)
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dict, true);
            Function.Call(Hash.DRAW_SPRITE, dict, texture, spriteXselect, spriteYselect + 0.235f, 0.17f, 0.047f, 0.0f, (int)color.R, (int)color.G, (int)color.B, 255);
        }

        /// <summary>
        /// Row 7, at an offset of 6 × 0.047 = 0.282.
        /// </summary>
        private void cayobar7(string dict, string texture, Color color)
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dict, true);
            Function.Call(Hash.DRAW_SPRITE, dict, texture, spriteXselect, spriteYselect + 0.282f, 0.17f, 0.047f, 0.0f, (int)color.R, (int)color.G, (int)color.B, 255);
        }

        /// <summary>
        /// Row 8, at an offset of 7 × 0.047 = 0.329, which is the lowest bar in the column.
        /// </summary>
        private void cayobar8(string dict, string texture, Color color)
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dict, true);
            Function.Call(Hash.DRAW_SPRITE, dict, texture, spriteXselect, spriteYselect + 0.329f, 0.17f, 0.047f, 0.0f, (int)color.R, (int)color.G, (int)color.B, 255);
        }

        /// <summary>
        /// Draws the texture in a fixed box centred at (0.674, 0.522), 0.2 wide and 0.376 high,
        /// untinted. It does not depend on the sprite anchor.
        /// </summary>
        private void bigprint(string dict, string texture)
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dict, true);
            Function.Call(Hash.DRAW_SPRITE, dict, texture, 0.674f, 0.522f, 0.2f, 0.376f, 0.0f, 255, 255, 255, 255);
        }

        /// <summary>
        /// Draws the all_black_bg panel from the timerbars dictionary centred at x 0.9 and the
        /// caller's y, 0.15 wide and 0.035 high. Alpha 180 keeps it partly see-through.
        /// </summary>
        private void TakeDrawSprite(float y)
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "timerbars", true);
            Function.Call(Hash.DRAW_SPRITE, "timerbars", "all_black_bg", 0.9f, y, 0.15f, 0.035f, 0.0f, 255, 255, 255, 180);
        }
    }
}
