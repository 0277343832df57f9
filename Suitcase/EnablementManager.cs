namespace Suitcase
{
    public static class EnablementManager
    {
        /// <summary>
        /// The actions whose enabled state a menu item follows through its Tag.
        /// </summary>
        public enum Action
        {
            EditSmartSearch
        }
    }
}
