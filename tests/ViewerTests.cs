using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GUI_Controls;
using HPIA_Viewer;
using HPIA_Viewer.Controls;
using HPIA_Viewer.XmlInfo;
using IXVEVO.Utilities;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The viewer as Program starts it: Main on its own UI thread with the shipped layout.xml, language
    /// file and icons, reading data that the fixture writes where the tests' settings point (TestData).
    /// </summary>
    public class ViewerFixture : IDisposable
    {
        public Main Main;
        private readonly Thread ui;

        public ViewerFixture()
        {
            DateTime today = DateTime.Today;
            string dir = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestData")).FullName;
            Func<string, DateTime, DateTime, string> entry = (subject, start, end) =>
                "  <entry subject=\"" + subject + "\" startTime=\"" + DataLoaderTests.FileTime(start) + "\" endTime=\"" + DataLoaderTests.FileTime(end) + "\" />";
            Func<string, DateTime, string> email = (from, date) =>
                "  <email subject=\"From " + from + "\" from=\"" + from + "\" date=\"" + DataLoaderTests.FileTime(date) + "\" />";
            Func<string, string, string> task = (subject, due) =>
                "  <task subject=\"" + subject + "\" " + due + " />";
            DataLoaderTests.WriteData(dir,
                string.Join("\n", entry("Stand-up", today.AddHours(9), today.AddHours(9.5)), entry("Review", today.AddHours(14), today.AddHours(15)),
                    entry("Workshop", today.AddDays(2).AddHours(10), today.AddDays(2).AddHours(12))),
                "  <contact name=\"Al\" fullname=\"Al Beck\" />\n  <contact name=\"Zed\" />",
                string.Join("\n", email("Bea", today.AddDays(-1)), email("Al", today.AddDays(-3)), email("Cy", today.AddHours(1))),
                string.Join("\n", task("Report", "dueDate=\"" + DataLoaderTests.FileTime(today.AddHours(17)) + "\""), task("Sometime", ""),
                    task("Call", "dueDate=\"" + DataLoaderTests.FileTime(today.AddDays(1).AddHours(10)) + "\""),
                    task("Mail", "dueDate=\"" + DataLoaderTests.FileTime(today.AddDays(1).AddHours(12)) + "\"")));
            DataLoaderTests.ResetLoader();

            ManualResetEvent shown = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                Main = new Main(new string[0]);
                Main.Shown += (sender, e) => shown.Set();
                Application.Run(Main);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(shown.WaitOne(60000), "the viewer did not open");
            Until(() => Properties.GetObjValue("Data") != null);
        }

        public ViewManager Views
        {
            get { return Ui.Field<ViewManager>(Main, "i_vm"); }
        }

        public PropertyBag Properties
        {
            get { return Views.Properties; }
        }

        /// <summary>Runs on the viewer's UI thread.</summary>
        public T On<T>(Func<T> action)
        {
            return (T)Main.Invoke(action);
        }

        public void On(Action action)
        {
            Main.Invoke(action);
        }

        public void Until(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !On(condition); i++)
                Thread.Sleep(100);
            Assert.True(On(condition));
        }

        public T Find<T>() where T : Control
        {
            return On(() => Find<T>(Main));
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T ?? Find<T>(c);
                if (found != null && found.Visible)
                    return found;
            }
            return null;
        }

        /// <summary>The visible controls, at any depth, that reach past the form's client area.</summary>
        public List<string> OutsideTheForm()
        {
            return On(() => Outside(Main).ToList());
        }

        private IEnumerable<string> Outside(Control parent)
        {
            foreach (Control c in parent.Controls.Cast<Control>().Where(c => c.Visible))
            {
                System.Drawing.Rectangle bounds = Main.RectangleToClient(c.RectangleToScreen(c.ClientRectangle));
                if (!Main.ClientRectangle.Contains(bounds))
                    yield return c.Name + " " + bounds;
                foreach (string inner in Outside(c))
                    yield return inner;
            }
        }

        public void Dispose()
        {
            On(() => Main.Close());
            ui.Join(10000);
        }
    }

    public class ViewerTests : IClassFixture<ViewerFixture>
    {
        private readonly ViewerFixture viewer;

        public ViewerTests(ViewerFixture viewer)
        {
            this.viewer = viewer;
            viewer.On(() => viewer.Properties["currentview"] = "Today");
        }

        private object Detail
        {
            get { return viewer.On(() => viewer.Properties.GetObjValue("DetailedInformationSourceObject")); }
        }

        private static List<string> Column(FancyGrid grid, int column)
        {
            return grid.Rows.Select(r => r.Cells.Count > column && r.Cells[column] != null && r.Cells[column].Data != null ? r.Cells[column].Data.ToString() : "").ToList();
        }

        [Fact]
        public void StartShowsTodaysEntriesAndTasksAndTheFirstEntryInDetail()
        {
            CalendarTodaySummary today = viewer.Find<CalendarTodaySummary>();
            Assert.Equal("Today", viewer.On(() => viewer.Properties["currentview"]));
            Assert.Equal("Landscape", viewer.On(() => viewer.Properties["orientation"]));
            Assert.NotNull(viewer.On(() => Utility.GetImage("view_today.png")));
            Assert.Empty(viewer.OutsideTheForm());
            Assert.Equal(new[] { "Stand-up", "Review" }, viewer.On(() => Ui.Field<FancyGrid>(today, "fancyGridListOfEntries").Rows.Select(r => ((xmlDataEntry)r.Cells[6].Data).subject).ToArray()));
            Assert.Equal("Stand-up", ((xmlDataEntry)Detail).subject);
            Assert.True(viewer.On(() => Ui.Field<MultiLineLabel>(viewer.Find<DetailedView>(), "multiLineLabelSubject").Text == "Stand-up"));

            // A click on a row shows it in DetailedView.
            viewer.On(() => Ui.ClickCell(Ui.Field<FancyGrid>(today, "fancyGridListOfEntries"), 1, 2));
            Assert.Equal("Review", ((xmlDataEntry)Detail).subject);
        }

        [Fact]
        public void TasksAreGroupedByDueDate()
        {
            TasksSummary tasks = viewer.Find<TasksSummary>();
            List<string> labels = viewer.On(() => Column(Ui.Field<FancyGrid>(tasks, "fancyGridListOfTasks"), 0));
            List<string> subjects = viewer.On(() => Column(Ui.Field<FancyGrid>(tasks, "fancyGridListOfTasks"), 2));

            Assert.Equal(new[] { "Sometime", "Report", "Call", "Mail" }, subjects);
            Assert.Equal(new[] { "None", "Today", DateTime.Today.AddDays(1).ToString("MMMM d"), "" }, labels);
        }

        [Fact]
        public void KeysThroughTheHookSwitchViewsMoveTabStopsAndReachTheCurrentControl()
        {
            KeyboardHook hook = Ui.Field<KeyboardHook>(viewer.Main, "hook");
            Action<Keys[]> press = keys => viewer.On(() => KeyboardTests.Press(hook, keys));

            press(new[] { Keys.ControlKey, Keys.Tab });
            Assert.Equal("Calendar", viewer.On(() => viewer.Properties["currentview"]));
            press(new[] { Keys.ControlKey, Keys.Tab });
            press(new[] { Keys.ControlKey, Keys.Tab });
            press(new[] { Keys.ControlKey, Keys.Tab });
            press(new[] { Keys.ControlKey, Keys.Tab });
            Assert.Equal("Today", viewer.On(() => viewer.Properties["currentview"]));
            press(new[] { Keys.ControlKey, Keys.ShiftKey, Keys.Tab });
            Assert.Equal("Contacts", viewer.On(() => viewer.Properties["currentview"]));
            press(new[] { Keys.ControlKey, Keys.Tab });

            // Tab moves to the next tab stop; the arrow then goes to it.
            viewer.On(() => viewer.Views.TabCurrent = viewer.Find<ThreeMonthView>());
            press(new[] { Keys.Tab });
            Assert.IsType<CalendarTodaySummary>(viewer.On(() => viewer.Views.TabCurrent));
            press(new[] { Keys.Down });
            Assert.Equal("Review", ((xmlDataEntry)Detail).subject);
            press(new[] { Keys.ShiftKey, Keys.Tab });
            Assert.IsType<ThreeMonthView>(viewer.On(() => viewer.Views.TabCurrent));
        }

        [Fact]
        public void EmailListSortsByAHeaderClickAndAgainReversedAndFeedsTheSelection()
        {
            viewer.On(() => viewer.Properties["currentview"] = "Email");
            EmailList list = viewer.Find<EmailList>();
            FancyGrid grid = viewer.On(() => Ui.Field<FancyGrid>(list, "fancyGridEmails"));
            Func<string[]> froms = () => viewer.On(() => grid.Rows.Select(r => r.Cells[3].Data.ToString()).ToArray());
            Assert.Equal(new[] { "Al", "Bea", "Cy" }, froms());

            viewer.On(() => Ui.ClickCell(grid, -1, 3));
            Assert.Equal(SortType.From, viewer.On(() => viewer.Properties.GetObjValue("EmailSortMethod")));
            viewer.On(() => Ui.ClickCell(grid, -1, 5));
            viewer.On(() => Ui.ClickCell(grid, -1, 5));
            Assert.Equal(new[] { "Cy", "Bea", "Al" }, froms());

            viewer.On(() => Ui.ClickCell(grid, 1, 5));
            Assert.Equal("Bea", ((xmlDataEmail)Detail).from);
        }

        [Fact]
        public void TheContactsViewListsTheContactsAndTheKeysShowEachInDetail()
        {
            // As a user switches views: through the hook, which sets currentview twice so that the
            // list, built on the first, selects on the second.
            KeyboardHook hook = Ui.Field<KeyboardHook>(viewer.Main, "hook");
            viewer.On(() => KeyboardTests.Press(hook, new[] { Keys.ControlKey, Keys.ShiftKey, Keys.Tab }));
            ContactList list = viewer.Find<ContactList>();
            Assert.Equal(new[] { "Zed", "Al Beck" }, viewer.On(() => Column(Ui.Field<FancyGrid>(list, "fancyGridListOfContacts"), 0)));
            Assert.Equal("Zed", ((xmlDataContact)Detail).name);
            Assert.True(viewer.On(() => Ui.Field<MultiLineLabel>(viewer.Find<DetailedView>(), "labelName").Text == "Zed"));

            viewer.On(() => KeyboardTests.Press(hook, new[] { Keys.Down }));
            Assert.Equal("Al Beck", ((xmlDataContact)Detail).fullname);
        }

        [Fact]
        public void NewDataRebuildsTheListsAndSelectsAfresh()
        {
            xmlData original = viewer.On(() => (xmlData)viewer.Properties.GetObjValue("Data"));
            Action<xmlData> load = data => viewer.On(() => viewer.Properties.SetObjValue("Data", data));
            viewer.On(() => viewer.Properties["currentview"] = "Email");
            EmailList emails = viewer.Find<EmailList>();
            viewer.On(() => viewer.Properties["currentview"] = "Today");
            try
            {
                viewer.On(() => Ui.ClickCell(Ui.Field<FancyGrid>(viewer.Find<CalendarTodaySummary>(), "fancyGridListOfEntries"), 1, 2));
                viewer.On(() => Ui.ClickCell(Ui.Field<FancyGrid>(viewer.Find<TasksSummary>(), "fancyGridListOfTasks"), 3, 2));

                // Nothing today: the task list, now shorter, selects its first task.
                load(new xmlData { entry = original.entry.Where(e => e.subject == "Workshop").ToArray(), task = new[] { new xmlDataTask { subject = "Only" } } });
                Assert.Equal("Only", ((xmlDataTask)Detail).subject);

                // Today's entries again: the entry shown before is not among them, so the first is selected.
                load(new xmlData { entry = original.entry, task = original.task });
                Assert.Equal("Stand-up", ((xmlDataEntry)Detail).subject);

                load(new xmlData { entry = original.entry, task = original.task, email = new[] { new xmlDataEmail { from = "Dee", subject = "From Dee", dateDateTime = DateTime.Today } } });
                Assert.Equal(new[] { "Dee" }, viewer.On(() => Column(Ui.Field<FancyGrid>(emails, "fancyGridEmails"), 3)));
            }
            finally
            {
                load(original);
            }
        }

        [Fact]
        public void DetailedViewReleasesTheLastIconsAndScrollsNoFurtherThanTheEnd()
        {
            DateTime start = DateTime.Today.AddHours(20);
            Func<xmlDataEntry> series = () => new xmlDataEntry { subject = "Series", recurring = true, startDateTime = start, endDateTime = start.AddHours(1), body = string.Join("\n", Enumerable.Range(1, 100)) };
            DetailedView details = viewer.Find<DetailedView>();
            Panel icons = viewer.On(() => Ui.Field<Panel>(details, "panelIcons"));
            Panel entry = viewer.On(() => Ui.Field<Panel>(details, "panelEntry"));
            viewer.On(() => viewer.Properties.SetObjValue("DetailedInformationSourceObject", series()));
            Control icon = viewer.On(() => icons.Controls[0]);
            viewer.On(() => viewer.Properties.SetObjValue("DetailedInformationSourceObject", series()));
            Assert.True(icon.IsDisposed);

            // Page Down well past the end; the first Up then moves the text.
            KeyboardHook hook = Ui.Field<KeyboardHook>(viewer.Main, "hook");
            viewer.On(() => viewer.Views.TabCurrent = details);
            for (int i = 0; i < 30; i++)
                viewer.On(() => KeyboardTests.Press(hook, Keys.PageDown));
            int end = viewer.On(() => entry.AutoScrollPosition.Y);
            MultiLineLabel body = viewer.On(() => Ui.Field<MultiLineLabel>(details, "multiLineLabelBody"));
            Assert.InRange(viewer.On(() => body.Bottom), 0, viewer.On(() => entry.ClientSize.Height));
            viewer.On(() => KeyboardTests.Press(hook, Keys.Up));
            Assert.True(end < -100);
            Assert.Equal(end + 10, viewer.On(() => entry.AutoScrollPosition.Y));
        }

        [Fact]
        public void ADayClickInThreeMonthViewOpensTheCalendarOnThatDay()
        {
            ThreeMonthView months = viewer.Find<ThreeMonthView>();
            DateTime day = DateTime.Today.AddDays(2);
            viewer.On(() =>
            {
                months.FirstDisplayedMonth = day;
                Calender first = Ui.Field<Calender>(months, "calender1");
                int offset = (int)new DateTime(day.Year, day.Month, 1).DayOfWeek;
                Ui.ClickCell(Ui.Field<FancyGrid>(first, "fancyGridCalender"), (day.Day + offset - 1) / 7 + 1, (day.Day - 1 + offset) % 7);
            });

            Assert.Equal("Calendar", viewer.On(() => viewer.Properties["currentview"]));
            Assert.Equal(day, viewer.On(() => viewer.Properties.GetObjValue("SelectedDate")));
            OutlookStyleCalendar calendar = viewer.Find<OutlookStyleCalendar>();
            Assert.Equal("Workshop", viewer.On(() => Ui.Field<List<xmlDataEntry>>(calendar, "i_listClickableEvents").Single().subject));
        }

        [Fact]
        public void APortraitScreenGetsThePortraitLayout()
        {
            try
            {
                viewer.On(() => viewer.Properties["orientation"] = "Portrait");
                ThreeMonthView months = viewer.Find<ThreeMonthView>();
                Assert.True(viewer.On(() => months.Width > months.Height));
                Assert.Empty(viewer.OutsideTheForm());
            }
            finally
            {
                viewer.On(() => viewer.Properties["orientation"] = "Landscape");
            }
            ThreeMonthView landscape = viewer.Find<ThreeMonthView>();
            Assert.True(viewer.On(() => landscape.Width < landscape.Height));
        }

        [Theory]
        [InlineData("-Sandboxed", true)]
        [InlineData("/kiosk", false)]
        public void OnlyTheSandboxedArgumentLocksTheWorkstationOnExit(string argument, bool locks)
        {
            StringWriter error = new StringWriter();
            TextWriter previous = Console.Error;
            Console.SetError(error);
            try
            {
                viewer.On(() =>
                {
                    using (Main other = new Main(new[] { argument }))
                        Ui.Call(other, "Application_ApplicationExit", null, EventArgs.Empty);
                });
            }
            finally
            {
                Console.SetError(previous);
            }
            Assert.Equal(locks, error.ToString().Contains("workstation would be locked"));
        }
    }
}
