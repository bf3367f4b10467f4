using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using HPIA_Viewer;
using HPIA_Viewer.XmlInfo;
using Xunit;

namespace Tests
{
    /// <summary>Runs DataLoader.Read on XML files written around today's date and looks at what LoadComplete hands on.</summary>
    public class DataLoaderTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hpql-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        public static string FileTime(DateTime value)
        {
            return value.ToFileTime().ToString();
        }

        /// <summary>Read runs once per process; this puts the loader back to its state before the first run.</summary>
        public static void ResetLoader()
        {
            foreach (string name in new[] { "g_XmlDataFinal", "LoadComplete", "LoadError", "LoadBegin" })
                typeof(DataLoader).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            DataLoader.IsLoadComplete = false;
        }

        public static void WriteData(string dir, string calendar, string contacts, string email, string tasks)
        {
            File.WriteAllText(Path.Combine(dir, "directory.xml"), @"<xmlData>
  <dataFile name=""calendar.xml"" type=""calendar"" entryId=""1"" />
  <dataFile name=""contacts.xml"" type=""contacts"" entryId=""2"" />
  <dataFile name=""email.xml"" type=""email"" entryId=""3"" />
  <dataFile name=""tasks.xml"" type=""tasks"" entryId=""4"" />
</xmlData>");
            File.WriteAllText(Path.Combine(dir, "calendar.xml"), "<xmlData>\n" + calendar + "\n</xmlData>");
            File.WriteAllText(Path.Combine(dir, "contacts.xml"), "<xmlData>\n" + contacts + "\n</xmlData>");
            File.WriteAllText(Path.Combine(dir, "email.xml"), "<xmlData>\n" + email + "\n</xmlData>");
            File.WriteAllText(Path.Combine(dir, "tasks.xml"), "<xmlData>\n" + tasks + "\n</xmlData>");
        }

        private xmlData Read(Action<string> onError = null)
        {
            ResetLoader();
            xmlData result = null;
            DataLoader.LoadComplete += data => result = data;
            if (onError != null)
                DataLoader.LoadError += (file, ex) => onError(file);
            new DataLoader { DataDirPath = dir, DirectoryFileName = "directory.xml" }.Read();
            return result;
        }

        private static string Entry(string subject, DateTime start, DateTime end, string attributes = "", string children = "")
        {
            return "  <entry subject=\"" + subject + "\" startTime=\"" + FileTime(start) + "\" endTime=\"" + FileTime(end) + "\" " + attributes + ">\n" + children + "\n  </entry>";
        }

        [Fact]
        public void OneRunReadsEveryKindOfFileSortedAndRaisesLoadComplete()
        {
            DateTime today = DateTime.Today;
            WriteData(dir,
                Entry("Review", today.AddDays(1).AddHours(10), today.AddDays(1).AddHours(11), "location=\"Room 2\" organizer=\"Ann\" priority=\"High\"",
                    "    <requiredAttendees><attendee>Bob</attendee><attendee>Cy</attendee></requiredAttendees>\n    <body>Agenda</body>") + "\n" +
                Entry("Stand-up", today.AddHours(9), today.AddHours(9.25)),
                "  <contact name=\"zed\" fullname=\"Zed Young\" email=\"zed@example.org\" />\n" +
                "  <contact name=\"team\" fullname=\"Amy Ames\">\n    <notes>Lead</notes>\n    <addresses><address>a@example.org</address><address>b@example.org</address></addresses>\n  </contact>",
                "  <email subject=\"Hello\" from=\"Ann\" importance=\"High\" hasAttachments=\"true\" date=\"" + FileTime(today.AddHours(8)) + "\">\n" +
                "    <body>" + Convert.ToBase64String(Encoding.ASCII.GetBytes("Body text")) + "</body>\n" +
                "    <to>\n      <address>me@example.org</address>\n    </to>\n" +
                "    <cc><address>cc1@example.org</address><address>cc2@example.org</address></cc>\n  </email>",
                "  <task subject=\"Later\" priority=\"High\" dueDate=\"" + FileTime(today.AddDays(2)) + "\">\n    <body>Do it</body>\n  </task>\n" +
                "  <task subject=\"Whenever\" />");

            xmlData data = Read();

            Assert.NotNull(data);
            Assert.True(DataLoader.IsLoadComplete);
            Assert.Equal(4, data.dataFile.Length);
            Assert.Equal(new[] { "Stand-up", "Review" }, data.entry.Select(e => e.subject));
            xmlDataEntry review = data.entry[1];
            Assert.Equal(today.AddDays(1).AddHours(10), review.startDateTime);
            Assert.Equal("Room 2", review.location);
            Assert.Equal("Ann", review.organizer);
            Assert.Equal(1, review.PriorityValue);
            Assert.Equal(new[] { "Bob", "Cy" }, review.requiredAttendees);
            Assert.Equal("Agenda", review.body);
            Assert.True(review.startTimeSpecified && review.endTimeSpecified);

            Assert.Equal(new[] { "Amy Ames", "Zed Young" }, data.contact.Select(c => c.fullname));
            Assert.Equal(new[] { "a@example.org", "b@example.org" }, data.contact[0].addresses);
            Assert.Equal("Lead", data.contact[0].notes);

            xmlDataEmail email = Assert.Single(data.email);
            Assert.Equal("Body text", email.body);
            Assert.Equal(new[] { "me@example.org" }, email.to);
            Assert.Equal(new[] { "cc1@example.org", "cc2@example.org" }, email.cc);
            Assert.True(email.hasAttachments);

            Assert.Equal(new[] { "Whenever", "Later" }, data.task.Select(t => t.subject));
            Assert.False(data.task[0].dueDateSpecified);
            Assert.Equal(DateTime.MinValue, data.task[0].DueDate_DateTime);
            Assert.True(data.task[1].dueDateSpecified);
            Assert.Equal(today.AddDays(2), data.task[1].DueDate_DateTime);
            Assert.Equal("Do it", data.task[1].body);
        }

        [Fact]
        public void WeeklySeriesIsExpandedInsideTheWindowWithItsException()
        {
            // A series on every weekday name of today's and of the day after, from four weeks ago
            // for eight weeks, in a window from 7 days before today to midnight 7 days after.
            DateTime today = DateTime.Today;
            DateTime start = today.AddDays(-28).AddHours(9);
            string days = today.DayOfWeek + " " + today.AddDays(1).DayOfWeek;
            DateTime moved = today.AddDays(1).AddHours(15);
            WriteData(dir,
                Entry("Sync", start, start.AddHours(1), "recurring=\"true\" busyStatus=\"tentative\"",
                    "    <recurrence occurrenceCount=\"0\" startDate=\"" + FileTime(start) + "\" endDate=\"" + FileTime(start.AddDays(56)) + "\" maxDaysBefore=\"7\" maxDaysAfter=\"7\">\n" +
                    "      <Weekly onDays=\"" + days + "\" every=\"1\" />\n    </recurrence>\n" +
                    "    <exceptions>\n      <exception subject=\"Sync moved\" baseDate=\"" + FileTime(today.AddDays(1).AddHours(9)) + "\" startTime=\"" + FileTime(moved) + "\" endTime=\"" + FileTime(moved.AddHours(1)) + "\" />\n    </exceptions>"),
                "", "", "");

            xmlData data = Read();

            Assert.Equal(new[]
            {
                today.AddDays(-7).AddHours(9), today.AddDays(-6).AddHours(9), today.AddHours(9), moved
            }, data.entry.Select(e => e.startDateTime));
            Assert.Equal("Sync moved", data.entry[3].subject);
            Assert.All(data.entry.Where(e => e.subject == "Sync"), e =>
            {
                Assert.Equal(TimeSpan.FromHours(1), e.endDateTime - e.startDateTime);
                Assert.Equal(xmlDataEntryBusyStatus.tentative, e.busyStatus);
                Assert.True(e.recurring);
            });

            // A weekday series (DailyWeekday) skips Saturday and Sunday; after a series with no known pattern, the next entry is read.
            WriteData(dir,
                Entry("Daily", start, start.AddHours(1), "recurring=\"true\"",
                    "    <recurrence occurrenceCount=\"0\" startDate=\"" + FileTime(start) + "\" endDate=\"" + FileTime(start.AddDays(56)) + "\" maxDaysBefore=\"7\" maxDaysAfter=\"7\">\n" +
                    "      <DailyWeekday />\n    </recurrence>") + "\n" +
                Entry("Odd", start, start.AddHours(1), "recurring=\"true\"",
                    "    <recurrence occurrenceCount=\"0\" startDate=\"" + FileTime(start) + "\" endDate=\"" + FileTime(start.AddDays(56)) + "\" maxDaysBefore=\"7\" maxDaysAfter=\"7\" />") + "\n" +
                Entry("After", today.AddHours(12), today.AddHours(13)),
                "", "", "");
            data = Read();
            List<DateTime> weekdays = Enumerable.Range(-7, 14).Select(d => today.AddDays(d).AddHours(9)).Where(d => d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday).ToList();
            Assert.Equal(weekdays, data.entry.Where(e => e.subject == "Daily").Select(e => e.startDateTime));
            Assert.Contains(data.entry, e => e.subject == "After");
        }

        [Fact]
        public void BusyStatusDefaultsToBusyAndEntriesWithoutTimesAreDropped()
        {
            DateTime today = DateTime.Today;
            WriteData(dir,
                Entry("Away", today, today.AddDays(1), "busyStatus=\"OOO\"") + "\n" +
                Entry("Plain", today.AddHours(12), today.AddHours(13)) + "\n" +
                Entry("Free", today.AddHours(14), today.AddHours(15), "busyStatus=\"free\"") + "\n" +
                "  <entry subject=\"No time\" />",
                "", "", "");

            xmlData data = Read();

            Assert.Equal(new[] { xmlDataEntryBusyStatus.ooo, xmlDataEntryBusyStatus.busy, xmlDataEntryBusyStatus.free }, data.entry.Select(e => e.busyStatus).ToArray());
            Assert.Equal(new[] { "Away", "Plain" }, xmlDataEntry.GetEntriesBetween(today.AddHours(12), today.AddHours(14), data.entry).Select(e => e.subject));
        }

        [Fact]
        public void FileTimesAndWrappedLinesLoseNothing()
        {
            // A zero file time is no date (MinValue) in any time zone, and converts back to zero.
            Assert.Equal(DateTime.MinValue, Utility.ParseFileTime(0UL));
            Assert.Equal(0UL, Utility.ParseFileTime(Utility.ParseFileTime(0UL)));
            // A word longer than a line is cut, and its next letter starts the next line.
            string nl = Environment.NewLine;
            Assert.Equal("abcdef" + nl + "ghijkl" + nl, Utility.LimitLineLength("abcdefghijkl", 5));
        }

        [Fact]
        public void ReadRunsOncePerProcess()
        {
            WriteData(dir, Entry("Once", DateTime.Today.AddHours(9), DateTime.Today.AddHours(10)), "", "", "");
            Assert.NotNull(Read());

            int raised = 0;
            DataLoader.LoadComplete += data => raised++;
            new DataLoader { DataDirPath = dir, DirectoryFileName = "directory.xml" }.Read();

            Assert.Equal(0, raised);
        }

        [Fact]
        public void AListedFileThatCannotBeOpenedRaisesLoadError()
        {
            WriteData(dir, Entry("Kept", DateTime.Today.AddHours(9), DateTime.Today.AddHours(10)), "", "", "");
            File.Delete(Path.Combine(dir, "tasks.xml"));
            Directory.CreateDirectory(Path.Combine(dir, "tasks.xml"));
            File.Delete(Path.Combine(dir, "email.xml"));
            Directory.CreateDirectory(Path.Combine(dir, "email.xml"));
            using (File.Open(Path.Combine(dir, "contacts.xml"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                string failed = null;
                xmlData data = Read(file => failed = file);

                Assert.EndsWith("contacts.xml", failed);
                Assert.Equal("Kept", Assert.Single(data.entry).subject);
            }
        }

        [Fact]
        public void AMissingDirectoryFileRaisesNoLoadComplete()
        {
            Assert.Null(Read());
            Assert.False(DataLoader.IsLoadComplete);
        }
    }
}
