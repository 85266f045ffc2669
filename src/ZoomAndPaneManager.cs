using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Has no members, so attaching it adds no behaviour yet.
/// </summary>
public class ZoomAndPaneManager : MonoBehaviour
{
   
}
