/*
 * Carries one job from its definition through its runs: what it is, where its data comes from and
 * goes to, the RaldeDex connection, the run cursors and counters, and per-job options. A task such
 * as OsintTask reads its settings and rewrites its cursor fields in place as it works.
 */
namespace RaldeDex
{
    /// <summary>
    /// A job definition with its run state. Dates are seconds since 1970-01-01 as text;
    /// RunRepeatType is "0".."3" and JobType a short code such as "t3".
    /// </summary>
    public class ObjectJob
    {
        /// <summary>
        /// Written as the Item of each error log entry a task records, so an entry can be traced to
        /// its job.
        /// </summary>
        public string GuidJob { get; set; }
        public string Name { get; set; }
        public string JobType { get; set; }
        public string DateCreated { get; set; }
        public bool IsActive { get; set; }
        public string IsActiveStatus { get; set; }

        //
        // SOURCE
        //
        public string SourceType { get; set; }
        public string SourceVersion { get; set; }
        public string SourceIp { get; set; }
        public string SourcePort { get; set; }
        public string SourceUsername { get; set; }
        public string SourcePassword { get; set; }
        public string SourceDatabase { get; set; }

        //
        // DESTINATION
        //
        public string DestinationType { get; set; }
        public string DestinationGuid { get; set; }
        public string DestinationLabel { get; set; }
        public string DestinationIp { get; set; }
        public string DestinationPort { get; set; }
        public string DestinationUsername { get; set; }
        public string DestinationPassword { get; set; }
        public string DestinationDatabase { get; set; }

        public string RaldeDexIp { get; set; }
        public string RaldeDexPort { get; set; }
        public string RaldeDexUsername { get; set; }
        public string RaldeDexPassword { get; set; }

        //
        // RUN
        //
        public string RunElapsed { get; set; }
        public string RunLastRun { get; set; }
        public string RunNextRun { get; set; }
        /// <summary>
        /// For OSINT job o1 this is the id of the last post read. It is rewritten after every post,
        /// even one that failed to stage. For o2 it is a row offset into the RaldeDex files and
        /// must parse as a whole number. For example, "200" with a limit of 100 stages the 201st to
        /// 300th files in id order.
        /// </summary>
        public string RunOffset { get; set; }
        /// <summary>
        /// Page size. An empty, non-numeric, zero or negative value is read as 100 rows.
        /// </summary>
        public string RunLimit { get; set; }
        public int RunProcessed { get; set; }
        public int RunNotProcessed { get; set; }
        public int RunProcessedTotal { get; set; }
        public string RunRepeatType { get; set; }
        public string RunRepeatTypeLabel { get; set; }
        public int RunRepeatValue { get; set; }

        //
        // ACTIONS AND CHECKS
        //
        public bool ActionIncreaseSequentially { get; set; }
        public bool ActionDeleteAfter { get; set; }
        public bool ActionBackupErrors { get; set; }
        public bool IsDirectoryStructure { get; set; }
        public string IsCheckQuality { get; set; }
        public string IsCheckResolution { get; set; }
        public string IsCheckRotate { get; set; }
        /// <summary>
        /// o1 keeps the id of the last profile read here, the profile counterpart of RunOffset.
        /// </summary>
        public string GroupCharacters { get; set; }
        public string Param_1 { get; set; }
        public string Param_2 { get; set; }
    }
}
