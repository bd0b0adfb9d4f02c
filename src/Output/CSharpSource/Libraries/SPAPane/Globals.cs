/*
 * Holds application-wide names and a shared log that is created on first use, with its files in a
 * per-user application data folder built from Organization and ApplicationTitle.
 */
using System;
using System.IO;

namespace SPAInternal
{
    public class Globals
    {
        public static String ApplicationTitle = "Belrovel Project Analyzer";
        public static String Organization = "Belrovel Software";
        public static String AppDataFolder;
        static SPLog log = null;


        public static SPLog Log
        {
            get
            {
                // On first access this builds ApplicationData\Organization\ApplicationTitle,
                // creating each missing folder, and then creates a verbose SPLog there. Later
                // reads return the cached log, so changing the names afterwards does not move it.
                if (log == null)
                {
                    String organizationFolder = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), Organization);
                    if (!Directory.Exists(organizationFolder))
                    {
                        Directory.CreateDirectory(organizationFolder);
                    }
                    String appFolder = Path.Combine(organizationFolder, ApplicationTitle);
                    if (!Directory.Exists(appFolder))
                    {
                        Directory.CreateDirectory(appFolder);
                    }
                    log = new SPLog(appFolder, LogType.Verbose);
                }
                return log;
            }
        }
    }
}
