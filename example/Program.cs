// Plays the host's part: the loader adds the plug-in, whose Awake applies the patches; then the
// game builds each piece and Unity runs its Awake (Fireplace, Smelter) or Start (Windmill).
using System;
using System.Linq;
using UnityEngine;

new GameObject().AddComponent<PlacementUnlocked.PlacementUnlocked>();
Show<Fireplace>();
Show<Smelter>();
Show<Windmill>();

static void Show<T>() where T : Component, new()
{
    var gameObject = new GameObject();
    var piece = gameObject.AddComponent<Piece>();
    piece.m_notOnFloor = piece.m_groundOnly = piece.m_notOnWood = true;
    var wearNTear = gameObject.AddComponent<WearNTear>();
    wearNTear.m_materialType = WearNTear.MaterialType.Stone;
    object[] State() => new object[] { piece.m_notOnFloor, piece.m_groundOnly, piece.m_notOnWood, wearNTear.m_materialType };
    var before = State();
    gameObject.AddComponent<T>();
    gameObject.SendMessage("Start");
    var after = State();
    var names = new[] { "m_notOnFloor", "m_groundOnly", "m_notOnWood", "m_materialType" };
    Console.WriteLine($"{typeof(T).Name}: " + string.Join(", ", names.Select((name, i) => $"{name} {before[i]} -> {after[i]}")));
}
