/*
 * Prepends IL to Smelter.Awake that sets the Piece component's not-on-floor, ground-only and
 * not-on-wood flags to false and writes 0 into the WearNTear material type. It builds on the
 * shared reflection handles held by PlacementUnlocked.
 */
using HarmonyLib;
using System.Collections.Generic;
using System.Reflection.Emit;

namespace PlacementUnlocked
{
    [HarmonyPatch(typeof(Smelter))]
    [HarmonyPatch("Awake")]
    public class Smelter_Patch
    {
        static IEnumerable<CodeInstruction> Transpiler(IEnumerable<CodeInstruction> instructions)
        {
            var codes = new List<CodeInstruction>(instructions);
            // Each Ldc_I4_0 pushes the value for a bool field as false. The Piece reference is
            // duplicated twice because every Stfld consumes its target, and only the last store
            // may take the final copy.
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
            // The original instructions are kept unchanged after the inserted block. The object
            // needs both a Piece and a WearNTear component, since a missing one leaves null for
            // Stfld.
            codes.InsertRange(0, unlock);
            return codes;
        }
    }
}
