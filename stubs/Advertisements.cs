// Stand-in for UnityEngine.Advertisements: LevelManager imports the namespace and uses none of it.
namespace UnityEngine.Advertisements
{
    public class Advertisement
    {
    }
}
