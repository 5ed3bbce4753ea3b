/*
 * Keeps outfits applied to the player ped and up to three companions by pushing fixed drawable and
 * texture choices to the game's component and prop natives. Each call runs two independent time
 * checks. The first is a burst window that reapplies everything on every call for 2000 ms after
 * outfittimer2. The second is a periodic refresh that reapplies everything once per 2000 ms,
 * tracked by outfittimer. Both read shared fields: the player's D0 to D14 and T0 to T14, the flags
 * ped1enabled to ped3enabled, and the arrays c1 to c3 and ct1 to ct3. When both checks pass in the
 * same call, every outfit is set twice.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using System.Windows.Forms;
using Control = GTA.Control;

namespace GTA6Heist
{
    public partial class GTA6Heist : Script
    {
        /// <summary>
        /// The player target comes in as the parameter, but the companion targets are always the
        /// fields ap, bp and cp. Passing a different ped here changes only the player section of
        /// each block.
        /// </summary>
        private void setOutfit(Ped ped)
        {
            // With outfittimer2 at 50000, every call made while GameTime is below 52000 reapplies
            // the full set, not just the first one. Nothing in this method changes outfittimer2,
            // so the window ends only as time passes.
            if (Game.GameTime < outfittimer2 + 2000)
            {
                // Player Outfits
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 0, D0, T0, 1);
                // Each call passes the ped, a component slot, a drawable, a texture and a palette
                // of 1. Slots 0 to 11 cover every component slot, and each is paired with the
                // matching numbered D and T field.
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 1, D1, T1, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 2, D2, T2, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 3, D3, T3, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 4, D4, T4, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 5, D5, T5, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 6, D6, T6, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 7, D7, T7, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 8, D8, T8, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 9, D9, T9, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 10, D10, T10, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 11, D11, T11, 1);
                // Props go through a separate native with its own slot numbering, so prop slots 0,
                // 1 and 2 take D12/T12, D13/T13 and D14/T14. The final 1 here is the attach flag,
                // not a palette.
                Function.Call(Hash.SET_PED_PROP_INDEX, ped, 0, D12, T12, 1);
                Function.Call(Hash.SET_PED_PROP_INDEX, ped, 1, D13, T13, 1);
                Function.Call(Hash.SET_PED_PROP_INDEX, ped, 2, D14, T14, 1);

                // Companion Outfits if enabled
                if (ped1enabled)
                {
                    // Companions use palette 2 where the player uses 1, and only their twelve
                    // components are set. No prop call is made for any companion. c1 and ct1 must
                    // each hold at least 12 entries, or the indexing throws.
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 0, c1[0], ct1[0], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 1, c1[1], ct1[1], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 2, c1[2], ct1[2], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 3, c1[3], ct1[3], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 4, c1[4], ct1[4], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 5, c1[5], ct1[5], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 6, c1[6], ct1[6], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 7, c1[7], ct1[7], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 8, c1[8], ct1[8], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 9, c1[9], ct1[9], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 10, c1[10], ct1[10], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 11, c1[11], ct1[11], 2);
                }

                // Each companion block is gated by its own flag, so any mix of the three can be
                // enabled. A disabled companion's arrays are never read, so they may be shorter or
                // unset.
                if (ped2enabled)
                {
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 0, c2[0], ct2[0], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 1, c2[1], ct2[1], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 2, c2[2], ct2[2], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 3, c2[3], ct2[3], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 4, c2[4], ct2[4], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 5, c2[5], ct2[5], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 6, c2[6], ct2[6], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 7, c2[7], ct2[7], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 8, c2[8], ct2[8], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 9, c2[9], ct2[9], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 10, c2[10], ct2[10], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 11, c2[11], ct2[11], 2);
                }

                // Same pattern for the third companion with c3 and ct3, again requiring at least
                // 12 entries in each array.
                if (ped3enabled)
                {
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 0, c3[0], ct3[0], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 1, c3[1], ct3[1], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 2, c3[2], ct3[2], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 3, c3[3], ct3[3], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 4, c3[4], ct3[4], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 5, c3[5], ct3[5], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 6, c3[6], ct3[6], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 7, c3[7], ct3[7], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 8, c3[8], ct3[8], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 9, c3[9], ct3[9], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 10, c3[10], ct3[10], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 11, c3[11], ct3[11], 2);
                }
            }

            // Apply outfits every 2 seconds
            if (Game.GameTime > outfittimer + 2000)
            {
                // The timer is reset before the outfits are applied, so the next refresh is
                // measured from this call. Example: with outfittimer at 10000, a call at 12001
                // fires, since the test is strictly greater and 12000 would not. It sets
                // outfittimer to 12001, so the next refresh needs GameTime above 14001. Because
                // the reset uses the current time rather than adding 2000, late calls push the
                // schedule back instead of catching up.
                outfittimer = Game.GameTime;
                // This refresh repeats the burst block's player calls exactly. A slot or field
                // change has to be made in both places, or the two paths will apply different
                // outfits.
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 0, D0, T0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 1, D1, T1, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 2, D2, T2, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 3, D3, T3, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 4, D4, T4, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 5, D5, T5, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 6, D6, T6, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 7, D7, T7, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 8, D8, T8, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 9, D9, T9, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 10, D10, T10, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 11, D11, T11, 1);
                // Props are refreshed along with components on this path too, using the same three
                // prop slots and attach flag as above.
                Function.Call(Hash.SET_PED_PROP_INDEX, ped, 0, D12, T12, 1);
                Function.Call(Hash.SET_PED_PROP_INDEX, ped, 1, D13, T13, 1);
                Function.Call(Hash.SET_PED_PROP_INDEX, ped, 2, D14, T14, 1);

                // Companion outfits again
                if (ped1enabled)
                {
                    // The companion refresh mirrors the burst block, with the same palette 2 and
                    // the same 12-entry requirement on c1 and ct1.
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 0, c1[0], ct1[0], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 1, c1[1], ct1[1], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 2, c1[2], ct1[2], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 3, c1[3], ct1[3], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 4, c1[4], ct1[4], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 5, c1[5], ct1[5], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 6, c1[6], ct1[6], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 7, c1[7], ct1[7], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 8, c1[8], ct1[8], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 9, c1[9], ct1[9], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 10, c1[10], ct1[10], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 11, c1[11], ct1[11], 2);
                }

                // The second companion's refresh reads c2 and ct2 only while ped2enabled is true,
                // matching its burst block.
                if (ped2enabled)
                {
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 0, c2[0], ct2[0], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 1, c2[1], ct2[1], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 2, c2[2], ct2[2], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 3, c2[3], ct2[3], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 4, c2[4], ct2[4], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 5, c2[5], ct2[5], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 6, c2[6], ct2[6], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 7, c2[7], ct2[7], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 8, c2[8], ct2[8], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 9, c2[9], ct2[9], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 10, c2[10], ct2[10], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 11, c2[11], ct2[11], 2);
                }

                if (ped3enabled)
                {
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 0, c3[0], ct3[0], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 1, c3[1], ct3[1], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 2, c3[2], ct3[2], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 3, c3[3], ct3[3], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 4, c3[4], ct3[4], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 5, c3[5], ct3[5], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 6, c3[6], ct3[6], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 7, c3[7], ct3[7], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 8, c3[8], ct3[8], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 9, c3[9], ct3[9], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 10, c3[10], ct3[10], 2);
                    // This is the last component slot for the third companion. The method then
                    // returns with no result; apart from game state, its only lasting effect is
                    // the updated outfittimer.
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 11, c3[11], ct3[11], 2);
                }
            }
        }
    }
}
