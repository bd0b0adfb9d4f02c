/*
 * Checks that Globals.Log writes SPA.log under application data, in Organization and
 * ApplicationTitle subfolders.
 */
using System;
using System.IO;
using SPAInternal;
using Xunit;

namespace SPAPane.Tests
{
    public class GlobalsTests
    {
        [Fact]
        public void LogIsWrittenInTheApplicationsDataFolder()
        {
            // The GUID keeps an earlier run's lines from passing the test.
            string message = "Log test " + Guid.NewGuid();
            Globals.Log.Write(message);

            string logFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Globals.Organization, Globals.ApplicationTitle, "SPA.log");
            Assert.Contains(message, File.ReadAllText(logFile));
        }
    }
}
