/*
 * Holds the licence terms: who and which machine it is for, its time span, the core and user
 * limits, and one flag per module or custom feature.
 */
namespace RaldeDex
{
    /// <summary>
    /// The licence that travels as encrypted JSON; its property names are the JSON keys. Dates
    /// are seconds since 1970-01-01.
    /// </summary>
    public class ObjectLicense
    {
        /// <summary>
        /// Renaming any property here changes the JSON key it is filled from, so licences written
        /// under the old name would leave it at its default.
        /// </summary>
        public string Type { get; set; }
        public string CompanyName { get; set; }
        public string ClientURL { get; set; }
        public string HardwareId { get; set; }
        /// <summary>
        /// The three dates are doubles on the same seconds scale, so two of them can be compared
        /// directly.
        /// </summary>
        public double CreatedDouble { get; set; }
        public double ExpirationDouble { get; set; }
        public double LastActivityDouble { get; set; }
        public int MaxCores { get; set; }
        public int MaxUsers { get; set; }
        public bool ModuleMediaManagement { get; set; }
        public bool ModuleTargetManagement { get; set; }
        public bool ModuleProjectManagement { get; set; }
        public bool ModuleVisualIntelligence { get; set; }
        public bool ModuleVisualAnalysis { get; set; }
        public bool ModuleSurveillanceIntelligence { get; set; }
        public bool ModuleGateMode { get; set; }
        public bool ModuleRpa { get; set; }
        public bool ModuleJob { get; set; }
        public bool CustomBDS { get; set; }
        public bool CustomEU { get; set; }
    }
}
