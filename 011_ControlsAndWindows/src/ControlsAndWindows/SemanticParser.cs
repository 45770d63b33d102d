/*
 * Reads one semantic of a map object and packs its numeric value, full value text, name and code
 * into a ZENDALOR.Semantic.
 */
namespace ControlsAndWindows
{
    /// <summary>
    /// Расшифровщик семантик
    /// </summary>
    public static class SemanticParser
    {
        /// <summary>
        /// разобрать семантику
        /// </summary>
        public static ZENDALOR.Semantic Parse(int hobj, int number)
        {
            // The number is used as passed; MapObjectParser supplies 1 through the object's
            // semantic count.
            return new ZENDALOR.Semantic
            {
                DoubleSemanticValue = ControlsAndWindows.MapAccess.mapSemanticDoubleValue(hobj, number),
                FullSemanticValue = MapAccess.netSemanticValueFullName(hobj, number),
                SemanticName = MapAccess.netSemanticName(hobj, number),
                SemanticCode = MapAccess.mapSemanticCode(hobj, number)
            };
        }
    }
}
