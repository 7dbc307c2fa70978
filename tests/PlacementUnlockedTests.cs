/*
 * Checks that the plugin's Harmony transpilers on Fireplace and Smelter Awake and on Windmill
 * Start clear a piece's three placement limits and switch its WearNTear material from Stone to
 * Wood. The static constructor installs the plugin once for the whole run, and each test then
 * builds fresh game objects through Build.
 */
using System;
using System.Linq;
using HarmonyLib;
using UnityEngine;
using Xunit;
using Plugin = PlacementUnlocked.PlacementUnlocked;

public class PlacementUnlockedTests
{
    // The loader's part, once for the run: Harmony's patches hold for the whole process.
    static PlacementUnlockedTests() => new GameObject().AddComponent<Plugin>();

    static (Piece, WearNTear) Build<T>(bool withWearNTear = true) where T : Component, new()
    {
        var gameObject = new GameObject();
        var piece = gameObject.AddComponent<Piece>();
        // All three flags start true and the material starts as Stone, so the false flags and Wood
        // that the tests expect can only come from the patched code.
        piece.m_notOnFloor = piece.m_groundOnly = piece.m_notOnWood = true;
        WearNTear wearNTear = null;
        if (withWearNTear)
        {
            wearNTear = gameObject.AddComponent<WearNTear>();
            wearNTear.m_materialType = WearNTear.MaterialType.Stone;
        }
        gameObject.AddComponent<T>();
        // Unity runs Start before the first frame rather than during AddComponent, so the message
        // is what reaches Windmill's patched Start here.
        gameObject.SendMessage("Start");
        return (piece, wearNTear);
    }

    [Fact]
    public void AwakePatchesTheThreeMethodsUnderThePluginGuid()
    {
        foreach (var (type, name) in new[] { (typeof(Fireplace), "Awake"), (typeof(Smelter), "Awake"), (typeof(Windmill), "Start") })
        {
            var info = Harmony.GetPatchInfo(AccessTools.Method(type, name));
            Assert.Contains(Plugin.PluginGUID, info.Transpilers.Select(patch => patch.owner));
        }
    }

    [Fact]
    public void EachPatchedPieceIsUnlocked()
    {
        foreach (var (piece, wearNTear) in new[] { Build<Fireplace>(), Build<Smelter>(), Build<Windmill>() })
        {
            Assert.False(piece.m_notOnFloor || piece.m_groundOnly || piece.m_notOnWood);
            Assert.Equal(WearNTear.MaterialType.Wood, wearNTear.m_materialType);
        }
    }

    [Fact]
    public void APieceWithoutWearNTearThrows()
    {
        // A Fireplace built without a WearNTear must throw NullReferenceException inside Build
        // rather than be skipped quietly.
        Assert.Throws<NullReferenceException>(() => Build<Fireplace>(withWearNTear: false));
    }
}
