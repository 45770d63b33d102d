namespace BaseCommonLibrary
{
    /// <summary>
    /// Информация о подрегионе
    /// </summary>
    public struct SubRegionInfo
    {
        /// <summary>
        /// Вычитается ли он?
        /// </summary>
        public readonly bool Exclude;
        /// <summary>
        /// Собственно регион
        /// </summary>
        public readonly IRegion Region;

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        /// <param name="exclude">Вычитается ли?</param>
        /// <param name="region">Собственно регион</param>
        public SubRegionInfo(bool exclude, IRegion region)
        {
            // Pairs a region with its role: Exclude is true when the region is removed from the
            // area rather than added to it.
            this.Exclude = exclude;
            this.Region = region;
        }
    }
}
