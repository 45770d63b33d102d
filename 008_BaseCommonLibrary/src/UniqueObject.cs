/*
 * Contract for objects with a settable long id and three hooks around XML serialization and
 * deserialization.
 */
namespace BaseCommonLibrary
{
	public interface UniqueObject
	{
		long ObjectId { get; set; }

		void PrepareToXmlSerialization();
		void RestoreAfterXmlSerialization();
		void RestoreAfterXmlDeserialization(object parameter);
	}
}
