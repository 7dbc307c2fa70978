/*
 * Prepends IL to Fireplace.Awake that clears three placement restrictions on the object's Piece
 * component and sets its WearNTear material type to 0. It emits the reflection handles that
 * PlacementUnlocked resolves in its static constructor.
 */
using HarmonyLib;
using System.Collections.Generic;
using System.Reflection.Emit;

namespace PlacementUnlocked
{
    [HarmonyPatch(typeof(Fireplace))]
    [HarmonyPatch("Awake")]
    public class Fireplace_Patch
    {
        static IEnumerable<CodeInstruction> Transpiler(IEnumerable<CodeInstruction> instructions)
        {
            var codes = new List<CodeInstruction>(instructions);
            // Each Stfld pops both the object and the value, so Dup keeps a Piece reference for
            // the next store. The third store uses up the last copy, so the stack is empty again
            // when the original body starts.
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
            // Inserting at index 0 runs this code before any original instruction. Both
            // GetComponent calls must find a component, or Stfld throws on a null target.
            codes.InsertRange(0, unlock);
            return codes;
        }
    }
}
