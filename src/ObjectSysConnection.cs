namespace RaldeDex
{
    /// <summary>
    /// A configured data connection. Type "Local" works on the local SQLite database; any other
    /// type goes through the web service.
    /// </summary>
    public class ObjectSysConnection
    {
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
