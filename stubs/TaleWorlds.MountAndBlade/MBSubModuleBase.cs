// Stand-in for the game's TaleWorlds.MountAndBlade assembly.
namespace TaleWorlds.MountAndBlade
{
    public abstract class MBSubModuleBase
    {
        protected virtual void OnSubModuleLoad()
        {
        }
    }
}
