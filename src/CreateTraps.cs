using UnityEngine;

// Traps on the track may be laid only while a race runs: the race screen allows them at the start signal.
public class CreateTraps : MonoBehaviour
{
	public static bool g_b_Allow = false;
}
