// Stand-in for Unity's standard SmoothLookAt camera script: no camera moves here; Game_Manager only switches it off.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour { }
