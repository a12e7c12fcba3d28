// Stand-in for Unity's standard SmoothFollow camera script: no camera moves here; Game_Manager only switches it on and off.
using UnityEngine;

public class SmoothFollow : MonoBehaviour { }
