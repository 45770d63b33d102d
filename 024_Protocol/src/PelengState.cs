/*
 * Age bands of the newest packet, set by PelengManager's watcher.
 */
namespace Protocol
{
    

    public enum PelengState
    {
        relevant,
        outdated,
        ancient,
        dead
    }
}
