/*
 * Runs one configured job on a background task. Start calls Prepare, which opens the connections
 * that the job's JobType, SourceType and DestinationType call for; for a file source into "d1" or
 * "d3", Prepare also asks for import settings in DM_ImportDetails. Start then loops over batches
 * from the chosen source until a batch comes back empty, cancellation is seen, or an exception
 * ends the run. Each source branch hands rows, files or stored frames to the Create methods,
 * RevalidateImage or the enroll helpers, counts results on SelectedObjectJob, and saves progress
 * through dbJobManagement.UpdateRun. The "d11" branch keeps profile templates in instance
 * dictionaries across batches and matches each new face template against them in parallel to pick
 * a profile. Repeating jobs wait for NextRun between rounds.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Windows;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Telerik.Windows.Controls;
using Npgsql;
using SolrNet;
using CommonServiceLocator;
using Telerik.Windows.Controls.DragDrop;
using Telerik.Windows.Controls.TreeMap;
using MySql.Data;
using System.Web.Script.Serialization;
using System.Security.Cryptography;
using MySql.Data.MySqlClient;
using RaldeDex.RaldeDexWS_IIS;

namespace RaldeDex
{
    /// <summary>
    /// Holds the state that Prepare fills and that the worker in Start and the helper methods read.
    /// One instance drives one job, and its profile dictionaries and counters persist across
    /// batches and repeat rounds of that job.
    /// </summary>
    public class JobTask_backup
    {
        /// <summary>
        /// Until this time the repeat loop only idles. Its default value lies in year 1, so the
        /// first round starts at once. It is set after an empty round for repeat types "1", "2" and
        /// "3".
        /// </summary>
        DateTime NextRun = new DateTime();
        /// <summary>
        /// Frames that failed in the current round. Start replaces the list at the start of each
        /// round, and CreateDataItemPostgreSQL and CreateTargetItemPostgreSQL add to it. With
        /// ActionBackupErrors, the "d7" branch copies these frames to the error store and removes
        /// them from the source.
        /// </summary>
        List<ObjectFrame> ListError = new List<ObjectFrame>();
        /// <summary>
        /// Frames imported in the current round. With ActionDeleteAfter, the "d7" branch removes
        /// each of them from the source through DeleteIntegration. CreateTargetItemPostgreSQL also
        /// adds its failed frames here.
        /// </summary>
        List<ObjectFrame> ListProcessed = new List<ObjectFrame>();
        /// <summary>
        /// Holds both the job definition and its live progress. The Source, Destination, Run and
        /// Action fields steer every branch, and the Run counters and IsActive status are written
        /// back through UpdateRun.
        /// </summary>
        public ObjectJob SelectedObjectJob;
        /// <summary>
        /// Gives access to the local database accessors in dbLocal, the current user, the image
        /// converter and the OSINT web service. It must be set before Start, because Prepare
        /// already uses it.
        /// </summary>
        public MainWindow mainWindow;
        /// <summary>
        /// The worker task that Start queues. A caller can wait on it to learn when the job has
        /// finished, failed or been cancelled.
        /// </summary>
        public System.Threading.Tasks.Task t;
        /// <summary>
        /// Start creates a fresh source each time. Cancelling it stops the worker at its next check
        /// of ct, not in the middle of a database or enroll call.
        /// </summary>
        public CancellationTokenSource cts;
        /// <summary>
        /// Token of cts, copied into a field so that the worker lambda can poll it.
        /// </summary>
        private CancellationToken ct;
        /// <summary>
        /// Created only for JobType "o1" and "o2". The worker calls RunProfile, Run or ReRun on
        /// this same instance after Prepare has called its Prepare.
        /// </summary>
        private OsintTask osintTask;
        /// <summary>
        /// Opened only for JobType "o1" with SourceType "d5". If the open throws, the error is
        /// shown in a message box and Prepare still goes on, so the OSINT task receives this
        /// connection either way.
        /// </summary>
        MySqlConnection dbMySQLSource;
        /// <summary>
        /// Opened when SourceType is "d7" or "d8". The worker reads those sources through it, and
        /// the "d7" error backup and delete-after calls also run on it.
        /// </summary>
        DbPostgreSQL dbPostgreSQLSource;
        /// <summary>
        /// Opened for destination "d7" in an "o1" or "o2" job, or for destination "d4" in any job.
        /// The "d8" copy writes every row through this connection.
        /// </summary>
        DbPostgreSQL dbPostgreSQLDestination;
        /// <summary>
        /// Connection to the database named "raldedex", opened for "o1" and "o2" jobs and handed to
        /// the OSINT task.
        /// </summary>
        DbPostgreSQL dbPostgreSQLRaldeDex;
        /// <summary>
        /// Template frame filled from DM_ImportDetails. Each imported file works on its own Clone,
        /// so setting a path or file type on one file does not change the template that the next
        /// file copies.
        /// </summary>
        ObjectFrame objectFrameImportDetails = new ObjectFrame();
        /// <summary>The image options chosen in DM_ImportDetails for a folder import.</summary>
        int paramCalculateAgeGender = 0, paramExpectedFaces = 0, paramRotationCheck = 0;
        /// <summary>
        /// MD5 strings of every template image already taken into the "d11" dictionaries. Key and
        /// value are the same string, so the dictionary serves as a set: an identical image under
        /// any other template is counted as a duplicate and skipped.
        /// </summary>
        Dictionary<string, string> DictionaryProfilesUniqueImage = new Dictionary<string, string>();
        /// <summary>
        /// Maps a profile guid to that profile's templates, keyed by template guid. A profile stays
        /// here while it has at most four templates; its fifth moves the whole entry to
        /// DictionaryProfilesTop.
        /// </summary>
        Dictionary<string, Dictionary<string, ObjectTargetTemplate>> DictionaryProfiles = new Dictionary<string, Dictionary<string, ObjectTargetTemplate>>();
        /// <summary>
        /// Profiles with five or more templates. Every face is searched against this dictionary
        /// first, and new templates of a profile already here are added to it directly.
        /// </summary>
        Dictionary<string, Dictionary<string, ObjectTargetTemplate>> DictionaryProfilesTop = new Dictionary<string, Dictionary<string, ObjectTargetTemplate>>();
        /// <summary>
        /// Highest template Id seen by the "d11" load loop. It is passed to GetRowsForAutoEnroll on
        /// each call and is kept between batches and rounds, because it is a field.
        /// </summary>
        long maxTemplateId = 0;
        /// <summary>
        /// Faces that matched a top profile with confidence 0.999 or more. The counter is raised
        /// with Interlocked because the matching tasks run in parallel.
        /// </summary>
        int count100Phase1 = 0;
        /// <summary>
        /// Faces that matched a profile in the second phase with confidence 0.999 or more. It is
        /// also raised with Interlocked from the parallel tasks.
        /// </summary>
        int count100Phase2 = 0;
        /// <summary>
        /// Templates loaded into either dictionary. The figure is shown in the benchmark header
        /// text.
        /// </summary>
        int countBiometrics = 0;
        /// <summary>
        /// Number of MatchFaces calls made across all tasks. It is raised with Interlocked because
        /// both phases run in parallel.
        /// </summary>
        int countMatches = 0;
        /// <summary>
        /// Templates counted into the top dictionary. When a profile moves up, all of its templates
        /// are added to this count at once.
        /// </summary>
        int countBiometricsPhase1 = 0;
        /// <summary>
        /// Template images skipped because their MD5 string was already seen.
        /// </summary>
        int countBiometricsDuplicate = 0;
        Stopwatch stopwatchTest = new Stopwatch();

        /// <summary>
        /// Opens and configures what the job needs, then marks it Running and saves it. It returns
        /// false as soon as a PostgreSQL open does not report "OK" or the import dialog is not
        /// saved; the job status is written only on the success path.
        /// </summary>
        public bool Prepare()
        {
            // OSINT
            if (SelectedObjectJob.JobType == "o1")
            {
                // Source database
                if (SelectedObjectJob.SourceType == "d5")
                {
                    // The MySQL connection string is built from the job's source fields.
                    MySqlConnectionStringBuilder mySqlConnectionStringBuilder = new MySqlConnectionStringBuilder();
                    mySqlConnectionStringBuilder.Server = SelectedObjectJob.SourceIp;
                    // SourcePort must hold a number. uint.Parse throws otherwise, and nothing in
                    // Prepare or Start catches that, so the exception reaches the caller of Start.
                    mySqlConnectionStringBuilder.Port = uint.Parse(SelectedObjectJob.SourcePort);
                    mySqlConnectionStringBuilder.UserID = SelectedObjectJob.SourceUsername;
                    mySqlConnectionStringBuilder.Password = SelectedObjectJob.SourcePassword;
                    mySqlConnectionStringBuilder.Database = SelectedObjectJob.SourceDatabase;

                    dbMySQLSource = new MySql.Data.MySqlClient.MySqlConnection(mySqlConnectionStringBuilder.ToString());
                    try
                    {
                        // Only this open sits in a try. A failure is shown to the user but does
                        // not stop Prepare.
                        dbMySQLSource.Open();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error");
                    }
                }

                // Destination database
                if (SelectedObjectJob.DestinationType == "d7")
                {
                    dbPostgreSQLDestination = new DbPostgreSQL();
                    dbPostgreSQLDestination.ConnectionIp = SelectedObjectJob.DestinationIp;
                    dbPostgreSQLDestination.ConnectionPort = SelectedObjectJob.DestinationPort;
                    dbPostgreSQLDestination.ConnectionUsername = SelectedObjectJob.DestinationUsername;
                    dbPostgreSQLDestination.ConnectionPassword = SelectedObjectJob.DestinationPassword;
                    dbPostgreSQLDestination.DatabaseName = SelectedObjectJob.DestinationDatabase;
                    // DbPostgreSQL.Open reports success as the string "OK". Any other value ends
                    // Prepare with false before the job is marked Running.
                    var dbState = dbPostgreSQLDestination.Open();
                    if (dbState != "OK")
                    {
                        return false;
                    }
                }

                // RaldeDex database
                dbPostgreSQLRaldeDex = new DbPostgreSQL();
                dbPostgreSQLRaldeDex.ConnectionIp = SelectedObjectJob.RaldeDexIp;
                dbPostgreSQLRaldeDex.ConnectionPort = SelectedObjectJob.RaldeDexPort;
                dbPostgreSQLRaldeDex.ConnectionUsername = SelectedObjectJob.RaldeDexUsername;
                dbPostgreSQLRaldeDex.ConnectionPassword = SelectedObjectJob.RaldeDexPassword;
                // This database name is fixed and does not come from the job, unlike the source
                // and destination names.
                dbPostgreSQLRaldeDex.DatabaseName = "raldedex";
                var dbStateRaldeDex = dbPostgreSQLRaldeDex.Open();
                if (dbStateRaldeDex != "OK")
                {
                    return false;
                }

                // Run OSINT
                osintTask = new OsintTask(mainWindow, SelectedObjectJob, dbMySQLSource, dbPostgreSQLDestination.pgSqlConnection, dbPostgreSQLRaldeDex.pgSqlConnection);
                // Called once here, before the worker exists. The worker's "o1" loop then calls
                // RunProfile and Run on this same instance.
                osintTask.Prepare();
            }

            // OSINT ReDownloadAll
            if (SelectedObjectJob.JobType == "o2")
            {
                // Destination database
                if (SelectedObjectJob.DestinationType == "d7")
                {
                    dbPostgreSQLDestination = new DbPostgreSQL();
                    dbPostgreSQLDestination.ConnectionIp = SelectedObjectJob.DestinationIp;
                    dbPostgreSQLDestination.ConnectionPort = SelectedObjectJob.DestinationPort;
                    dbPostgreSQLDestination.ConnectionUsername = SelectedObjectJob.DestinationUsername;
                    dbPostgreSQLDestination.ConnectionPassword = SelectedObjectJob.DestinationPassword;
                    dbPostgreSQLDestination.DatabaseName = SelectedObjectJob.DestinationDatabase;
                    var dbState = dbPostgreSQLDestination.Open();
                    if (dbState != "OK")
                    {
                        return false;
                    }
                }

                // RaldeDex database
                dbPostgreSQLRaldeDex = new DbPostgreSQL();
                dbPostgreSQLRaldeDex.ConnectionIp = SelectedObjectJob.RaldeDexIp;
                dbPostgreSQLRaldeDex.ConnectionPort = SelectedObjectJob.RaldeDexPort;
                dbPostgreSQLRaldeDex.ConnectionUsername = SelectedObjectJob.RaldeDexUsername;
                dbPostgreSQLRaldeDex.ConnectionPassword = SelectedObjectJob.RaldeDexPassword;
                dbPostgreSQLRaldeDex.DatabaseName = "raldedex";
                var dbStateRaldeDex = dbPostgreSQLRaldeDex.Open();
                if (dbStateRaldeDex != "OK")
                {
                    return false;
                }

                // Run OSINT
                osintTask = new OsintTask(mainWindow, SelectedObjectJob, dbPostgreSQLDestination.pgSqlConnection, dbPostgreSQLRaldeDex.pgSqlConnection);
                // For "o2" the OSINT task is built without a MySQL source, only with the
                // destination and "raldedex" connections.
                osintTask.Prepare();
            }

            // This check runs for every JobType. An "o1" or "o2" job with a "d7" or "d8" source
            // code therefore opens this connection as well.
            if (SelectedObjectJob.SourceType == "d7" || SelectedObjectJob.SourceType == "d8")
            {
                // Both SQL sources read through this one connection: "d7" with the query chosen by
                // destination, and "d8" with its own queries for data_management and
                // data_management_item.
                dbPostgreSQLSource = new DbPostgreSQL();
                dbPostgreSQLSource.ConnectionIp = SelectedObjectJob.SourceIp;
                dbPostgreSQLSource.ConnectionPort = SelectedObjectJob.SourcePort;
                dbPostgreSQLSource.ConnectionUsername = SelectedObjectJob.SourceUsername;
                dbPostgreSQLSource.ConnectionPassword = SelectedObjectJob.SourcePassword;
                dbPostgreSQLSource.DatabaseName = SelectedObjectJob.SourceDatabase;
                var dbState = dbPostgreSQLSource.Open();
                if (dbState != "OK")
                {
                    return false;
                }
            }
            else if (SelectedObjectJob.SourceType == "file" && (SelectedObjectJob.DestinationType == "d1" || SelectedObjectJob.DestinationType == "d3"))
            {
                // ShowDialog blocks the thread that called Start until the dialog closes, so the
                // worker is not queued before the settings are known.
                DM_ImportDetails iDetails = new DM_ImportDetails();
                // The settings are taken only when the dialog returns false and IsSaved is set.
                // Any other outcome cancels the start and leaves the job untouched.
                if (iDetails.ShowDialog() == false && iDetails.IsSaved)
                {
                    // Only a clone of the dialog's frame is kept, with its image options copied
                    // into the three fields that CreateDataItemFileSystem and
                    // CreateTargetItemFileSystem read.
                    objectFrameImportDetails = iDetails.SelectedObjectFrame.Clone();
                    paramCalculateAgeGender = iDetails.ParamCalculateAgeGender;
                    paramExpectedFaces = iDetails.ParamExpectedFaces;
                    paramRotationCheck = iDetails.ParamRotationCheck;
                    // Every file of this import is parented to the job's destination through the
                    // template frame.
                    objectFrameImportDetails.GuidParent = SelectedObjectJob.DestinationGuid;
                }
                else
                {
                    return false;
                }
            }

            // Destination "d4" is opened whatever the source. The "d8" branch writes its copies
            // through this connection.
            if (SelectedObjectJob.DestinationType == "d4")
            {
                dbPostgreSQLDestination = new DbPostgreSQL();
                dbPostgreSQLDestination.ConnectionIp = SelectedObjectJob.DestinationIp;
                dbPostgreSQLDestination.ConnectionPort = SelectedObjectJob.DestinationPort;
                dbPostgreSQLDestination.ConnectionUsername = SelectedObjectJob.DestinationUsername;
                dbPostgreSQLDestination.ConnectionPassword = SelectedObjectJob.DestinationPassword;
                dbPostgreSQLDestination.DatabaseName = SelectedObjectJob.DestinationDatabase;
                var dbState = dbPostgreSQLDestination.Open();
                if (dbState != "OK")
                {
                    return false;
                }
            }

            // The counters are reset before the worker starts, so the job list shows this run
            // only. The branches then add to RunProcessedTotal, or for "d7" and files overwrite it
            // with a running count.
            SelectedObjectJob.RunProcessedTotal = 0;
            SelectedObjectJob.RunProcessed = 0;
            SelectedObjectJob.RunNotProcessed = 0;
            SelectedObjectJob.IsActive = true;
            SelectedObjectJob.IsActiveStatus = "Running";
            // Saves the Running state before the worker starts, so the job list shows it even if
            // the first batch takes long.
            mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);
            return true;
        }

        /// <summary>
        /// Returns as soon as the worker task is queued. The task itself finishes by writing the
        /// "Finished" status, or "Error: " and the message when a run fails. cts stops it early.
        /// </summary>
        public bool Start()
        {
            // Prepare runs on the caller's thread, so any dialog or message box it opens appears
            // before the worker is queued. A false result means no task was started and t keeps
            // its earlier value.
            if (!Prepare())
            {
                return false;
            }

            // Times the whole job, including the waits between repeat rounds. Every RunElapsed
            // value is taken from it.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // The token is not passed to Task.Run or to any database call. It is only polled
            // between items and batches.
            cts = new CancellationTokenSource();
            ct = cts.Token;
            // Everything from here to the end of the lambda runs on a pool thread. Status writes
            // through UpdateRun happen from this thread, and the only UI update goes through the
            // dispatcher in the "d11" branch.
            t = Task.Run(() =>
            {
                // Counts rows or files since Start across all rounds. The "d7" and file branches
                // report it as RunProcessedTotal, and the file branch uses it to save progress
                // every tenth file.
                int runItemCount = 0;
                int runOffsetCount = 0;
                // An empty RunOffset starts at 0; any other value must parse as an int. Repeat
                // rounds reset the offset to this same value.
                if (SelectedObjectJob.RunOffset != "") runOffsetCount = int.Parse(SelectedObjectJob.RunOffset);

                // Chosen by destination each round and read only by the "d7" branch.
                string sql = "";
                // Repeat loop
                while (true)
                {
                    // Per-round counters. The end-of-round check reads them to decide whether the
                    // job is done or should wait. Branches that report progress only on
                    // SelectedObjectJob leave them at 0, so their rounds count as empty there.
                    int runProcessed = 0;
                    int runNotProcessed = 0;
                    try
                    {
                        // Checked at the top of every round, including each one-second tick while
                        // the loop waits for NextRun.
                        if (ct.IsCancellationRequested)
                        {
                            break;
                        }

                        // While waiting for the next scheduled run, this checks once a second (or
                        // at once on Stop) until NextRun arrives. A repeat type of "0" never waits.
                        if (SelectedObjectJob.RunRepeatType != "0" && DateTime.Now < NextRun)
                        {
                            // WaitOne returns after one second, or at once when cts is cancelled,
                            // so Stop is noticed without waiting for a full scheduled interval.
                            ct.WaitHandle.WaitOne(1000);
                            continue;
                        }

                        // Fresh lists each round, so the error backup and delete-after steps act
                        // only on this round's frames.
                        ListProcessed = new List<ObjectFrame>();
                        ListError = new List<ObjectFrame>();

                        // Get sql for DataManagement
                        if (SelectedObjectJob.DestinationType == "d1")
                        {
                            // The query is chosen only by DestinationType and runs against the
                            // source connection in the "d7" branch. The "d1" query is ordered by
                            // guid_data_set descending; the other two have no ORDER BY, so their
                            // page order is left to the database.
                            sql = "SELECT * FROM z_data_management_item ORDER BY guid_data_set DESC LIMIT @limit OFFSET @offset";
                        }
                        else if (SelectedObjectJob.DestinationType == "d2")
                        {
                            sql = "SELECT * FROM z_target_management_profile LIMIT @limit OFFSET @offset";
                        }
                        else if (SelectedObjectJob.DestinationType == "d3")
                        {
                            sql = "SELECT * FROM z_target_management_item LIMIT @limit OFFSET @offset";
                        }

                        // Extract data from source database
                        if (SelectedObjectJob.JobType == "o1")
                        {
                            // Repeats RunProfile and then Run until one pass returns zero
                            // processed and zero not processed from both calls together.
                            while (true)
                            {
                                if (ct.IsCancellationRequested)
                                {
                                    break;
                                }

                                // Both calls return a processed count and a not-processed count.
                                // Their sums become this pass's RunProcessed and RunNotProcessed.
                                var (runProcessedProfiles, runNotProcessedProfiles) = osintTask.RunProfile();
                                var (runProcessed2, runNotProcessed2) = osintTask.Run();

                                SelectedObjectJob.RunProcessed = runProcessed2 + runProcessedProfiles;
                                SelectedObjectJob.RunNotProcessed = runNotProcessed2 + runNotProcessedProfiles;
                                // Each pass adds both its successes and its failures to the
                                // running total.
                                SelectedObjectJob.RunProcessedTotal = SelectedObjectJob.RunProcessedTotal + SelectedObjectJob.RunProcessed + SelectedObjectJob.RunNotProcessed;
                                SelectedObjectJob.RunElapsed = CalculateStreamElapsed((int)stopwatch.Elapsed.TotalSeconds);
                                // Stored as text in the machine's short date and long time format.
                                SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                                mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);

                                // A pass with no rows in either call ends the "o1" loop. The outer
                                // end-of-round check then sees runProcessed and runNotProcessed
                                // still at 0.
                                if (SelectedObjectJob.RunProcessed == 0 && SelectedObjectJob.RunNotProcessed == 0)
                                {
                                    break;
                                }
                            }
                        }

                        // Extract data from source database
                        if (SelectedObjectJob.JobType == "o2")
                        {
                            // Same pattern as "o1", but with ReRun, and RunOffset moves forward
                            // after each pass.
                            while (true)
                            {
                                if (ct.IsCancellationRequested)
                                {
                                    break;
                                }

                                var (runProcessed2, runNotProcessed2) = osintTask.ReRun();
                                // RunOffset and RunLimit must both hold numbers. For example, an
                                // offset of "0" and a limit of "100" become "100" after the first
                                // pass and "200" after the second; the new value is saved with
                                // UpdateRun below.
                                SelectedObjectJob.RunOffset = (int.Parse(SelectedObjectJob.RunOffset) + int.Parse(SelectedObjectJob.RunLimit)).ToString();

                                SelectedObjectJob.RunProcessed = runProcessed2;
                                SelectedObjectJob.RunNotProcessed = runNotProcessed2;
                                SelectedObjectJob.RunProcessedTotal = SelectedObjectJob.RunProcessedTotal + SelectedObjectJob.RunProcessed + SelectedObjectJob.RunNotProcessed;
                                SelectedObjectJob.RunElapsed = CalculateStreamElapsed((int)stopwatch.Elapsed.TotalSeconds);
                                SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                                mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);

                                // An empty ReRun pass ends the "o2" loop.
                                if (SelectedObjectJob.RunProcessed == 0 && SelectedObjectJob.RunNotProcessed == 0)
                                {
                                    break;
                                }
                            }
                        }
                        
                        // Copies the source in two phases: first all data_management rows in
                        // offset pages, then data_management_item rows by id. After both phases
                        // the outer loop is left with break, so repeat settings do not apply to
                        // this source.
                        if (SelectedObjectJob.SourceType == "d8")
                        {
                            // DATA LOOP
                            while (true)
                            {
                                if (ct.IsCancellationRequested)
                                {
                                    break;
                                }
                                
                                try
                                {
                                    runProcessed = 0;
                                    runNotProcessed = 0;
                                    // Ordering by guid gives the offset pages a fixed order
                                    // between queries.
                                    string sqlInner = "SELECT * FROM data_management ORDER BY guid ASC LIMIT @limit OFFSET @offset";
                                    var cmd = new NpgsqlCommand(sqlInner, dbPostgreSQLSource.pgSqlConnection);
                                    cmd.Parameters.AddWithValue("limit", int.Parse(SelectedObjectJob.RunLimit));
                                    cmd.Parameters.AddWithValue("offset", runOffsetCount);
                                    var reader = cmd.ExecuteReader();
                                    while (reader.Read())
                                    {
                                        // A new BackupTask is created for every row. Its result
                                        // only decides which counter the row adds to.
                                        if (new BackupTask().InsertDataManagement(reader, dbPostgreSQLDestination.pgSqlConnection, SelectedObjectJob, mainWindow.ObjectUser))
                                        {
                                            // The local counter holds this page's count, and
                                            // assigning it to RunProcessed as well keeps the live
                                            // figure current while the page is read.
                                            SelectedObjectJob.RunProcessed = runProcessed += 1;
                                        }
                                        else
                                        {
                                            SelectedObjectJob.RunNotProcessed = runNotProcessed += 1;
                                        }
                                    }
                                    // The command and reader are closed before the next page runs
                                    // its own query on the same connection.
                                    cmd.Dispose();
                                    reader.Close();
                                    
                                    SelectedObjectJob.RunProcessed = runProcessed;
                                    SelectedObjectJob.RunNotProcessed = runNotProcessed;
                                    // The running total grows by every row read on this page,
                                    // whether the copy succeeded or failed.
                                    SelectedObjectJob.RunProcessedTotal = SelectedObjectJob.RunProcessedTotal + runProcessed + runNotProcessed;
                                }
                                catch
                                {
                                }

                                // The offset moves forward by one full page after every pass,
                                // whether or not the query succeeded. For example, a limit of
                                // "500" takes the offset from 0 to 500 and then to 1000.
                                runOffsetCount = runOffsetCount + int.Parse(SelectedObjectJob.RunLimit);
                                SelectedObjectJob.RunElapsed = CalculateStreamElapsed((int)stopwatch.Elapsed.TotalSeconds);
                                SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                                mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);

                                // An empty page ends the data phase. The check reads the job's
                                // fields, which hold this page's counts after a successful query.
                                if (SelectedObjectJob.RunProcessed == 0 && SelectedObjectJob.RunNotProcessed == 0)
                                {
                                    break;
                                }
                            }
                            
                            runOffsetCount = 0; // Reset offset
                            // ITEM LOOP
                            while (true)
                            {
                                if (ct.IsCancellationRequested)
                                {
                                    break;
                                }
                                
                                try
                                {
                                    runProcessed = 0;
                                    runNotProcessed = 0;
                                    // Keyset paging: the query asks for rows with an id above the
                                    // last copied id, in id order, so each page starts where the
                                    // previous one stopped. The last id is kept in
                                    // GroupCharacters, which must hold a number, such as "0" to
                                    // copy from the start.
                                    string sqlInner = "SELECT * FROM data_management_item WHERE id > @id ORDER BY id LIMIT @limit";
                                    var cmd = new NpgsqlCommand(sqlInner, dbPostgreSQLSource.pgSqlConnection);
                                    cmd.Parameters.AddWithValue("id", int.Parse(SelectedObjectJob.GroupCharacters));
                                    cmd.Parameters.AddWithValue("limit", int.Parse(SelectedObjectJob.RunLimit));
                                    var reader = cmd.ExecuteReader();
                                    // Starts from the stored id, so a page without a higher id
                                    // leaves GroupCharacters as it was.
                                    int idMax = int.Parse(SelectedObjectJob.GroupCharacters);
                                    while (reader.Read())
                                    {
                                        // Raising GroupCharacters as each higher id is read means
                                        // that, once UpdateRun saves it, a later pass or run
                                        // starts after it. For example, a start of "100" with ids
                                        // 101 to 150 read leaves "150".
                                        if (idMax < int.Parse(reader["id"].ToString()))
                                        {
                                            idMax = int.Parse(reader["id"].ToString());
                                            SelectedObjectJob.GroupCharacters = idMax.ToString();
                                        }
                                        // Uses the same BackupTask insert pattern as the data
                                        // phase, here for item rows.
                                        if (new BackupTask().InsertDataManagementItem(reader, dbPostgreSQLDestination.pgSqlConnection, SelectedObjectJob, mainWindow.ObjectUser))
                                        {
                                            SelectedObjectJob.RunProcessed = runProcessed += 1;
                                        }
                                        else
                                        {
                                            SelectedObjectJob.RunNotProcessed = runNotProcessed += 1;
                                        }
                                    }
                                    cmd.Dispose();
                                    reader.Close();
                                    
                                    SelectedObjectJob.RunProcessed = runProcessed;
                                    SelectedObjectJob.RunNotProcessed = runNotProcessed;
                                    SelectedObjectJob.RunProcessedTotal = SelectedObjectJob.RunProcessedTotal + runProcessed + runNotProcessed;
                                }
                                catch
                                {
                                }

                                runOffsetCount = runOffsetCount + int.Parse(SelectedObjectJob.RunLimit);
                                SelectedObjectJob.RunElapsed = CalculateStreamElapsed((int)stopwatch.Elapsed.TotalSeconds);
                                SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                                mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);

                                // A page with no rows above the stored id ends the item phase.
                                if (SelectedObjectJob.RunProcessed == 0 && SelectedObjectJob.RunNotProcessed == 0)
                                {
                                    break;
                                }
                            }
                            
                            // Saves the final counts and the last id before the job leaves the
                            // repeat loop.
                            mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);
                            // This break leaves the outer loop, so the job is marked Finished
                            // whatever RunRepeatType says.
                            break;
                        }

                        // A single page of RunLimit rows per run. The offset moves forward when
                        // ActionIncreaseSequentially is set or rows are kept; with "delete after"
                        // the same window is read again, as its rows were deleted.
                        if (SelectedObjectJob.SourceType == "d7")
                        {
                            // The reader stays open on the source connection while each row is
                            // enrolled and written elsewhere. The error backup and deletes below
                            // use the same connection, and Npgsql allows only one open reader per
                            // connection, so they run only after the reader is closed.
                            var cmd = new NpgsqlCommand(sql, dbPostgreSQLSource.pgSqlConnection);
                            cmd.Parameters.AddWithValue("limit", int.Parse(SelectedObjectJob.RunLimit));
                            cmd.Parameters.AddWithValue("offset", runOffsetCount);
                            var reader = cmd.ExecuteReader();
                            // DATA LOOP
                            while (reader.Read())
                            {
                                // A cancel in the middle of a page stops reading. The rows read so
                                // far still go through the backup, delete and offset steps below
                                // before the next round sees the cancel.
                                if (ct.IsCancellationRequested)
                                {
                                    break;
                                }

                                runItemCount = runItemCount + 1;
                                // Here RunProcessedTotal is the running row count since Start,
                                // across rounds, rather than a sum of per-round counts as in the
                                // other branches.
                                SelectedObjectJob.RunProcessedTotal = runItemCount;
                                 
                                if (SelectedObjectJob.DestinationType == "d1")
                                {
                                    // CreateDataItemPostgreSQL adds the frame to ListProcessed or
                                    // ListError itself, which feeds the two steps after the page.
                                    if (CreateDataItemPostgreSQL(reader))
                                    {
                                        SelectedObjectJob.RunProcessed = runProcessed += 1;
                                    }
                                    else
                                    {
                                        SelectedObjectJob.RunNotProcessed = runNotProcessed += 1;
                                    }
                                }
                                else if (SelectedObjectJob.DestinationType == "d2")
                                {
                                    // CreateTargetProfilePostgreSQL adds to neither list, so for
                                    // "d2" the backup-errors and delete-after steps find nothing
                                    // to act on.
                                    if (CreateTargetProfilePostgreSQL(reader))
                                    {
                                        SelectedObjectJob.RunProcessed = runProcessed += 1;
                                    }
                                    else
                                    {
                                        SelectedObjectJob.RunNotProcessed = runNotProcessed += 1;
                                    }
                                }
                                else if (SelectedObjectJob.DestinationType == "d3")
                                {
                                    // CreateTargetItemPostgreSQL adds to ListProcessed on success
                                    // and to both lists on an exception, but to neither when no
                                    // profile is found.
                                    if (CreateTargetItemPostgreSQL(reader))
                                    {
                                        SelectedObjectJob.RunProcessed = runProcessed += 1;
                                    }
                                    else
                                    {
                                        SelectedObjectJob.RunNotProcessed = runNotProcessed += 1;
                                    }
                                }
                            }
                            cmd.Dispose();
                            reader.Close();

                            // Backup errors
                            if (SelectedObjectJob.ActionBackupErrors && ListError.Count > 0)
                            {
                                // Each failed frame is copied with InsertError and then removed
                                // with DeleteIntegration, both on the source connection. That
                                // removal is why the offset step subtracts ListError.Count.
                                foreach (ObjectFrame item in ListError)
                                {
                                    mainWindow.dbLocal.dbDataManagementItem.InsertError(item, dbPostgreSQLSource.pgSqlConnection);
                                    mainWindow.dbLocal.dbDataManagementItem.DeleteIntegration(item, dbPostgreSQLSource.pgSqlConnection);
                                }
                            }

                            // Delete after
                            if (SelectedObjectJob.ActionDeleteAfter)
                            {
                                // Each frame in ListProcessed is removed from the source, so
                                // without sequential increase the next round reads the same
                                // window, which now holds new rows.
                                foreach (ObjectFrame item in ListProcessed)
                                {
                                    mainWindow.dbLocal.dbDataManagementItem.DeleteIntegration(item, dbPostgreSQLSource.pgSqlConnection);
                                }
                            }

                            // Increase sequentially; kept rows must be skipped too
                            if (SelectedObjectJob.ActionIncreaseSequentially || !SelectedObjectJob.ActionDeleteAfter)
                            {
                                // Moves the window forward by one page, for example from 0 to 500
                                // with a limit of 500, less the error rows moved out above, whose
                                // places the following rows took.
                                runOffsetCount = runOffsetCount + int.Parse(SelectedObjectJob.RunLimit) - (SelectedObjectJob.ActionBackupErrors ? ListError.Count : 0);
                            }
                        }
                        // File system
                        else if (SelectedObjectJob.SourceType == "file")
                        {
                            string[] imageFiles;
                            string[] videoFiles;
                            try
                            {
                                // Both lists are taken once per round by walking the whole folder
                                // tree named in SourceIp. Extensions are compared in lower case,
                                // so ".JPG" matches as well. If the listing throws, the break ends
                                // the job loop and the job is marked Finished, not Error.
                                imageFiles = Directory.GetFiles(SelectedObjectJob.SourceIp, "*.*", SearchOption.AllDirectories).Where(s => s.ToLower().EndsWith(".jpg") || s.ToLower().EndsWith(".jpeg") || s.ToLower().EndsWith(".png") || s.ToLower().EndsWith(".bmp")).ToArray();
                                videoFiles = Directory.GetFiles(SelectedObjectJob.SourceIp, "*.*", SearchOption.AllDirectories).Where(s => s.ToLower().EndsWith(".mp4") || s.ToLower().EndsWith(".wmv") || s.ToLower().EndsWith(".avi") || s.ToLower().EndsWith(".mov") || s.ToLower().EndsWith(".flv") || s.ToLower().EndsWith(".m4v") || s.ToLower().EndsWith(".mpg")).ToArray();
                            }
                            catch (Exception)
                            {
                                break;
                            }
                            
                            // Holds the "d3" enroll tasks of the current wave.
                            List<System.Threading.Tasks.Task> tasks = new List<System.Threading.Tasks.Task>();
                            int cnt = 0;
                            // The number of "d3" enroll tasks started before the loop waits for
                            // all of them: 6 on an 8-core machine. With two or fewer cores the
                            // value is 0 or less, cnt never equals it after being raised, and all
                            // tasks are awaited only after the loop.
                            int waveSize = Environment.ProcessorCount - 2;

                            // DATA LOOP
                            foreach (string filePath in imageFiles)
                            {
                                if (ct.IsCancellationRequested)
                                {
                                    break;
                                }

                                // Status is refreshed for every file but saved only every tenth
                                // file, below.
                                SelectedObjectJob.RunElapsed = CalculateStreamElapsed((int)stopwatch.Elapsed.TotalSeconds);
                                SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                                SelectedObjectJob.RunProcessedTotal = runItemCount = runItemCount + 1;
                                SelectedObjectJob.IsActiveStatus = "Running"; 
                                SelectedObjectJob.IsActive = true;

                                if (SelectedObjectJob.DestinationType == "d1")
                                {
                                    // Each file gets its own clone of the dialog's template, with
                                    // FileType "1" marking an image.
                                    ObjectFrame objectFrame = objectFrameImportDetails.Clone();
                                    objectFrame.FileType = "1";
                                    objectFrame.FilePathMedia = filePath;
                                    // CreateDataItemFileSystem returns false only when reading or
                                    // enrolling threw.
                                    if (CreateDataItemFileSystem(objectFrame))
                                    {
                                        SelectedObjectJob.RunProcessed = runProcessed += 1;
                                    }
                                    else
                                    {
                                        SelectedObjectJob.RunNotProcessed = runNotProcessed += 1;
                                    }
                                }
                                else if (SelectedObjectJob.DestinationType == "d2")
                                {
                                    // Only the path is needed here. The profile key comes from the
                                    // folder or file name, and no image is stored.
                                    if (CreateTargetProfileFileSystem(filePath, SelectedObjectJob.IsDirectoryStructure))
                                    {
                                        SelectedObjectJob.RunProcessed = runProcessed += 1;
                                    }
                                    else
                                    {
                                        SelectedObjectJob.RunNotProcessed = runNotProcessed += 1;
                                    }
                                }
                                else if (SelectedObjectJob.DestinationType == "d3")
                                {
                                    // The lambda captures filePath from the foreach. In C# 5 and
                                    // later that variable is new for each iteration, so each task
                                    // sees its own file.
                                    System.Threading.Tasks.Task t = Task.Run(() =>
                                    {
                                        ObjectFrame objectFrame = objectFrameImportDetails.Clone();
                                        objectFrame.FileType = "1";
                                        objectFrame.FilePathMedia = filePath;

                                        // The task enrolls its file against the profile found from
                                        // the folder or file name, with the options chosen in the
                                        // dialog.
                                        if (CreateTargetItemFileSystem(objectFrame, SelectedObjectJob.IsDirectoryStructure))
                                        {
                                            SelectedObjectJob.RunProcessed = runProcessed += 1;
                                        }
                                        else
                                        {
                                            SelectedObjectJob.RunNotProcessed = runNotProcessed += 1;
                                        }

                                        // The file is deleted only after it was read above.
                                        DeleteSourceFile(filePath);
                                    });
                                    cnt = cnt + 1;
                                    tasks.Add(t);

                                    // When a wave is full, all of its tasks are awaited before the
                                    // next file starts. An exception inside a task comes out of
                                    // Wait as an AggregateException and ends the job through the
                                    // outer catch.
                                    if (cnt == waveSize)
                                    {
                                        for (int i = 0; i < tasks.Count; i++)
                                        {
                                            tasks[i].Wait();
                                        }
                                        tasks = new List<System.Threading.Tasks.Task>();
                                        cnt = 0;
                                    }
                                }

                                // Clearing attributes first lets File.Delete remove read-only
                                // files. A target-item enroll deletes its file in its own task.
                                if (SelectedObjectJob.DestinationType != "d3")
                                {
                                    // Removes the file only when ActionDeleteAfter is set. Image
                                    // files in other destinations are removed here, after their
                                    // synchronous import.
                                    DeleteSourceFile(filePath);
                                }

                                // Run job update delay
                                if (runItemCount % 10 == 0)
                                {
                                    // Saves progress on every tenth file counted since Start, that
                                    // is 10, 20 and so on.
                                    mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);
                                }
                            }

                            // Waits for the tasks of the last, partly filled wave before videos
                            // start, so their counts are final before the round ends.
                            for (int i = 0; i < tasks.Count; i++)
                            {
                                tasks[i].Wait();
                            }

                            // VIDEO LOOP
                            foreach (string filePath in videoFiles)
                            {
                                if (ct.IsCancellationRequested)
                                {
                                    break;
                                }

                                // Videos are always imported as data items with FileType "2",
                                // whatever the destination code, and they add to neither counter.
                                ObjectFrame objectFrame = objectFrameImportDetails.Clone();
                                objectFrame.FileType = "2";
                                objectFrame.FilePathMedia = filePath;
                                // The video is removed next whether its import succeeded or not,
                                // if ActionDeleteAfter is set.
                                CreateDataItemFileSystem(objectFrame);
                                DeleteSourceFile(filePath);
                            }
                            
                            // Zeroing the counters makes the end-of-round check treat every file
                            // round as empty. A non-repeating job therefore finishes after one
                            // pass over the folder, and a repeating one waits for its next run
                            // before listing the folder again.
                            runProcessed = 0;
                            runNotProcessed = 0;
                        }
                        // Image database
                        else if (SelectedObjectJob.SourceType == "d9")
                        {
                            // Only destination "d1" is handled for this source. Any other
                            // destination leaves the round empty.
                            if(SelectedObjectJob.DestinationType == "d1")
                            {
                                while (true)
                                {
                                    if (ct.IsCancellationRequested)
                                    {
                                        break;
                                    }
                                    
                                    List<System.Threading.Tasks.Task> tasks = new List<System.Threading.Tasks.Task>();
                                    // Fetches up to RunOffset × 10 items, because RunOffset serves
                                    // here as the number of parallel tasks and each task takes
                                    // ten. StartId and EndId are filled from RunOffset and
                                    // RunLimit as they stand. For example, RunOffset "4" asks for
                                    // 40 items.
                                    List<ObjectFrame> table = mainWindow.dbLocal.dbDataManagementItem.SelectForRevalidation(new DataManagementSearch()
                                    {
                                        Limit = (int.Parse(SelectedObjectJob.RunOffset) * 10).ToString(),
                                        Page = 0,
                                        GuidTargetSet = SelectedObjectJob.DestinationGuid,
                                        SearchType = "1",
                                        StartId = SelectedObjectJob.RunOffset, 
                                        EndId = SelectedObjectJob.RunLimit 
                                    });
                                    if (table.Count > 0)
                                    {
                                        // Splits the batch into slices of ten, one per task. With
                                        // 35 rows and RunOffset 4, g values 0 to 2 take rows 0–9,
                                        // 10–19 and 20–29, and g 3 takes the last five, rows
                                        // 30–34. A g past the end gets an empty list and starts no
                                        // task.
                                        for (int g = 0; g < int.Parse(SelectedObjectJob.RunOffset); g++ )
                                        {
                                            List<ObjectFrame> newList = new List<ObjectFrame>();
                                            if (table.Count > (g+1) * 10 ) newList = table.GetRange(g * 10, 10);
                                            else if (g * 10 < table.Count) newList = table.GetRange(g * 10, table.Count - (g * 10));
                                            if(newList.Count > 0)
                                            {
                                                // Each task revalidates its slice one item at a
                                                // time. An exception ends only the rest of that
                                                // task's slice.
                                                System.Threading.Tasks.Task t = Task.Run(() =>
                                                {
                                                    try
                                                    {
                                                        for (int y = 0; y < newList.Count; y++)
                                                        {
                                                            RevalidateImage(newList[y]);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                         
                                                    } 
                                                }); 
                                                tasks.Add(t); 
                                            } 
                                        }
                                        // The batch counts as done only after every slice has
                                        // finished.
                                        System.Threading.Tasks.Task.WaitAll(tasks.ToArray());
                                    }
                                    // Every fetched item counts as processed, whatever
                                    // RevalidateImage did with it.
                                    SelectedObjectJob.RunProcessed = table.Count;
                                    SelectedObjectJob.RunProcessedTotal = SelectedObjectJob.RunProcessedTotal + table.Count;
                                    SelectedObjectJob.RunElapsed = CalculateStreamElapsed((int)stopwatch.Elapsed.TotalSeconds);
                                    SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                                    SelectedObjectJob.IsActiveStatus = "Running";
                                    SelectedObjectJob.IsActive = true;
                                    mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);

                                    // The loop ends only when a query returns no items.
                                    if (SelectedObjectJob.RunProcessed == 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        // Video database
                        else if (SelectedObjectJob.SourceType == "d10")
                        {
                            if(SelectedObjectJob.DestinationType == "d1")
                            {
                                while (true)
                                {
                                    if (ct.IsCancellationRequested)
                                    {
                                        break;
                                    }

                                    SelectedObjectJob.RunProcessed = 0;
                                    // Fetches one video per pass.
                                    List<ObjectFrame> table = mainWindow.dbLocal.dbDataManagementItem.SelectForRevalidation(new DataManagementSearch() { Limit = "1", Page = 0, GuidTargetSet = SelectedObjectJob.DestinationGuid, SearchType = "2" });
                                    for (int i = 0; i < table.Count; i++)
                                    { 
                                        ObjectFrame frame = table[i];
                                        frame.ObjectDataItemConfig = new FunctionConfig().SetThresholdQuality(frame.ObjectDataItemConfig, 4, "Image"); // Low detection threshold

                                        // Copy file to filesystem for processing
                                        if (frame.FileSourceType == "Server")
                                        {
                                            // Stored videos, with FileSourceType "Server", are
                                            // written under LocalDatabase/Temp as the item guid
                                            // plus its extension, so that FilePathMedia points at
                                            // a local file. That folder must already exist:
                                            // WriteAllBytes would throw outside the inner try, and
                                            // the job would end with an Error status.
                                            File.WriteAllBytes("LocalDatabase/Temp/" + frame.Guid + frame.FileExtension, frame.FrameByteMedia);
                                            frame.FilePathMedia = "LocalDatabase/Temp/" + frame.Guid + frame.FileExtension;
                                        }

                                        // Process video
                                        try
                                        {
                                            // The item's old templates are deleted only after
                                            // ProcessTargetVideo returns, so a video that throws
                                            // keeps its previous templates.
                                            frame = new FunctionEnroll(mainWindow).ProcessTargetVideo(frame);
                                            mainWindow.dbLocal.dbDataManagementItemTemplate.Delete(new ObjectDataTemplate() { GuidDataItem = frame.Guid });
                                            foreach (ObjectFace face in frame.ListFaces)
                                            {
                                                // Adds one template per detected face. The face's
                                                // DetectedTimestamp becomes the name, and the
                                                // creation date is counted in seconds from
                                                // 1970-01-01 on the local clock.
                                                mainWindow.dbLocal.dbDataManagementItemTemplate.Insert(new ObjectDataTemplate()
                                                {
                                                    GuidDataTemplate = Guid.NewGuid().ToString(),
                                                    GuidDataItem = frame.Guid,
                                                    GuidDataSet = frame.GuidParent,
                                                    UserCreatedGuid = mainWindow.ObjectUser.Guid,
                                                    UserCreatedUsername = mainWindow.ObjectUser.Username,
                                                    Name = face.DetectedTimestamp,
                                                    DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString(),
                                                    Template = face.DetectedTemplate,
                                                    Image = mainWindow.CONVERT.DrawingImageToByteArray(face.DetectedDrawingImage),
                                                    Age = face.RecognizedAge,
                                                    Gender = face.RecognizedGender
                                                });
                                            }
                                        }
                                        catch
                                        {
                                             
                                        }
                                        // Every fetched video counts, as in the image revalidation:
                                        // a failed one is still marked processed below, and its
                                        // round must not end the job while more videos wait.
                                        SelectedObjectJob.RunProcessed = SelectedObjectJob.RunProcessed + 1;
                                        SelectedObjectJob.RunProcessedTotal = SelectedObjectJob.RunProcessedTotal + 1;

                                        // When processing threw, frame is still the fetched item,
                                        // so the face flag comes from its stored face count.
                                        if (frame.ListFaceCount > 0)
                                            frame.IsFaceDetected = "1";
                                        else
                                            frame.IsFaceDetected = "0";

                                        // Written for every fetched video, including one whose
                                        // processing threw.
                                        mainWindow.dbLocal.dbDataManagementItem.UpdateFaceDetected(frame);

                                        // Only the temp copy is deleted; a stored video stays.
                                        if (frame.FileSourceType == "Server") File.Delete(frame.FilePathMedia);
                                    }

                                    SelectedObjectJob.RunElapsed = CalculateStreamElapsed((int)stopwatch.Elapsed.TotalSeconds);
                                    SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                                    mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);

                                    // RunProcessed was reset at the top of this pass and is raised
                                    // once per fetched video, so only an empty fetch ends the
                                    // loop.
                                    if (SelectedObjectJob.RunProcessed == 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        // Targets database => Targets database with Auto Enroll
                        else if (SelectedObjectJob.SourceType == "d11")
                        {
                            // These stopwatches time the parts of a batch for the benchmark text
                            // in the job list header. Only s, sBatch and sUpdateDatabase appear in
                            // that text.
                            Stopwatch s = new Stopwatch();
                            Stopwatch sBatch = new Stopwatch();
                            Stopwatch sDictionary = new Stopwatch();
                            Stopwatch sBiometrics = new Stopwatch();
                            Stopwatch sReadDatabase = new Stopwatch();
                            Stopwatch sQuerySelect = new Stopwatch();
                            Stopwatch sProcessing = new Stopwatch();
                            Stopwatch sFaceImages = new Stopwatch();
                            Stopwatch sSaveResults = new Stopwatch();
                            Stopwatch sApply = new Stopwatch();
                            Stopwatch sFileUpdating = new Stopwatch();
                            Stopwatch sSaveMeasure = new Stopwatch();
                            Stopwatch sMD5 = new Stopwatch();
                            Stopwatch sUpdateDatabase = new Stopwatch();
                            // MD5 is used only as a content fingerprint for duplicate images. It
                            // is called only on the worker thread, because the load loop is not
                            // parallel, and a HashAlgorithm instance is not meant for concurrent
                            // use.
                            MD5 md5 = MD5.Create();
                            // Template guids of the frames taken in the current batch. They are
                            // passed to UpdateProcessed after the batch, or from the catch if the
                            // batch throws.
                            List<string> ListUpdated = new List<string>();
                            string benchmark = "";

                            s.Reset();
                            s.Start();

                            // Both counters start from 0 for this branch, replacing what Prepare
                            // or an earlier round left.
                            SelectedObjectJob.RunProcessed = 0;
                            SelectedObjectJob.RunProcessedTotal = 0;
                            
                            sUpdateDatabase.Reset();
                            sUpdateDatabase.Start();
                            // Called once before the batch loop, on the data set named by
                            // SourceDatabase. Its time is the first figure in the benchmark text.
                            mainWindow.dbLocal.dbDataManagementItemTemplate.UpdateResetProcessed(SelectedObjectJob.SourceDatabase);
                            sUpdateDatabase.Stop(); 
                            
                            while (true)
                            {
                                try
                                {
                                    if (ct.IsCancellationRequested)
                                    {
                                        break;
                                    }

                                    benchmark = "Start update: " + sUpdateDatabase.Elapsed.TotalSeconds.ToString("N1") + "s";

                                    sBatch.Reset();
                                    sBatch.Start();
                                    sDictionary.Start();
                                    sBiometrics.Reset();

                                    sBiometrics.Start();
                                    int controlForExit = 0;
                                    while (true)
                                    {
                                        // Fetches template rows of the destination set, passing
                                        // maxTemplateId, and repeats until a call returns no rows.
                                        // The dictionaries and maxTemplateId are fields, so they
                                        // carry over to the next batch.
                                        List<ObjectTargetTemplate> dtData = mainWindow.dbLocal.dbTargetManagementItemTemplate.GetRowsForAutoEnroll(new ObjectTargetSet() { GuidTargetSet = SelectedObjectJob.DestinationGuid }, maxTemplateId.ToString());
                                        foreach (var row in dtData)
                                        {
                                            try
                                            {
                                                // The highest Id is recorded before the skip checks,
                                                // so skipped rows also move it forward.
                                                if (long.Parse(row.Id) > maxTemplateId)
                                                    maxTemplateId = long.Parse(row.Id);

                                                // Rows without an image, and templates already held
                                                // under their profile in either dictionary, are
                                                // skipped.
                                                if ( row.Image == null || (DictionaryProfilesTop.ContainsKey(row.GuidTargetProfile) && DictionaryProfilesTop[row.GuidTargetProfile].ContainsKey(row.GuidTargetTemplate) ) || (DictionaryProfiles.ContainsKey(row.GuidTargetProfile) && DictionaryProfiles[row.GuidTargetProfile].ContainsKey(row.GuidTargetTemplate)))
                                                {                                                                                                        
                                                    continue;
                                                }

                                                // Check if image is unique
                                                sMD5.Start();
                                                // BitConverter.ToString gives upper-case hex pairs
                                                // joined by dashes. The string is only compared as a
                                                // set key.
                                                var result = BitConverter.ToString(md5.ComputeHash(row.Image));
                                                if (DictionaryProfilesUniqueImage.ContainsKey(result))
                                                {
                                                    countBiometricsDuplicate = countBiometricsDuplicate + 1;
                                                    sMD5.Stop();
                                                    continue;
                                                }
                                                sMD5.Stop();
                                                // The hash is recorded before the template is
                                                // placed, so the same bytes under any profile are
                                                // skipped from now on.
                                                DictionaryProfilesUniqueImage.Add(result, result);

                                                // A profile already in the top dictionary takes its
                                                // new template there directly and is counted in both
                                                // totals.
                                                if (DictionaryProfilesTop.ContainsKey(row.GuidTargetProfile) && !DictionaryProfilesTop[row.GuidTargetProfile].ContainsKey(row.GuidTargetTemplate))
                                                {
                                                    DictionaryProfilesTop[row.GuidTargetProfile].Add(row.GuidTargetTemplate, row);
                                                    countBiometricsPhase1 = countBiometricsPhase1 + 1;
                                                    countBiometrics = countBiometrics + 1;
                                                }
                                                else
                                                {
                                                    // Creates the profile's entry on its first template.
                                                    if (!DictionaryProfiles.ContainsKey(row.GuidTargetProfile))
                                                    {
                                                        DictionaryProfiles[row.GuidTargetProfile] = new Dictionary<string, ObjectTargetTemplate>();
                                                    }

                                                    if (!DictionaryProfiles[row.GuidTargetProfile].ContainsKey(row.GuidTargetTemplate))
                                                    {
                                                        DictionaryProfiles[row.GuidTargetProfile].Add(row.GuidTargetTemplate, row);
                                                        countBiometrics = countBiometrics + 1;
                                                    }

                                                    // When a profile reaches its fifth distinct
                                                    // template, its whole dictionary moves to
                                                    // DictionaryProfilesTop, and all five templates are
                                                    // added to countBiometricsPhase1.
                                                    if (DictionaryProfiles[row.GuidTargetProfile].Count > 4)
                                                    {
                                                        DictionaryProfilesTop[row.GuidTargetProfile] = DictionaryProfiles[row.GuidTargetProfile];
                                                        countBiometricsPhase1 = countBiometricsPhase1 + DictionaryProfilesTop[row.GuidTargetProfile].Count;
                                                        DictionaryProfiles.Remove(row.GuidTargetProfile);

                                                    }
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }

                                        }

                                        controlForExit = controlForExit + dtData.Count;
                                        if (dtData.Count == 0)
                                        {
                                            break;
                                        }
                                    }
                                    sBiometrics.Stop();
                                    sDictionary.Stop();

                                    benchmark = benchmark + "  Profiles: " + (DictionaryProfiles.Count + DictionaryProfilesTop.Count);

                                    SelectedObjectJob.RunProcessed = 0;
                                    List<ObjectFrame> table;
                                                    
                                    sReadDatabase.Start();  
                                    sQuerySelect.Reset();
                                    sQuerySelect.Start();

                                    // Takes up to 50 faces from the source data set for this
                                    // batch.
                                    table = mainWindow.dbLocal.dbDataManagementItem.SelectForAutoEnrollment(new DataManagementSearch() { Limit = "50", Page = 0, GuidDataSet = SelectedObjectJob.SourceDatabase });

                                    sQuerySelect.Stop(); 
                                    sReadDatabase.Stop();

                                    sFaceImages.Reset();  
                                    sApply.Reset();   

                                    // SourcePort is reused as a percentage, so "80" gives a
                                    // threshold of 0.8. float.Parse reads it in the current
                                    // culture.
                                    float threshold = float.Parse(SelectedObjectJob.SourcePort) / 100;

                                    // A new list each batch, so the catch below marks only this
                                    // batch's frames.
                                    ListUpdated = new List<string>();
                                    for (int i = 0; i < table.Count; i++)
                                    {                                        
                                        sProcessing.Start();
                                        sFaceImages.Start();

                                        // Every fetched frame counts, including those skipped just
                                        // below, so only an empty fetch ends the batch loop.
                                        SelectedObjectJob.RunProcessed = SelectedObjectJob.RunProcessed + 1;
                                        SelectedObjectJob.RunProcessedTotal = SelectedObjectJob.RunProcessedTotal + 1;
                                        
                                        var frame = table[i];
                                        // The frame is added before the skip checks, so frames
                                        // without media, or smaller than 30 pixels on either side,
                                        // are still marked processed after the batch.
                                        ListUpdated.Add(frame.GuidDataTemplate);

                                        if (frame.FrameByteMedia == null) continue;
                                        frame.FrameDrawingImage = mainWindow.CONVERT.ByteArrayToDrawingImage(frame.FrameByteMedia);
                                        if (frame.FrameDrawingImage.Width < 30 || frame.FrameDrawingImage.Height < 30) continue;
                                        frame.GuidTargetSet = SelectedObjectJob.DestinationGuid;
                                        frame.GuidTargetItem = frame.GuidDataTemplate;
                                        // The frame is prepared as a target item of the
                                        // destination set, with its data template guid as the item
                                        // guid.
                                        frame.IsProcessed = "False";

                                        byte[] frameTemplate = frame.FrameTemplate;
                                        Dictionary<string, float> DictionaryProfileConfidence = new Dictionary<string, float>();
                                        Dictionary<string, int> DictionaryProfileConfirmed = new Dictionary<string, int>();
                                        // RunOffset is reused as the number of parallel matching
                                        // tasks. It must be at least 1, because the split below
                                        // divides by it.
                                        var EnrollThreads = int.Parse(SelectedObjectJob.RunOffset); // Number of threads to commit enroll process
                                        // Set by any top-profile task that finds a match of 0.999
                                        // or more. When set, the second phase is skipped.
                                        var foundTop100 = false;

                                        List<System.Threading.Tasks.Task> tasks = new List<System.Threading.Tasks.Task>();

                                        // Dictionary with top 100 profiles
                                        int part = DictionaryProfilesTop.Count / EnrollThreads;
                                        List<Dictionary<string, Dictionary<string, ObjectTargetTemplate>>> list = new List<Dictionary<string, Dictionary<string, ObjectTargetTemplate>>>();
                                        for (int g = 0; g < EnrollThreads - 1; g++)
                                        {
                                            list.Add(DictionaryProfilesTop.Skip(part * g).Take(part).ToDictionary(k => k.Key, v => v.Value));
                                        }
                                        list.Add(DictionaryProfilesTop.Skip(part * (EnrollThreads - 1)).ToDictionary(k => k.Key, v => v.Value));
                                        
                                        // Create cancellation token
                                        CancellationTokenSource cts1 = new CancellationTokenSource();
                                        CancellationToken ct1 = cts1.Token;

                                        for (int p = 0; p < EnrollThreads; p++)
                                        {
                                            // Get part
                                            Dictionary<string, Dictionary<string, ObjectTargetTemplate>> DictionaryTemp = list[p];

                                            // New parallel process
                                            System.Threading.Tasks.Task t = Task.Run(() =>
                                            {
                                                foreach (var keyPair in DictionaryTemp)
                                                {
                                                    foreach (var rowKey in keyPair.Value)
                                                    {
                                                        try
                                                        {
                                                            // Checked before every template, so once one part
                                                            // cancels, the others stop within one match.
                                                            if (ct1.IsCancellationRequested)
                                                            {
                                                                break;
                                                            }

                                                            float confidence = 0;
                                                            byte[] profileTemplate = rowKey.Value.Template;
                                                            Interlocked.Increment(ref countMatches);
                                                            // frameTemplate is shared by all tasks, and each
                                                            // call compares it with one profile template and
                                                            // writes the score into confidence.
                                                            Luxand.FSDK.MatchFaces(ref frameTemplate, ref profileTemplate, ref confidence);
                                                            // A score at or above the job's threshold counts as
                                                            // one confirmation for the profile, and the
                                                            // profile's best score is kept.
                                                            if (confidence >= threshold)
                                                            {
                                                                // The parts run in parallel and share both
                                                                // dictionaries.
                                                                lock (DictionaryProfileConfirmed)
                                                                {
                                                                    if (!DictionaryProfileConfirmed.ContainsKey(keyPair.Key))
                                                                    {
                                                                        DictionaryProfileConfirmed[keyPair.Key] = 1;
                                                                    }
                                                                    else
                                                                    {
                                                                        DictionaryProfileConfirmed[keyPair.Key] = DictionaryProfileConfirmed[keyPair.Key] + 1;
                                                                    }

                                                                    if (!DictionaryProfileConfidence.ContainsKey(keyPair.Key))
                                                                    {
                                                                        DictionaryProfileConfidence[keyPair.Key] = confidence;
                                                                    }
                                                                    else if (confidence > DictionaryProfileConfidence[keyPair.Key])
                                                                    {
                                                                        DictionaryProfileConfidence[keyPair.Key] = confidence;
                                                                    }
                                                                }
                                                            }
                                                            // A score of 0.999 or more stops all parts of this
                                                            // phase and skips the second phase. Confirmations
                                                            // already recorded remain and take part in the
                                                            // choice below.
                                                            if (confidence >= 0.999)
                                                            {
                                                                foundTop100 = true;
                                                                Interlocked.Increment(ref count100Phase1);
                                                                cts1.Cancel();
                                                            }
                                                        }
                                                        catch (Exception)
                                                        {
                                                            
                                                        }
                                                    }
                                                    if (ct1.IsCancellationRequested)
                                                    {
                                                        break;
                                                    }
                                                }
                                            });
                                            tasks.Add(t);
                                        }
                                        
                                        // All parts must finish before their results are read and
                                        // the tasks disposed.
                                        System.Threading.Tasks.Task.WaitAll(tasks.ToArray());

                                        // Dispose tasks
                                        for (int p = 0; p < EnrollThreads; p++)
                                        {
                                            tasks[p].Dispose();
                                        }

                                        // Just from Dictionary with top 100 if faster
                                        if (!foundTop100)
                                        {
                                            // The second phase scans the profiles with at most
                                            // four templates, but only when no top profile matched
                                            // at 0.999 or more. It splits and matches the same
                                            // way, with cts2 stopping the rest of this phase on a
                                            // near-exact match.
                                            List<System.Threading.Tasks.Task> tasks2 = new List<System.Threading.Tasks.Task>();

                                            // Dictionary with all profiles
                                            int part2 = DictionaryProfiles.Count / EnrollThreads;
                                            List<Dictionary<string, Dictionary<string, ObjectTargetTemplate>>> list2 = new List<Dictionary<string, Dictionary<string, ObjectTargetTemplate>>>();
                                            for (int g = 0; g < EnrollThreads - 1; g++)
                                            {
                                                list2.Add(DictionaryProfiles.Skip(part2 * g).Take(part2).ToDictionary(k => k.Key, v => v.Value));
                                            }
                                            list2.Add(DictionaryProfiles.Skip(part2 * (EnrollThreads - 1)).ToDictionary(k => k.Key, v => v.Value));
                                            
                                            // Create cancellation token
                                            CancellationTokenSource cts2 = new CancellationTokenSource();
                                            CancellationToken ct2 = cts2.Token;

                                            for (int p = 0; p < EnrollThreads; p++)
                                            {
                                                // Get part
                                                Dictionary<string, Dictionary<string, ObjectTargetTemplate>> DictionaryTemp = list2[p];

                                                // New parallel process
                                                System.Threading.Tasks.Task t = Task.Run(() =>
                                                {
                                                    try
                                                    {
                                                        foreach (var keyPair in DictionaryTemp)
                                                        {
                                                            foreach (var rowKey in keyPair.Value)
                                                            {
                                                                if (ct2.IsCancellationRequested)
                                                                {
                                                                    break;
                                                                }

                                                                float confidence = 0;
                                                                byte[] profileTemplate = rowKey.Value.Template;
                                                                Interlocked.Increment(ref countMatches);
                                                                Luxand.FSDK.MatchFaces(ref frameTemplate, ref profileTemplate, ref confidence);
                                                                if (confidence >= threshold)
                                                                {
                                                                    // The parts run in parallel and share both
                                                                    // dictionaries.
                                                                    lock (DictionaryProfileConfirmed)
                                                                    {
                                                                        if (!DictionaryProfileConfirmed.ContainsKey(keyPair.Key))
                                                                        {
                                                                            DictionaryProfileConfirmed[keyPair.Key] = 1;
                                                                        }
                                                                        else
                                                                        {
                                                                            DictionaryProfileConfirmed[keyPair.Key] = DictionaryProfileConfirmed[keyPair.Key] + 1;
                                                                        }

                                                                        if (!DictionaryProfileConfidence.ContainsKey(keyPair.Key))
                                                                        {
                                                                            DictionaryProfileConfidence[keyPair.Key] = confidence;
                                                                        }
                                                                        else if (confidence > DictionaryProfileConfidence[keyPair.Key])
                                                                        {
                                                                            DictionaryProfileConfidence[keyPair.Key] = confidence;
                                                                        }
                                                                    }
                                                                }
                                                                if (confidence >= 0.999)
                                                                {
                                                                    // A near-exact match here only stops the search. The
                                                                    // profile is still chosen by the rules below.
                                                                    Interlocked.Increment(ref count100Phase2);
                                                                    cts2.Cancel();
                                                                }
                                                            }
                                                            if (ct2.IsCancellationRequested)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    catch (Exception)
                                                    {
                                                        
                                                    }
                                                });
                                                tasks2.Add(t);
                                            }

                                            System.Threading.Tasks.Task.WaitAll(tasks2.ToArray());

                                            // Dispose tasks
                                            for (int p = 0; p < EnrollThreads; p++)
                                            {
                                                tasks2[p].Dispose();
                                            }
                                        }

                                        // Attribute found profile by confidence
                                        foreach (var row in DictionaryProfileConfidence.OrderByDescending(x => x.Value).ToDictionary(pair => pair.Key, pair => pair.Value))
                                        {
                                            try
                                            {
                                                // The first profile in descending order of best
                                                // score that is above 0.9975 is chosen. Because the
                                                // order is descending, only the top entry can pass.
                                                if (DictionaryProfileConfidence[row.Key] > 0.9975)
                                                {
                                                    frame.GuidTargetProfile = row.Key;
                                                    break;
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                
                                            }
                                        }

                                        // Attribute found profile by confirmed (> 25% confirmed)
                                        if (frame.GuidTargetProfile == null)
                                        {
                                            // When no score passed, profiles are tried in
                                            // descending order of confirmation count, and the
                                            // first whose confirmations make up at least a quarter
                                            // of its template count is chosen. For example, 2 of 5
                                            // templates (0.4) passes, while 1 of 5 (0.2) does not.
                                            foreach (var row in DictionaryProfileConfirmed.OrderByDescending(x => x.Value).ToDictionary(pair => pair.Key, pair => pair.Value))
                                            {
                                                try
                                                {
                                                    // Looks the profile up in whichever dictionary holds
                                                    // it now, and divides by 1 when neither does.
                                                    float profileTemplateCount = DictionaryProfiles.ContainsKey(row.Key) ? DictionaryProfiles[row.Key].Count : DictionaryProfilesTop.ContainsKey(row.Key) ? DictionaryProfilesTop[row.Key].Count : 1;
                                                    float confirmedShare = DictionaryProfileConfirmed[row.Key] / profileTemplateCount;
                                                    if (confirmedShare >= 0.25)
                                                    {
                                                        frame.GuidTargetProfile = row.Key;
                                                        break;
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                    
                                                }
                                            }
                                        }
                                        // An empty profile object is passed along with the frame
                                        // and template.
                                        ObjectTargetProfile objectTargetProfile = new ObjectTargetProfile();

                                        sProcessing.Stop();
                                        sFaceImages.Stop();

                                        sSaveResults.Start();
                                        sApply.Start();

                                        if (frame.GuidTargetProfile != null)
                                        {
                                            // An auto-enroll record is written only when a profile
                                            // was chosen. The new template reuses the frame's data
                                            // template guid, and its creation date is counted in
                                            // seconds from 1970-01-01 on the local clock.
                                            mainWindow.dbLocal.dbJobManagement.InsertAutoEnroll(objectTargetProfile, frame, new ObjectTargetTemplate()
                                            {
                                                GuidTargetTemplate = frame.GuidDataTemplate,
                                                GuidTargetItem = frame.GuidTargetItem,
                                                GuidTargetProfile = frame.GuidTargetProfile,
                                                GuidTargetSet = frame.GuidTargetSet,
                                                UserCreatedGuid = frame.UserCreatedGuid,
                                                UserCreatedUsername = frame.UserCreatedUsername,
                                                DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString(),
                                                Image = frame.FrameByteMedia,
                                                Template = frame.FrameTemplate,
                                                Name = frame.FrameTimestamp,
                                                TargetAge = frame.Age,
                                                TargetGender = frame.Gender
                                            });
                                        }
                                              
                                        sSaveResults.Stop();
                                        sApply.Stop();

                                        sMD5.Start();
                                    }
                                    sMD5.Stop();

                                    sFileUpdating.Start();
                                    sSaveMeasure.Reset();
                                    sSaveMeasure.Start();
                                    // Marks every frame taken in this batch, matched or not, as
                                    // processed.
                                    if (ListUpdated.Count > 0)
                                        mainWindow.dbLocal.dbDataManagementItemTemplate.UpdateProcessed(ListUpdated);
                                    sFileUpdating.Stop();
                                    sSaveMeasure.Stop();

                                    sBatch.Stop();
                                    benchmark = benchmark + "  Total biometrics: " + countBiometrics.ToString("N0");
                                    benchmark = benchmark + "  Batch run: " + sBatch.Elapsed.TotalSeconds.ToString("N1") + "s";
                                    benchmark = benchmark + "  Total run: " + s.Elapsed.TotalSeconds.ToString("N0") + "s";

                                    // The header label belongs to the UI thread, so the text is
                                    // set through the dispatcher. Invoke blocks the worker until
                                    // the UI has run it.
                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        mainWindow.job_list.lblHeader.Content = benchmark;
                                    }));
                                    
                                    SelectedObjectJob.IsActive = true;
                                    SelectedObjectJob.IsActiveStatus = "Running";
                                    SelectedObjectJob.RunElapsed = CalculateStreamElapsed((int)stopwatch.Elapsed.TotalSeconds);
                                    SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                                    mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);

                                    // RunProcessed counts every fetched frame, so only an empty
                                    // fetch ends the batch loop.
                                    if (SelectedObjectJob.RunProcessed == 0)
                                    {
                                        break;
                                    }
                                }
                                catch (Exception)
                                {
                                    // If a batch throws, the frames listed so far are still
                                    // marked. There is no break here, so the loop goes on with the
                                    // next batch unless ct is cancelled.
                                    mainWindow.dbLocal.dbDataManagementItemTemplate.UpdateProcessed(ListUpdated);
                                }
                            }
                        }
                        // TargetDB - Profiles database
                        else if (SelectedObjectJob.SourceType == "d12")
                        {
                            while (true)
                            {
                                if (ct.IsCancellationRequested)
                                {
                                    break;
                                }
                                
                                SelectedObjectJob.RunProcessed = 0;
                                // Fetches profiles of the source set through SelectForCommit.
                                List<ObjectTargetProfile> table = mainWindow.dbLocal.dbTargetManagementProfile.SelectForCommit(new DataManagementSearch() { GuidDataSet = SelectedObjectJob.SourceDatabase });
                                if (table.Count > 0)
                                {
                                    // DestinationGuid is reused to pick the mode. "OSINT" updates
                                    // through the web service. Any other value uses Solr, where
                                    // "SOLR" writes the recognition fields and "SOLRRESET" clears
                                    // them; other values only mark the rows processed and commit.
                                    if (SelectedObjectJob.DestinationGuid != "OSINT")
                                    {
                                        // Load RaldeDex index
                                        Startup.Container.Clear();
                                        Startup.InitContainer();
                                        Startup.Init<Sys_post>("http://" + SelectedObjectJob.DestinationIp + ":8983/solr/sys_post");
                                        var solr = ServiceLocator.Current.GetInstance<ISolrOperations<Sys_post>>();

                                        // Save message
                                        foreach (var row in table)
                                        {
                                            SelectedObjectJob.RunProcessed = SelectedObjectJob.RunProcessed + 1;
                                            SelectedObjectJob.RunProcessedTotal = SelectedObjectJob.RunProcessedTotal + 1;

                                            try
                                            {
                                                if (SelectedObjectJob.DestinationGuid == "SOLR")
                                                {
                                                    // Each Solr document is addressed by the row's
                                                    // FileSecondaryId.
                                                    solr.AtomicUpdate(new Sys_post { id = row.FileSecondaryId }, new[] { new AtomicUpdateSpec("img_fr", AtomicUpdateType.Set, "True") });


                                                    // Profile Id
                                                    string[] pp = row.GuidTargetProfile.Split(';');
                                                    for (int t = 0; t < pp.Length; t++)
                                                    {
                                                        var p = pp[t];
                                                        if (t == 0)
                                                        {
                                                            solr.AtomicUpdate(new Sys_post { id = row.FileSecondaryId }, new[] { new AtomicUpdateSpec("img_rid", AtomicUpdateType.Set, p) });
                                                        }
                                                        else
                                                        {
                                                            solr.AtomicUpdate(new Sys_post { id = row.FileSecondaryId }, new[] { new AtomicUpdateSpec("img_rid", AtomicUpdateType.Add, p) });
                                                        }
                                                    }

                                                    // Profile Name
                                                    string[] nn = row.Name.Split(';');
                                                    for (int t = 0; t < nn.Length; t++)
                                                    {
                                                        // Names are trimmed and lower-cased, and they are
                                                        // split and applied the same way as the ids.
                                                        var n = nn[t].Trim().ToLower();
                                                        if (t == 0)
                                                        {
                                                            solr.AtomicUpdate(new Sys_post { id = row.FileSecondaryId }, new[] { new AtomicUpdateSpec("img_rnm", AtomicUpdateType.Set, n) });
                                                        }
                                                        else
                                                        {
                                                            solr.AtomicUpdate(new Sys_post { id = row.FileSecondaryId }, new[] { new AtomicUpdateSpec("img_rnm", AtomicUpdateType.Add, n) });
                                                        }
                                                    }
                                                }
                                                else if (SelectedObjectJob.DestinationGuid == "SOLRRESET")
                                                {
                                                    // Each of the three fields is set to an empty
                                                    // string.
                                                    solr.AtomicUpdate(new Sys_post { id = row.FileSecondaryId }, new[] { new AtomicUpdateSpec("img_rid", AtomicUpdateType.Set, "") });
                                                    solr.AtomicUpdate(new Sys_post { id = row.FileSecondaryId }, new[] { new AtomicUpdateSpec("img_rnm", AtomicUpdateType.Set, "") });
                                                    solr.AtomicUpdate(new Sys_post { id = row.FileSecondaryId }, new[] { new AtomicUpdateSpec("img_fr", AtomicUpdateType.Set, "") });
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }

                                            // The row is marked processed even if its Solr update
                                            // threw.
                                            row.IsProcessed = "True";
                                            mainWindow.dbLocal.dbTargetManagementItem.UpdateIsProcessed(row);
                                        }

                                        // Commits once per batch. This call is outside the per-row
                                        // try, so a failure ends the job with an Error status.
                                        solr.Commit();
                                    }
                                    else
                                    {
                                        // Save message
                                        foreach (var row in table)
                                        {
                                            SelectedObjectJob.RunProcessed = SelectedObjectJob.RunProcessed + 1;
                                            SelectedObjectJob.RunProcessedTotal = SelectedObjectJob.RunProcessedTotal + 1;

                                            // As with Solr, a failed update does not hold the row back.
                                            try
                                            {
                                                // The post and the profile are both flagged with the
                                                // row's FileSecondaryId as the key.
                                                mainWindow.webServiceOsint.Osint_PostUpdateFR(new ObjectOsintPostItem() { Key = row.FileSecondaryId, BFR = "1" });
                                                mainWindow.webServiceOsint.Osint_ProfileUpdateFR(new ObjectOsintProfileItem() { Key = row.FileSecondaryId, BFR = "1" });
                                            }
                                            catch (Exception)
                                            {
                                            }
                                            row.IsProcessed = "True";
                                            mainWindow.dbLocal.dbTargetManagementItem.UpdateIsProcessed(row);
                                        }
                                    }
                                    
                                    SelectedObjectJob.IsActive = true;
                                    SelectedObjectJob.IsActiveStatus = "Running";
                                    SelectedObjectJob.RunElapsed = CalculateStreamElapsed((int)stopwatch.Elapsed.TotalSeconds);
                                    SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                                    mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);

                                    if (SelectedObjectJob.RunProcessed == 0)
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    // An empty SelectForCommit result ends the loop.
                                    break;
                                }
                            }
                        }
                        // TargetDB - Images database
                        else if (SelectedObjectJob.SourceType == "d13")
                        {
                            while (true)
                            {
                                if (ct.IsCancellationRequested)
                                {
                                    break;
                                }

                                SelectedObjectJob.RunProcessed = 0;
                                // Fetches up to 100 items of the source set through
                                // SelectForReset.
                                List<ObjectFrame> table = mainWindow.dbLocal.dbDataManagementItem.SelectForReset(new DataManagementSearch() { Limit = "100", Page = 0, GuidTargetSet = SelectedObjectJob.SourceDatabase });

                                // Load RaldeDex index
                                Startup.Container.Clear();
                                Startup.InitContainer();
                                Startup.Init<Sys_post>("http://" + SelectedObjectJob.DestinationIp + ":8983/solr/sys_post");
                                var solr = ServiceLocator.Current.GetInstance<ISolrOperations<Sys_post>>();

                                // Save message
                                foreach (var row in table)
                                {
                                    SelectedObjectJob.RunProcessed = SelectedObjectJob.RunProcessed + 1;
                                    SelectedObjectJob.RunProcessedTotal = SelectedObjectJob.RunProcessedTotal + 1;

                                    try
                                    {
                                        // Clears the same three Solr fields that the "SOLRRESET"
                                        // mode clears.
                                        solr.AtomicUpdate(new Sys_post { id = row.FileSecondaryId }, new[] { new AtomicUpdateSpec("img_rid", AtomicUpdateType.Set, "") });
                                        solr.AtomicUpdate(new Sys_post { id = row.FileSecondaryId }, new[] { new AtomicUpdateSpec("img_rnm", AtomicUpdateType.Set, "") });
                                        solr.AtomicUpdate(new Sys_post { id = row.FileSecondaryId }, new[] { new AtomicUpdateSpec("img_fr", AtomicUpdateType.Set, "") });
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    // The item is marked processed whether or not its Solr update
                                    // succeeded.
                                    row.IsProcessed = "True";
                                    mainWindow.dbLocal.dbDataManagementItem.UpdateIsProcessed(row);
                                }

                                // An unreachable Solr fails here as in the updates above, so the job
                                // still ends once every file is marked.
                                try
                                {
                                    solr.Commit();
                                }
                                catch (Exception)
                                {
                                }

                                SelectedObjectJob.IsActive = true;
                                SelectedObjectJob.IsActiveStatus = "Running";
                                SelectedObjectJob.RunElapsed = CalculateStreamElapsed((int)stopwatch.Elapsed.TotalSeconds);
                                SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                                mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);

                                // This branch saves "Stopped" itself when a batch is empty.
                                // Leaving the loop still goes through the end-of-round check,
                                // which for repeat type "0" finishes the job.
                                if (SelectedObjectJob.RunProcessed == 0)
                                {
                                    SelectedObjectJob.IsActive = false;
                                    SelectedObjectJob.IsActiveStatus = "Stopped";
                                    mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);
                                    break;
                                }
                            }
                        }

                        //  Check if no records to process to finish repeatStart
                        if (runProcessed == 0 && runNotProcessed == 0)
                        {
                            // No next runing
                            if (SelectedObjectJob.RunRepeatType == "0")
                            {
                                // Repeat type "0" ends the job after the first round that counted
                                // nothing. For a "d7" source that is the first empty page.
                                break;
                            }

                            // Minutely
                            else if (SelectedObjectJob.RunRepeatType == "1")
                            {
                                SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                                SelectedObjectJob.IsActiveStatus = "Waiting next run";
                                SelectedObjectJob.IsActive = true;
                                mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);
                                // For type "1", RunRepeatValue is in seconds, so 60 waits one
                                // minute.
                                NextRun = DateTime.Now.AddMilliseconds(SelectedObjectJob.RunRepeatValue * 1000);
                                // The offset goes back to RunOffset, so the next round reads the
                                // source from the configured start again.
                                runOffsetCount = int.Parse(SelectedObjectJob.RunOffset);
                            }
                            // Hourely
                            else if (SelectedObjectJob.RunRepeatType == "2")
                            {
                                SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                                SelectedObjectJob.IsActiveStatus = "Waiting next run";
                                SelectedObjectJob.IsActive = true;
                                mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);
                                // For type "2", RunRepeatValue is in minutes, so 30 waits half an
                                // hour.
                                NextRun = DateTime.Now.AddMilliseconds(SelectedObjectJob.RunRepeatValue * 1000 * 60);
                                runOffsetCount = int.Parse(SelectedObjectJob.RunOffset);
                            }
                            // Daily
                            else if (SelectedObjectJob.RunRepeatType == "3")
                            {
                                // The daily value is HHMM. RunRepeatValue 730 is padded to "0730",
                                // which means 07:30 today, or 07:30 tomorrow if that time has
                                // already passed.
                                int time = SelectedObjectJob.RunRepeatValue;
                                int hourConfig = int.Parse(time.ToString("0000").Substring(0, 2));
                                int minuteConfig = int.Parse(time.ToString("0000").Substring(2, 2));

                                // The hour must be 0–23 and the minute 0–59. A value such as 2460
                                // makes the DateTime constructor throw, which ends the job with an
                                // Error status.
                                DateTime NextRunTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hourConfig, minuteConfig, 0);
                                DateTime NextRunTimeAfter = DateTime.Now.AddDays(1);
                                NextRunTimeAfter = new DateTime(NextRunTimeAfter.Year, NextRunTimeAfter.Month, NextRunTimeAfter.Day, hourConfig, minuteConfig, 0);
                                if (DateTime.Now < NextRunTime)
                                {
                                    // Only the daily type fills RunNextRun for the job list.
                                    SelectedObjectJob.RunNextRun = NextRunTime.ToShortDateString() + " " + NextRunTime.ToShortTimeString();
                                    NextRun = NextRunTime;
                                }
                                else
                                {
                                    SelectedObjectJob.RunNextRun = NextRunTimeAfter.ToShortDateString() + " " + NextRunTimeAfter.ToShortTimeString();
                                    NextRun = NextRunTimeAfter;
                                }
                                SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                                SelectedObjectJob.IsActiveStatus = "Waiting next run";
                                SelectedObjectJob.IsActive = true;
                                mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);
                                runOffsetCount = int.Parse(SelectedObjectJob.RunOffset);
                            }
                        }
                        else
                        {
                            // A round that counted rows starts the next one at once, so "d7" pages
                            // follow each other without waiting.
                            SelectedObjectJob.IsActiveStatus = "Running";
                            SelectedObjectJob.IsActive = true;
                            SelectedObjectJob.RunElapsed = CalculateStreamElapsed((int)stopwatch.Elapsed.TotalSeconds);
                            SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                            mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing run ends the job, and its status shows the error in the job
                        // list instead of "Finished".
                        var error = ex.Message;
                        SelectedObjectJob.IsActive = false;
                        SelectedObjectJob.IsActiveStatus = "Error: " + error;
                        SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                        mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);
                        return;
                    }
                }
                // Reached after a break, whether from the end of work, from cancellation, or from
                // the file or "d8" branches.
                SelectedObjectJob.IsActive = false;
                SelectedObjectJob.IsActiveStatus = "Finished";
                SelectedObjectJob.RunLastRun = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                mainWindow.dbLocal.dbJobManagement.UpdateRun(SelectedObjectJob);
            });
            // Returns once the task is queued, as the summary says. Failures inside the worker
            // show up only in the job's status.
            return true;
        }

        /// <summary>
        /// Imports one file as a data item. FileType "1" is an image and "2" is a video. It returns
        /// false if reading or enrolling throws. The frame is not kept in ListProcessed or
        /// ListError, which only the PostgreSQL import reads, so a folder is not held in memory.
        /// </summary>
        public bool CreateDataItemFileSystem(ObjectFrame objectFrame)
        {
            try
            {
                // If image 
                if (objectFrame.FileType == "1")
                {
                    // The name is the text after the last backslash. Only backslash separators are
                    // split, so "C:\in\img.png" gives FileName "img" and FileExtension ".png".
                    objectFrame.FileName = objectFrame.FilePathMedia.Split('\\')[objectFrame.FilePathMedia.Split('\\').Length - 1];
                    objectFrame.FileExtension = System.IO.Path.GetExtension(objectFrame.FileName);
                    objectFrame.FileName = objectFrame.FileName.Replace(objectFrame.FileExtension, "");
                    objectFrame.FileNameFull = objectFrame.FileName + objectFrame.FileExtension;
                    // Counted in seconds from 1970-01-01 on the local clock, not UTC.
                    objectFrame.FileDateImported = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                    objectFrame.FrameByteMedia = File.ReadAllBytes(objectFrame.FilePathMedia);

                    // Enrolls the image with the age and gender, face count and rotation options
                    // chosen in the dialog.
                    objectFrame = new FunctionEnroll(mainWindow).EnrollImage(objectFrame, paramCalculateAgeGender, paramExpectedFaces, paramRotationCheck);
                }
                else if (objectFrame.FileType == "2")
                {
                    objectFrame.FileName = objectFrame.FilePathMedia.Split('\\')[objectFrame.FilePathMedia.Split('\\').Length - 1];
                    objectFrame.FileExtension = System.IO.Path.GetExtension(objectFrame.FileName);
                    objectFrame.FileName = objectFrame.FileName.Replace(objectFrame.FileExtension, "");
                    objectFrame.FileNameFull = objectFrame.FileName + objectFrame.FileExtension;
                    objectFrame.FileDateImported = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

                    // FrameByteMedia
                    Stream stream = File.OpenRead(objectFrame.FilePathMedia);
                    byte[] buffer = new byte[32768];
                    int read;
                    MemoryStream ms = new MemoryStream();
                    while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        ms.Write(buffer, 0, read);
                    }
                    objectFrame.FrameByteMedia = ms.ToArray();
                    stream.Close();
                    stream.Dispose();

                    objectFrame = new FunctionEnroll(mainWindow).EnrollVideo(objectFrame);
                }
                // Returns true whenever no exception was thrown, whatever the enroll produced.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Attaches an image file to an existing profile, found by a key taken from its folder name
        /// or file name. The key is cut to GroupCharacters characters when that is set. The method
        /// returns false when no profile has that key or any step throws.
        /// </summary>
        public bool CreateTargetItemFileSystem(ObjectFrame objectFrame, bool isNameFromDirectory)
        {
            try
            {
                string profileName = "";
                FileInfo fInfo = new FileInfo(objectFrame.FilePathMedia);

                if (isNameFromDirectory)
                {
                    // Directory.Name is the nearest folder, so "C:\in\A123\1.jpg" gives the key
                    // "A123".
                    profileName = fInfo.Directory.Name;
                }
                else
                {
                    // FileInfo.Name includes the extension, so here the key is, for example,
                    // "A123.jpg" before cutting.
                    profileName = fInfo.Name;
                }

                if (SelectedObjectJob.GroupCharacters != "")
                {
                    // GroupCharacters is read as a prefix length. With "4", "A123_01.jpg" becomes
                    // "A123", and shorter names stay whole.
                    profileName = profileName.Length >= int.Parse(SelectedObjectJob.GroupCharacters) ? profileName.Substring(0, int.Parse(SelectedObjectJob.GroupCharacters)) : profileName;
                }

                ObjectList objectList = new ObjectList();
                objectList.GuidTargetSet = SelectedObjectJob.DestinationGuid;
                objectList.FileSecondaryId = profileName;
                objectFrame.GuidTargetProfile = mainWindow.dbLocal.dbTargetManagementProfile.SelectByFileSecondaryId(objectList);

                // An empty guid means no profile in the destination set has this key.
                if (objectFrame.GuidTargetProfile == "") return false;

                objectFrame.GuidTargetSet = SelectedObjectJob.DestinationGuid;

                // Complete FrameObject
                objectFrame.FileName = objectFrame.FilePathMedia.Split('\\')[objectFrame.FilePathMedia.Split('\\').Length - 1];
                objectFrame.FileExtension = System.IO.Path.GetExtension(objectFrame.FileName);
                objectFrame.FileName = objectFrame.FileName.Replace(objectFrame.FileExtension, "");
                objectFrame.FileNameFull = objectFrame.FileName + objectFrame.FileExtension;
                objectFrame.FileDateImported = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                objectFrame.UserCreatedGuid = mainWindow.ObjectUser.Guid;
                objectFrame.UserCreatedUsername = mainWindow.ObjectUser.Username;
                objectFrame.FrameByteMedia = File.ReadAllBytes(objectFrame.FilePathMedia);

                // These job fields must hold "True" or "False" for bool.Parse, in any letter case.
                // Rotation is checked when either the job or the dialog asks for it.
                objectFrame.IsCheckRotate = bool.Parse(SelectedObjectJob.IsCheckRotate) || paramRotationCheck == 1;
                objectFrame.IsCheckResolution = bool.Parse(SelectedObjectJob.IsCheckResolution);
                objectFrame.IsCheckQuality = bool.Parse(SelectedObjectJob.IsCheckQuality);

                // The expected faces and rotation chosen in DM_ImportDetails at the start apply too.
                objectFrame = new FunctionEnroll(mainWindow).EnrollTargetImage(objectFrame, paramExpectedFaces);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a data item from one source row and enrolls it. The frame goes to ListProcessed
        /// when FrameCImage is set and to ListError otherwise, and the "d7" branch uses those lists
        /// for delete-after and error backup.
        /// </summary>
        public bool CreateDataItemPostgreSQL(NpgsqlDataReader reader)
        {
            ObjectFrame objectFrame = new ObjectFrame();
            try
            {
                // Set first, so that a frame which fails later still carries its source guid into
                // ListError. Guid is a new value for the copy.
                objectFrame.GuidIntegration = reader["guid"].ToString();

                objectFrame.Guid = Guid.NewGuid().ToString();
                objectFrame.ListFaces = new List<ObjectFace>();
                objectFrame.GuidParent = SelectedObjectJob.DestinationGuid;
                objectFrame.FileSecondaryId = reader["file_secondary_id"].ToString();
                objectFrame.FileName = reader["file_name"].ToString();
                // An empty file_name falls back to file_secondary_id, and no extension is taken
                // from it.
                if (objectFrame.FileName == "")
                {
                    objectFrame.FileName = reader["file_secondary_id"].ToString();
                }
                else
                {
                    objectFrame.FileExtension = Path.GetExtension(objectFrame.FileName);
                }
                // A missing extension, or one longer than four characters, becomes ".jpg". For
                // example, "photo.png" keeps ".png", while "photo.jpeg" is given ".jpg".
                if (objectFrame.FileExtension == "" || objectFrame.FileExtension == null || objectFrame.FileExtension.Length > 4) objectFrame.FileExtension = ".jpg";
                objectFrame.FileExtension = System.Text.RegularExpressions.Regex.Replace(objectFrame.FileExtension, @"\?.*", "");
                objectFrame.FileName = objectFrame.FileName.Replace(objectFrame.FileExtension, "");
                objectFrame.FileNameFull = objectFrame.FileName + objectFrame.FileExtension;
                objectFrame.FileType = reader["file_type"].ToString();
                objectFrame.FileAuthor = reader["file_author"].ToString();
                objectFrame.FileDuration = "0";
                objectFrame.FileAuthorUsername = reader["file_author_username"].ToString();
                objectFrame.FileDateCreated = reader["file_date_created"].ToString();
                objectFrame.FileDateImported = reader["file_date_imported"].ToString();
                objectFrame.FileSourceName = reader["file_source_name"].ToString();
                objectFrame.FileSourceType = reader["file_source_type"].ToString();
                objectFrame.FileSourceDomain = reader["file_source_domain"].ToString();
                objectFrame.FileSourceUrl = reader["file_source_url"].ToString();
                objectFrame.FileDescription = reader["file_description"].ToString();
                objectFrame.FileUrl = reader["file_url"].ToString();
                objectFrame.FileLocationName = reader["file_location_name"].ToString();
                objectFrame.FileLocationCountry = reader["file_location_country"].ToString();
                objectFrame.FileLocationState = reader["file_location_state"].ToString();
                objectFrame.FileLocationCity = reader["file_location_city"].ToString();
                objectFrame.FileLocationAddress = reader["file_location_address"].ToString();
                objectFrame.FileLocationPostalCode = reader["file_location_postal_code"].ToString();
                objectFrame.FileLocationCoordinates = reader["file_location_coordinates"].ToString();
                objectFrame.UserCreatedGuid = mainWindow.ObjectUser.Guid;
                objectFrame.UserCreatedUsername = mainWindow.ObjectUser.Username;
                // file_object holds the media as base64 text. Invalid text throws, and the row
                // goes to ListError.
                objectFrame.FrameByteMedia = Convert.FromBase64String(reader["file_object"].ToString());

                if (objectFrame.FileType == "1")
                {
                    // Source rows are enrolled with all three image options at 0, not with the
                    // dialog values.
                    objectFrame = new FunctionEnroll(mainWindow).EnrollImage(objectFrame, 0, 0, 0);
                }
                else if (objectFrame.FileType == "2")
                {
                    objectFrame = new FunctionEnroll(mainWindow).EnrollVideo(objectFrame);
                }
                // FrameCImage being set is the test for a successful enroll.
                if (objectFrame.FrameCImage != null)
                {
                    ListProcessed.Add(objectFrame);
                    return true;
                }
                else
                {
                    ListError.Add(objectFrame);
                    return false;
                }
            }
            catch
            {
                ListError.Add(objectFrame);
                return false;
            }
        }

        /// <summary>
        /// With "delete after", removes an imported source file, read-only ones too. A file that
        /// cannot be deleted stays; the job goes on with the next, instead of importing the whole
        /// folder again. Without it the file and its attributes are left as they are.
        /// </summary>
        private void DeleteSourceFile(string filePath)
        {
            // Without ActionDeleteAfter this returns before any attribute is touched.
            if (!SelectedObjectJob.ActionDeleteAfter) return;
            try
            {
                File.SetAttributes(filePath, FileAttributes.Normal);
                File.Delete(filePath);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Creates one profile per key taken from a file's folder or name, with default fields and
        /// an alert row with every alert off. A key that already has a profile counts as success,
        /// and nothing is inserted.
        /// </summary>
        public bool CreateTargetProfileFileSystem(string filePath, bool isNameFromDirectory)
        {
            try
            {
                string profileName = "";
                string profileFullName = "";
                FileInfo fInfo = new FileInfo(filePath);

                if (isNameFromDirectory)
                {
                    profileName = fInfo.Directory.Name;
                    // The display name turns underscores and hyphens into spaces, so the folder
                    // "A1_b-c" is shown as "A1 b c".
                    profileFullName = fInfo.Directory.Name.Replace("_", " ").Replace("-", " ");
                }
                else
                {
                    profileName = fInfo.Name;
                    // The extension is removed before the replacement, so "A1_b.jpg" becomes "A1
                    // b".
                    profileFullName = profileName.Replace(Path.GetExtension(profileName), "").Replace("_", " ").Replace("-", " ");
                }

                if (SelectedObjectJob.GroupCharacters != "")
                {
                    // The key and the display name are both cut to the same prefix length.
                    profileName = profileName.Length >= int.Parse(SelectedObjectJob.GroupCharacters) ? profileName.Substring(0, int.Parse(SelectedObjectJob.GroupCharacters)) : profileName;
                    profileFullName = profileFullName.Length >= int.Parse(SelectedObjectJob.GroupCharacters) ? profileFullName.Substring(0, int.Parse(SelectedObjectJob.GroupCharacters)) : profileFullName;
                }

                // A person's further images (same folder or key) find the profile already made.
                if (mainWindow.dbLocal.dbTargetManagementProfile.SelectByFileSecondaryId(new ObjectList() { GuidTargetSet = SelectedObjectJob.DestinationGuid, FileSecondaryId = profileName }) != "") return true;

                string guid = Guid.NewGuid().ToString();
                // The profile insert reports success as "OK". The alert row is written only after
                // it succeeds.
                string stateProfile = mainWindow.dbLocal.dbTargetManagementProfile.Insert(new ObjectTargetProfile()
                {
                    GuidTargetProfile = guid,
                    GuidTargetSet = SelectedObjectJob.DestinationGuid,
                    FileSecondaryId = profileName,
                    Name = profileFullName,
                    Surname = "",
                    Gender = "0",
                    Age = "-1",
                    Description = "",
                    DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString(),
                    Type = "t0",
                    BirthDate = "",
                    BirthCountry = "",
                    BirthCity = "",
                    Priority = "p0",
                    UserCreatedGuid = mainWindow.ObjectUser.Guid,
                    UserCreatedUsername = mainWindow.ObjectUser.Username,
                });

                // Insert profile alert
                if (stateProfile == "OK")
                {
                    bool stateProfileAlert = mainWindow.dbLocal.dbTargetManagementProfileAlert.Insert(new ObjectTargetProfileAlert()
                    {
                        GuidTargetProfile = guid,
                        GuidTargetSet = SelectedObjectJob.DestinationGuid,
                        AlertEmail = "0",
                        AlertSms = "0",
                        AlertApplication = "0",
                        EmailRecipients = "",
                        SmsRecipients = "",
                        AlertRetention = "10"
                    });

                    // The method returns true only when both inserts succeeded.
                    if (stateProfileAlert)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Copies one source profile row into the destination set under a new guid, with an alert
        /// row that has every alert off. An empty gender becomes "0". Neither ListProcessed nor
        /// ListError is touched.
        /// </summary>
        public bool CreateTargetProfilePostgreSQL(NpgsqlDataReader reader)
        {
            try
            {
                string guidTargetProfile = Guid.NewGuid().ToString();
                string stateProfile = mainWindow.dbLocal.dbTargetManagementProfile.Insert(new ObjectTargetProfile()
                {
                    GuidTargetProfile = guidTargetProfile,
                    GuidTargetSet = SelectedObjectJob.DestinationGuid,
                    FileSecondaryId = reader["file_secondary_id"].ToString(),
                    Name = reader["name"].ToString(),
                    Surname = reader["surname"].ToString(),
                    Gender = reader["gender"].ToString() != "" ? reader["gender"].ToString() : "0",
                    Age = reader["age"].ToString(),
                    Description = reader["description"].ToString(),
                    DateCreated = reader["date_created"].ToString(),
                    Type = reader["type"].ToString(),
                    BirthDate = reader["birth_date"].ToString(),
                    BirthCountry = reader["birth_country"].ToString(),
                    BirthCity = reader["birth_city"].ToString(),
                    Priority = reader["priority"].ToString(),
                    UserCreatedGuid = mainWindow.ObjectUser.Guid,
                    UserCreatedUsername = mainWindow.ObjectUser.Username,
                });

                // Insert profile alert
                if (stateProfile == "OK" && mainWindow.dbLocal.dbTargetManagementProfileAlert.Insert(new ObjectTargetProfileAlert()
                {
                    GuidTargetProfile = guidTargetProfile,
                    GuidTargetSet = SelectedObjectJob.DestinationGuid,
                    AlertEmail = "0",
                    AlertSms = "0",
                    AlertApplication = "0",
                    EmailRecipients = "",
                    SmsRecipients = "",
                    AlertRetention = "10"
                }))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Adds a target image from one source row to a profile. It uses guid_target_profile when
        /// that is filled, and otherwise the profile whose FileSecondaryId equals file_secondary_id
        /// in the destination set. When no profile is found it returns false without touching the
        /// lists.
        /// </summary>
        public bool CreateTargetItemPostgreSQL(NpgsqlDataReader reader){
            ObjectFrame objectFrame = new ObjectFrame();
            try
            {
                string guidTargetProfile = "";
                if (reader["guid_target_profile"].ToString() != "")
                {
                    guidTargetProfile = reader["guid_target_profile"].ToString();
                }
                else
                {
                    guidTargetProfile = mainWindow.dbLocal.dbTargetManagementProfile.SelectByFileSecondaryId(new ObjectList() { GuidTargetSet = SelectedObjectJob.DestinationGuid, FileSecondaryId = reader["file_secondary_id"].ToString() });
                }

                if (guidTargetProfile == "") return false;

                objectFrame.GuidTargetSet = SelectedObjectJob.DestinationGuid;
                objectFrame.GuidTargetProfile = guidTargetProfile;
                objectFrame.FileSecondaryId = reader["file_secondary_id"].ToString();
                objectFrame.FileName = reader["file_name"].ToString();
                // Unlike the data import, no default extension is applied, so an empty file_name
                // leaves all three name fields empty.
                objectFrame.FileExtension = System.IO.Path.GetExtension(objectFrame.FileName);
                objectFrame.FileName = objectFrame.FileName.Replace(objectFrame.FileExtension, "");
                objectFrame.FileNameFull = objectFrame.FileName + objectFrame.FileExtension;
                objectFrame.FileType = reader["file_type"].ToString();
                objectFrame.FileAuthor = reader["file_author"].ToString();
                objectFrame.FileDuration = "0";
                objectFrame.FileAuthorUsername = reader["file_author_username"].ToString();
                objectFrame.FileDateCreated = reader["file_date_created"].ToString();
                objectFrame.FileDateImported = reader["file_date_imported"].ToString();
                objectFrame.FileSourceName = reader["file_source_name"].ToString();
                objectFrame.FileSourceType = reader["file_source_type"].ToString();
                objectFrame.FileSourceDomain = reader["file_source_domain"].ToString();
                objectFrame.FileSourceUrl = reader["file_source_url"].ToString();
                objectFrame.FileDescription = reader["file_description"].ToString();
                objectFrame.FileUrl = reader["file_url"].ToString();
                objectFrame.FileLocationName = reader["file_location_name"].ToString();
                objectFrame.FileLocationCountry = reader["file_location_country"].ToString();
                objectFrame.FileLocationState = reader["file_location_state"].ToString();
                objectFrame.FileLocationCity = reader["file_location_city"].ToString();
                objectFrame.FileLocationAddress = reader["file_location_address"].ToString();
                objectFrame.FileLocationPostalCode = reader["file_location_postal_code"].ToString();
                objectFrame.FileLocationCoordinates = reader["file_location_coordinates"].ToString();
                objectFrame.UserCreatedGuid = mainWindow.ObjectUser.Guid;
                objectFrame.UserCreatedUsername = mainWindow.ObjectUser.Username;
                objectFrame.FrameByteMedia = Convert.FromBase64String(reader["file_object"].ToString());

                // Only FileType "1" is enrolled. Rows of other types are still added to
                // ListProcessed and counted as processed.
                if (objectFrame.FileType == "1")
                {
                    objectFrame = new FunctionEnroll(mainWindow).EnrollTargetImage(objectFrame);
                }

                ListProcessed.Add(objectFrame);
                return true;
            }
            catch (Exception ex)
            {
                // A failed frame goes into both lists, so with ActionDeleteAfter it is also
                // removed from the source.
                ListError.Add(objectFrame);
                ListProcessed.Add(objectFrame);
                return false;
            }
        }

        /// <summary>
        /// Formats seconds as HH:MM:SS with the hours counted past a day, so 3725 gives "01:02:05"
        /// and 90000 seconds (25 h) shows as "25:00:00".
        /// </summary>
        private string CalculateStreamElapsed(int _seconds)
        {
            // Set video time in H:I:S
            TimeSpan ts = TimeSpan.FromSeconds(_seconds);
            return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)ts.TotalHours, ts.Minutes, ts.Seconds, ts.Milliseconds);
        }

        /// <summary>
        /// Reprocesses one stored data item: it deletes the item's templates, runs ProcessImage,
        /// inserts one template per face found with its position, and sets IsFaceDetected. Whenever
        /// the method returns, it returns true.
        /// </summary>
        bool RevalidateImage(ObjectFrame _objectFrame)
        {
            try
            {
                // Delete templates
                mainWindow.dbLocal.dbDataManagementItemTemplate.Delete(new ObjectDataTemplate() { GuidDataItem = _objectFrame.Guid });

                // Process image
                try
                {
                    // The templates were deleted first, so an image that throws here ends with no
                    // templates and IsFaceDetected "0".
                    _objectFrame = new FunctionEnroll(mainWindow).ProcessImage(_objectFrame, false, 0, 0, 0);
                    _objectFrame.ListFaceCount = _objectFrame.ListFaces.Count;
                }
                catch
                {
                    _objectFrame.ListFaceCount = 0;
                }

                if (_objectFrame.ListFaceCount > 0)
                {
                    _objectFrame.IsFaceDetected = "1";
                    // Each template takes the item's file name and creation date, and the face's
                    // xc, yc and w position as text.
                    foreach (ObjectFace objectFace in _objectFrame.ListFaces)
                    {
                        // Insert template
                        mainWindow.dbLocal.dbDataManagementItemTemplate.Insert(new ObjectDataTemplate()
                        {
                            GuidDataTemplate = Guid.NewGuid().ToString(),
                            GuidDataItem = _objectFrame.Guid,
                            GuidDataSet = _objectFrame.GuidParent,
                            UserCreatedGuid = _objectFrame.UserCreatedGuid,
                            UserCreatedUsername = _objectFrame.UserCreatedUsername,
                            Name = _objectFrame.FileNameFull,
                            DateCreated = _objectFrame.FileDateCreated,
                            Template = objectFace.DetectedTemplate,
                            Image = mainWindow.CONVERT.DrawingImageToByteArray(objectFace.DetectedDrawingImage),
                            Age = objectFace.RecognizedAge,
                            Gender = objectFace.RecognizedGender,
                            xc = objectFace.DetectedPosition.xc.ToString(),
                            yc = objectFace.DetectedPosition.yc.ToString(),
                            w = objectFace.DetectedPosition.w.ToString()
                        });
                    }
                }
                else
                {
                    _objectFrame.IsFaceDetected = "0";
                }
            }
            catch (Exception ex)
            {
                // An exception from the template delete or insert leaves IsFaceDetected as last
                // set, and the flag is still written below.
                string x = ex.Message;
            }

            // Update faceDetect
            mainWindow.dbLocal.dbDataManagementItem.UpdateFaceDetected(_objectFrame);
            // UpdateFaceDetected runs outside the try, so an exception from it reaches the caller
            // instead of this return.
            return true;
        }
    }
}
