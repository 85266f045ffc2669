// Stand-in for the 2DxFX shiny-reflection sprite effect: nothing is drawn, only its switch is kept.
using UnityEngine;

public class _2dxFX_Shiny_Reflect : MonoBehaviour { }
