using UnityEngine;

/// <summary>
/// Fade-in and fade-out instance of a novel scene (ScenarioManager.fade); the novel fades through
/// TransitionManager.
/// </summary>
public class Fade : MonoBehaviour
{
}
