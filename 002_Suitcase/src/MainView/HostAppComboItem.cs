using Suitcase.DataObjects;

namespace Suitcase.MainView
{
    /// <summary>
    /// Pairs a display name with a HostAppEnum value.
    /// </summary>
    public class HostAppComboItem
    {
        public HostAppComboItem(string name, HostAppEnum hostAppType)
        {
            this.Name = name;
            HostAppType = hostAppType;
        }

        public string Name { get; set; }
        public HostAppEnum HostAppType { get; set; }
    }
}
