using UnityEngine;

/// <summary>
/// GameControl switches this on and off around the countdown and the pause. It holds no logic.
/// </summary>
public class CarOnGUI : MonoBehaviour
{
}
