// Stand-in for the bl_MiniMap package: a minimap overlay that draws nothing and keeps its target.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}
