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
            var hobj_ = hobj;
            var number_ = number;
            // Semantic numbers are 1-based, as the caller's loop shows. Each field is a separate
            // native call for the same object handle and number.
            var result = new ZENDALOR.Semantic
            {
                DoubleSemanticValue = ControlsAndWindows.MapAccess.mapSemanticDoubleValue(hobj_, number_),
                FullSemanticValue = MapAccess.netSemanticValueFullName(hobj_, number_),
                SemanticName = MapAccess.netSemanticName(hobj, number),
                SemanticCode = MapAccess.mapSemanticCode(hobj_, number_)
            };
            return result;
        }
    }
}
