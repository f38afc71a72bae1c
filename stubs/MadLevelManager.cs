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
        static Dictionary<string, bool> completedLevels = new Dictionary<string, bool>();

        public static void SetCompleted(string levelName, bool completed)
        {
            completedLevels[levelName] = completed;
        }

        public static bool IsCompleted(string levelName)
        {
            bool completed;
            return completedLevels.TryGetValue(levelName, out completed) && completed;
        }
    }
}
