// Stand-in for the minimap asset: the two components the game references, with nothing drawn.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour { }
public class bl_MMCompass : MonoBehaviour { }
