using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Jalsanor.AddIn.Data.Models
{
    /// <summary>
    ///     Pour accéder dans n'importe quelle classe
    /// </summary>
    public class ProgramEnvironment
    {
        /// <summary>
        /// Together with ComputerName this makes the database file name unique per machine and per
        /// user account.
        /// </summary>
        private static string UserName => Environment.UserName;

        public static string ComputerName => Environment.MachineName;

        /// <summary>
        ///     Get the current culture info of this computer
        /// </summary>
        public static CultureInfo UiCulture => CultureInfo.CurrentCulture;

        #region Folder

        /// <summary>
        ///     Where the actual dll is stored
        /// </summary>
        public string InstallFolder => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;

        /// <summary>
        ///     Jalsanor base folder where some specific to JALSANOR information is stored
        /// </summary>
        public string JalsanorWorkingFolder => $@"{UserDocumentsFolder}SolmeRa{Path.DirectorySeparatorChar}";

        /// <summary>
        ///     UserDocumentsFolder
        /// </summary>
        public string UserDocumentsFolder => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + Path.DirectorySeparatorChar;

        /// <summary>
        ///     User Download Folder
        /// </summary>
        public string UserDownloadFolder => Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)
                                            + Path.DirectorySeparatorChar + "Downloads" + Path.DirectorySeparatorChar;

        /// <summary>
        ///     User Desktop  Folder
        /// </summary>
        public string UserDesktopFolder => Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + Path.DirectorySeparatorChar;

        /// <summary>
        ///     License file base folder
        /// </summary>
        public string LicenseFileFolder => $@"{JalsanorWorkingFolder}License{Path.DirectorySeparatorChar}";

        /// <summary>
        ///     Target folder for Conversion
        /// </summary>
        public string ConversionTargetFolder => $@"{JalsanorWorkingFolder}Conversion{Path.DirectorySeparatorChar}";

        /// <summary>
        ///     Database folder
        /// </summary>
        public string DatabaseFolder => $@"{JalsanorWorkingFolder}Database{Path.DirectorySeparatorChar}";

        /// <summary>
        ///     Database file
        /// </summary>
        public string DatabaseFile => $"{DatabaseFolder}SolmeRaDb_{ComputerName}_{UserName}.db";

        /// <summary>
        ///     Database for backup
        /// </summary>
        public string DatabaseFileBackup => $"{DatabaseFolder}SolmeRaDb_{ComputerName}_{UserName}_Backup.db";

        /// <summary>
        ///     The database file template
        /// </summary>
        public string DatabaseFileTemplate => InstallFolder + "SolmeRaDb_Template.db";

        /// <summary>
        /// Export folder when data are exported out of the application
        /// </summary>
        public string DataExportFolder => $@"{JalsanorWorkingFolder}Export{Path.DirectorySeparatorChar}";

        /// <summary>
        ///     Target folder for copy and go
        /// </summary>
        public string CopyAndGoFolder => $@"{JalsanorWorkingFolder}CopyAndGo{Path.DirectorySeparatorChar}";

        /// <summary>
        ///     Log folder
        /// </summary>
        public string LogFolder => $@"{JalsanorWorkingFolder}Log{Path.DirectorySeparatorChar}";

        public string ThumbFolder => JalsanorWorkingFolder + @"Thumbnails" + Path.DirectorySeparatorChar;

        #endregion

        #region call method

        /// <summary>
        ///     Verify if path exists, if not the folder is created
        /// </summary>
        public ProgramEnvironment()
        {
            CreateFolders();
        }

        /// <summary>
        ///     Creates the folders that doesn't exist.
        /// </summary>
        private void CreateFolders()
        {
            // CreateDirectory also creates missing parent folders, so the working folder is
            // already made here and the later check for it finds it present.
            if (!Directory.Exists(LicenseFileFolder))
                Directory.CreateDirectory(LicenseFileFolder);

            if (!Directory.Exists(DatabaseFolder)) Directory.CreateDirectory(DatabaseFolder);

            if (!Directory.Exists(JalsanorWorkingFolder)) Directory.CreateDirectory(JalsanorWorkingFolder);

            if (!Directory.Exists(ConversionTargetFolder))
                Directory.CreateDirectory(ConversionTargetFolder);

            if (!Directory.Exists(DataExportFolder))
                Directory.CreateDirectory(DataExportFolder);

            if (!Directory.Exists(CopyAndGoFolder))
                Directory.CreateDirectory(CopyAndGoFolder);

            if (!Directory.Exists(LogFolder))
                Directory.CreateDirectory(LogFolder);

            if (!Directory.Exists(ThumbFolder))
                Directory.CreateDirectory(ThumbFolder);
        }

        #endregion
    }
}
