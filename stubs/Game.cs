// Stand-in for the game's classes that the plug-in reads and patches: their fields and their
// Awake or Start, with none of the game's logic.
using UnityEngine;

public class Piece : MonoBehaviour
{
    public bool m_notOnFloor;
    public bool m_groundOnly;
    public bool m_notOnWood;
}

public class WearNTear : MonoBehaviour
{
    public enum MaterialType { Wood, Stone }

    public MaterialType m_materialType;
}

public class Fireplace : MonoBehaviour
{
    void Awake() { }
}

public class Smelter : MonoBehaviour
{
    void Awake() { }
}

public class Windmill : MonoBehaviour
{
    void Start() { }
}
