/*
 * Holds assembly metadata strings as constants; being const, they are compiled into every assembly
 * that uses them, so changing one means rebuilding those users.
 */
namespace Assembly
{
    using System.Reflection;

    public static class Info
    {
		public const string Company = "Example Company";
		public const string Copyright = "Copyright © Example Company 2012";
		public const string Trademark = "";
		public const string Culture = "";
		public const string Configuration = "";		
		public const string Link = "www.company.example";
    }
}
