/*
 * Declares a delegate type for methods that turn any object into a string.
 */
namespace ZENDALOR
{
	public delegate string ToStringHandler(object obj);
}
