// Stand-in for the MadLevelManager package (its level-select screen and level profile): the host sets
// the arguments and level name that the level-select screen would, and the profile keeps the flags.
using System.Collections.Generic;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public static string arguments;
        public static string currentLevelName;
    }

    public static class MadLevelProfile
    {
        static HashSet<string> completedLevels = new HashSet<string>();

        public static void SetCompleted(string levelName, bool completed)
        {
            if (completed)
            {
                completedLevels.Add(levelName);
            }
            else
            {
                completedLevels.Remove(levelName);
            }
        }

        public static bool IsCompleted(string levelName)
        {
            return completedLevels.Contains(levelName);
        }
    }
}
