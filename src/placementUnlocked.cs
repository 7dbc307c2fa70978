/*
 * A BepInEx plugin whose static constructor resolves the generic GetComponent methods and field
 * handles that the transpilers emit. Awake then applies every Harmony patch in the assembly. Type
 * initialization finishes before Awake runs, so the handles are set before PatchAll invokes any
 * transpiler.
 */
using BepInEx;
using HarmonyLib;
using System;
using System.Reflection;
using UnityEngine;
using System.Reflection.Emit;

namespace PlacementUnlocked
{
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    public class PlacementUnlocked : BaseUnityPlugin
    {
        public const string PluginGUID = "WELTERIX.PlacementUnlocked";
        public const string PluginName = "WELTERIX PlacementUnlocked";
        public const string PluginVersion = "1.0.0.0";

        /// <summary>
        /// This holds the open generic Component.GetComponent&lt;T&gt;(). It is kept only so it can
        /// be closed over Piece and WearNTear.
        /// </summary>
        public static MethodInfo getComponentMethodInfo;
        public static MethodInfo getComponentPiece;
        public static MethodInfo getComponentWearNTear;
        public static FieldInfo notOnFloorField;
        public static FieldInfo groundOnlyField;
        public static FieldInfo notOnWoodField;
        public static FieldInfo materialTypeField;





        void Awake()
            {
            // PatchAll finds the classes marked with HarmonyPatch and runs their transpilers at
            // this point.
            new Harmony(PluginGUID).PatchAll(Assembly.GetExecutingAssembly());
            }

        static PlacementUnlocked()
            {
            // With Type.EmptyTypes, GetMethod selects the parameterless overload, which excludes
            // GetComponent(Type) and GetComponent(string).
            getComponentMethodInfo = typeof(Component).GetMethod("GetComponent", Type.EmptyTypes);
            getComponentPiece = getComponentMethodInfo.MakeGenericMethod(typeof(Piece));
            getComponentWearNTear = getComponentMethodInfo.MakeGenericMethod(typeof(WearNTear));
            // nameof ties each lookup to the real field. GetField with no binding flags only finds
            // public fields, which these are.
            notOnFloorField = typeof(Piece).GetField(nameof(Piece.m_notOnFloor));
            groundOnlyField = typeof(Piece).GetField(nameof(Piece.m_groundOnly));
            notOnWoodField = typeof(Piece).GetField(nameof(Piece.m_notOnWood));
            materialTypeField = typeof(WearNTear).GetField(nameof(WearNTear.m_materialType));
            }
        }
    }
