namespace ZENDALOR
{
    /// <summary>
    /// Limits for saving the guides with a backup copy (Utils.SaveWithBackup).
    /// </summary>
    public class BackupManager
    {
        public static BackupManager Instance { get; } = new BackupManager();

        /// <summary>
        /// How many more times a failed save of a guide file is tried.
        /// </summary>
        public uint LimitCounter1 { get; set; }
    }
}
