// Stand-in for the MirrorReflection effect script (a reflection renderer, not rebuilt): it only keeps its settings.
using UnityEngine;

public class MirrorReflection : MonoBehaviour
{
	public int m_TextureSize = 256;
}
