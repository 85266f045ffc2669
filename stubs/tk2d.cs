// Stand-in for the 2D Toolkit components that src/ uses: a button that can be switched off, and a text mesh.
using UnityEngine;

public class tk2dButton : MonoBehaviour { }

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}
