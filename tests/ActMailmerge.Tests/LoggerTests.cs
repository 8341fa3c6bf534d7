/*
 * Checks that Logger.Instance appends a warning entry, tagged [-WARNING-], to a log file named
 * after today's month, day and year inside its log folder.
 */
using System;
using System.IO;
using ActMailmerge.Logging;
using Xunit;

namespace ActMailmerge.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void LogAppendsToTheDailyFile()
        {
            string text = "entry " + Guid.NewGuid();
            Logger.Instance.Log(text, LogLevel.WARNING);

            DateTime now = DateTime.Now;
            // Month and day are written without leading zeros, matching the file name the logger
            // uses.
            string file = Path.Combine(Logger.Instance.GetLogFolderPath(), $"ActMailmerge_LogFile_{now.Month}-{now.Day}-{now.Year}.log");
            Assert.Contains("[-WARNING-]: " + text, File.ReadAllText(file));
        }
    }
}
