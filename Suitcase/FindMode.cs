namespace Suitcase
{
    public enum FindMode
    {
        /// <summary>
        /// The find panel opens with the smart search criteria shown.
        /// </summary>
        SmartSearchCriteriaVisible
    }
}
