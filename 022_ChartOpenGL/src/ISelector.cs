/*
 * Selectors read and write a value per VisualizerShowState, either untyped through Get and Set or
 * typed through an indexer.
 */
namespace Chart.OpenGL
{
    public interface ISelector
    {
        object Get(VisualizerShowState state);
        void Set(VisualizerShowState state, object value);
    }

    public interface ISelector<T> : ISelector
    {
        T this[VisualizerShowState state] { get; set; }
    }
}
