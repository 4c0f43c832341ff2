// Stand-in for the game's TaleWorlds.Library assembly: the folder a run starts in stands for the game's folder.
using System.IO;

namespace TaleWorlds.Library
{
    public static class BasePath
    {
        public static string Name => Directory.GetCurrentDirectory() + "/";
    }
}
