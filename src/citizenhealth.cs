using UnityEngine;

/// <summary>
/// A citizen's health, held by Missions as a field only.
/// </summary>
public class citizenhealth : MonoBehaviour
{
}
