namespace RaldeDex
{
    /// <summary>
    /// One system log entry: what it concerns, the message, its type ("Error"), the file and
    /// method that wrote it, and the connection in use.
    /// </summary>
    public class ObjectLog
    {
        public string Item { get; set; }
        public string Message { get; set; }
        public string Type { get; set; }
        public string SourceFile { get; set; }
        public string SourceMethod { get; set; }
        public string ConnectionName { get; set; }

        public ObjectLog(string _item, string _message, string _type, string _sourceFile, string _sourceMethod, string _connectionName)
        {
            Item = _item;
            Message = _message;
            Type = _type;
            SourceFile = _sourceFile;
            SourceMethod = _sourceMethod;
            ConnectionName = _connectionName;
        }
    }
}
