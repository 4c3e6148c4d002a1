// Replacement of NGUI (the project's modified copy): UILocalize, which sets a label's text by a key of the scene (no scene here, so no key).
using UnityEngine;

public class UILocalize : MonoBehaviour
{
}
