namespace RaldeDex
{
    /// <summary>
    /// Links a project set to one media set or one target set; the other guid stays empty.
    /// </summary>
    public class ObjectProjectItem
    {
        public string GuidProjectSet { get; set; }
        public string GuidDataSet { get; set; }
        public string GuidTargetSet { get; set; }
    }
}
