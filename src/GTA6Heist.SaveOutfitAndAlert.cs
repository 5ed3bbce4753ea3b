/*
 * Reads a ped's clothing into the class's D and T fields, wraps the native existence checks for
 * entities and blips, and escalates a detected heist. The escalation shows a notice, stops
 * copped's tasks, sets iint 30 seconds past the current game time, raises the wanted level to 5,
 * makes hostagepeds cower and sends coppeds to fight the player.
 */
using GTA;
using GTA.Native;

using System.Windows.Forms;
namespace GTA6Heist
{
	    public partial class GTA6Heist : Script
    {
		#region Saving Peds
		/// <summary>
		/// Component slots 0 to 11 go to D0–D11 and T0–T11, and prop anchors 0 to 2 go to D12–D14
		/// and T12–T14, so each D value pairs with the T value of the same number.
		/// </summary>
		private void saveOutfit(Ped ped)
		{

			#region D
			// Drawables
			D0 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 0);
			D1 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 1);
			D2 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 2);
			D3 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 3);
			D4 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 4);
			D5 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 5);
			D6 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 6);
			D7 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 7);
			D8 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 8);
			D9 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 9);
			D10 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 10);
			D11 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, 11);

			// Props
			D12 = Function.Call<int>(Hash.GET_PED_PROP_INDEX, ped, 0);
			D13 = Function.Call<int>(Hash.GET_PED_PROP_INDEX, ped, 1);
			D14 = Function.Call<int>(Hash.GET_PED_PROP_INDEX, ped, 2);
			#endregion
			#region T
			//Textures
			T0 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 0);
			T1 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 1);
			T2 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 2);
			T3 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 3);
			T4 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 4);
			T5 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 5);
			T6 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 6);
			T7 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 7);
			T8 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 8);
			T9 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 9);
			T10 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 10);
			T11 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, 11);

			//Prop textures
			T12 = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, ped, 0);
			T13 = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, ped, 1);
			T14 = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, ped, 2);
			#endregion
		}
		#endregion
		#region Checking If Existing
		/// <summary>
		/// Both helpers return the native result unchanged.
		/// </summary>
		private bool propexist(Entity entity) { if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, entity)) { return true; } else { return false; } }
		private bool blipexist(Blip blip) { if (Function.Call<bool>(Hash.DOES_BLIP_EXIST, blip)) { return true; } else { return false; } }

		#endregion
		#region Alert NPCS
		private void alertnpcs()
		{
			UI.ShowHelpMessage("You were detected. Police are on their way.", 8000);
			// Every ped access below is guarded by propexist, so peds in the lists that no longer
			// exist are skipped rather than given tasks.
			if (propexist(copped))
			{
				copped.Task.ClearAllImmediately();
			}
			// iint is set 30000 ms past the current game time, so for a GameTime of 120000 it
			// becomes 150000.
			iint = Game.GameTime + 30000;
			Game.Player.WantedLevel = 5;
			foreach (Ped ped in hostagepeds)
			{
				if (propexist(ped))
				{
					// A duration of -1 keeps the cower task running with no time limit.
					ped.Task.Cower(-1);
				}
			}



			foreach (Ped ped in coppeds)
			{
				if (propexist(ped))
				{
					// Only unarmed peds are switched to a pistol, and a ped already holding a
					// weapon keeps it before being told to fight.
					if (ped.Weapons.Current.Hash == WeaponHash.Unarmed)
					{
						ped.Weapons.Select(WeaponHash.Pistol);
					}
					ped.Task.FightAgainst(Game.Player.Character);
				}
			}
		}
		#endregion
	}

}
