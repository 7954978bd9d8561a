/*
 * Declares UnitManager, whose constructor takes a PersistentSettings and keeps no state from it.
 */
namespace SystemDashboard
{
    public class UnitManager
    {
        public UnitManager(PersistentSettings settings)
        {
        }
    }
}
