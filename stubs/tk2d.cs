// Stand-in for 2D Toolkit's text mesh and button, which no package registry serves: values only.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
    public Color color;
}

/// <summary>The scripts only enable and disable it.</summary>
public class tk2dButton : MonoBehaviour
{
}
