// Stand-in for an FPS kit's CharacterDamage: named as a type only, so an empty behaviour.
using UnityEngine;

public class CharacterDamage : MonoBehaviour
{
}
