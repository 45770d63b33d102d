/*
 * Maps each VisualizerShowState to a value: untyped through Get and Set, typed through the
 * indexer.
 */
namespace Chart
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
