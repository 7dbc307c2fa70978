/*
 * Prepends IL to Windmill.Start that lifts the Piece placement restrictions on floor, ground and
 * wood and stores 0 as the WearNTear material type. It uses the same instruction sequence as the
 * Fireplace and Smelter patches, with handles taken from PlacementUnlocked.
 */
using HarmonyLib;
using System.Collections.Generic;
using System.Reflection.Emit;

namespace PlacementUnlocked
{
    [HarmonyPatch(typeof(Windmill))]
    [HarmonyPatch("Start")]
    public class Windmill_Patch
    {
        static IEnumerable<CodeInstruction> Transpiler(IEnumerable<CodeInstruction> instructions)
        {
            var codes = new List<CodeInstruction>(instructions);
            // Dup is needed because each Stfld pops its target. The Piece is fetched once and
            // duplicated for the first two stores, while the third store consumes it. WearNTear is
            // then fetched separately for its single store.
            var unlock = new List<CodeInstruction>
            {
                new CodeInstruction(OpCodes.Ldarg_0),
                new CodeInstruction(OpCodes.Call, PlacementUnlocked.getComponentPiece),
                new CodeInstruction(OpCodes.Dup),
                new CodeInstruction(OpCodes.Ldc_I4_0),
                new CodeInstruction(OpCodes.Stfld, PlacementUnlocked.notOnFloorField),
                new CodeInstruction(OpCodes.Dup),
                new CodeInstruction(OpCodes.Ldc_I4_0),
                new CodeInstruction(OpCodes.Stfld, PlacementUnlocked.groundOnlyField),
                new CodeInstruction(OpCodes.Ldc_I4_0),
                new CodeInstruction(OpCodes.Stfld, PlacementUnlocked.notOnWoodField),
                new CodeInstruction(OpCodes.Ldarg_0),
                new CodeInstruction(OpCodes.Call, PlacementUnlocked.getComponentWearNTear),
                new CodeInstruction(OpCodes.Ldc_I4_0),
                new CodeInstruction(OpCodes.Stfld, PlacementUnlocked.materialTypeField)
            };
            // The block goes in front of everything, so Start sees the cleared flags. A null
            // component from either GetComponent call makes the inserted Stfld throw.
            codes.InsertRange(0, unlock);
            return codes;
        }
    }
}
