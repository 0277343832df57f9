using Suitcase.DataObjects;

namespace Suitcase.MainView
{
    /// <summary>
    /// Pairs a display name with a HostAppType value.
    /// </summary>
    public class HostAppComboItem
    {
        public HostAppComboItem(string name, HostAppType hostAppType)
        {
            this.Name = name;
            HostAppType = hostAppType;
        }

        public string Name { get; set; }
        public HostAppType HostAppType { get; set; }
    }
}
