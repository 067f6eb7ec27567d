namespace CydeRa.NameMaps
{
    /// <summary>
    /// Gives the value of a named placeholder of a text template; null for a name it does not know.
    /// The context holds the other maps of the same text.
    /// </summary>
    public interface INameMap
    {
        object GetValue(string name, params INameMap[] context);
    }
}
