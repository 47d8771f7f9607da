namespace RaldeDex
{
    /// <summary>
    /// A row of the target profile and name/count lists. TotalFaces and TotalFiles are text, as
    /// read from the database.
    /// </summary>
    public class ObjectList
    {
        public string Guid { get; set; }
        public string GuidTargetProfile { get; set; }
        public string GuidTargetSet { get; set; }
        public string FileSecondaryId { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string Type { get; set; }
        public int Total { get; set; }
        public string TotalFaces { get; set; }
        public string TotalFiles { get; set; }
    }
}
