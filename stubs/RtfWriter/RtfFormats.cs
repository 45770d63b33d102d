// Stand-in for the two RtfWriter types that the partial copy in 008_BaseCommonLibrary/src/RtfWriter
// names and lacks; RtfBlock only declares properties of these types, and nothing else uses them.
namespace BaseCommonLibrary.RtfWriter
{
	public class Margins
	{
	}

	public class RtfCharFormat
	{
	}
}
