namespace Suitcase.UICoreInterface
{
    /// <summary>
    /// Receives each message of the core: its name and its data as JSON.
    /// </summary>
    public delegate void MessageRouterDelegate(string messageName, string data);
}
