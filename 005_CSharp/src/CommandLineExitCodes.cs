namespace Devart.SytaTor
{
    /// <summary>
    /// Contains codes, which should be returned by Application after any work has been finished
    /// </summary>
    public class CommandLineExitCodes
    {
        /// <summary>
        /// Unsatisfied Argument Dependency
        /// </summary>
        public const int UnsatisfiedArgumentDependecy = 12;

        /// <summary>
        /// Invalid Argument Value
        /// </summary>
        public const int InvalidArgumentValue = 15;

        /// <summary>
        /// Project file corrupted
        /// </summary>
        public const int ProjectFileCorrupted = 30;

        /// <summary>
        /// Server Connection Failed
        /// </summary>
        public const int ServerConnectionFail = 40;

        /// <summary>
        /// Version Control Connection Failed
        /// </summary>
        public const int VersionControlConnectionFail = 41;

        /// <summary>
        /// Databases Identical
        /// </summary>
        public const int DatabasesIdentical = 100;

        /// <summary>
        /// Databases Not Identical
        /// </summary>
        public const int DatabasesNotIdentical = 101;

        /// <summary>
        /// Deployment Warnings
        /// </summary>
        public const int DeploymentWarnings = 102;

        /// <summary>
        /// Execution Error
        /// </summary>
        public const int ExecutionError = 103;

        /// <summary>
        /// Parser Error
        /// </summary>
        public const int ParserError = 104;

        /// <summary>
        /// Resource unavailable
        /// </summary>
        public const int ResourceUnavailable = 105;

        /// <summary>
        /// Input/output operation error
        /// </summary>
        public const int IOError = 106;

        /// <summary>
        /// Failed to create report
        /// </summary>
        public const int FailedToCreateReport = 107;

        /// <summary>
        /// No object
        /// </summary>
        public const int NoObject = 108;
    }
}
