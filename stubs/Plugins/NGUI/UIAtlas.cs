// Replacement of NGUI (the project's modified copy): UIAtlas, a sprite atlas (the art is not here; only its name is kept).
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
