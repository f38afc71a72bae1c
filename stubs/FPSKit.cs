// Stand-in for an FPS kit's FPSPlayer and CharacterDamage: named as types only, so empty behaviours.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
}

public class CharacterDamage : MonoBehaviour
{
}
