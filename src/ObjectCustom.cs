namespace RaldeDex
{
    /// <summary>
    /// A record of eight text values that DbCustomThermal saves as one row.
    /// </summary>
    public class ObjectCustom
    {
        public string Param_1 { get; set; }
        public string Param_2 { get; set; }
        public string Param_3 { get; set; }
        public string Param_4 { get; set; }
        public string Param_5 { get; set; }
        public string Param_6 { get; set; }
        public string Param_7 { get; set; }
        public string Param_8 { get; set; }
    }
}
