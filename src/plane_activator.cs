/*
 * Holds one static flag, is_missionTimeOver, reachable without any instance.
 */
using UnityEngine;

public class plane_activator : MonoBehaviour {

	public static bool is_missionTimeOver;
}
