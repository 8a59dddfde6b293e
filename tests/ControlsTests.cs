/*
 * Runs every test body on one background STA thread that drains a shared queue, so all controls
 * are created, shown and driven on that thread. A test posts its body through OnUiThread and
 * places controls on a fresh form for that test. It then sends real pointer and keyboard input
 * through xdotool and pumps the message loop after each step, so the control has reacted before
 * the next assertion. Results are read from public properties, from private fields through
 * reflection, and from rendered pixels compared with fixed colors. Every helper below must run
 * inside an OnUiThread body.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Dorlalix.UserControls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each control on a shown form under Xvfb, driven by the pointer and keyboard through xdotool.
    /// </summary>
    public class ControlsTests : IDisposable
    {
        /// <summary>
        /// These are the colors the tests expect at a picture button's corner in the normal, hover,
        /// pressed and disabled states. Their red channels (200, 255, 120, 220) are all at least
        /// 120, so HasCaption does not count them as text.
        /// </summary>
        private static readonly Color Normal = Color.FromArgb(200, 215, 230);
        private static readonly Color Hover = Color.FromArgb(255, 220, 120);
        private static readonly Color Pressed = Color.FromArgb(120, 160, 210);
        private static readonly Color Disabled = Color.FromArgb(220, 220, 220);

        /// <summary>
        /// The queue is static, so every test instance feeds the same single UI thread.
        /// </summary>
        private static readonly BlockingCollection<Action> uiWork = new BlockingCollection<Action>();

        /// <summary>
        /// Each test gets a new form, built in the constructor and disposed in Dispose, both on the
        /// UI thread.
        /// </summary>
        private Form form;

        /// <summary>
        /// All the controls live on one thread, as in the program, with the Russian culture its
        /// users have.
        /// </summary>
        static ControlsTests()
        {
            // The loop never ends on its own. Marking the thread as background lets the test
            // process exit while the thread is still waiting on the queue.
            var ui = new Thread(() =>
            {
                // The ru-RU culture decides the formats the tests expect, for example "8,5" for
                // 8.5m and typed dates such as "31.12.2020".
                Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
                foreach (Action action in uiWork.GetConsumingEnumerable())
                    action();
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        /// <summary>
        /// Blocks the calling thread until the action has run on the UI thread. Calling it from
        /// inside another OnUiThread body would wait forever, because the UI thread would be
        /// waiting on its own queue.
        /// </summary>
        private static void OnUiThread(Action action)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                // Any exception is caught on the UI thread so the loop keeps serving later tests.
                // The finally block releases the waiting thread even on failure.
                uiWork.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            // Rethrowing through ExceptionDispatchInfo keeps the original stack trace, so a failed
            // assertion points into the test body.
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public ControlsTests()
        {
            OnUiThread(() =>
            {
                // A manual start position at 50,50 keeps screen coordinates predictable for
                // xdotool.
                form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(50, 50), Size = new Size(500, 400) };
                // Screen point 5,5 lies outside the form at 50,50, so no control starts out
                // hovered.
                MovePointerAway();
            });
        }

        public void Dispose()
        {
            OnUiThread(() => form.Dispose());
        }

        /// <summary>
        /// The form is shown on the first call; later calls only add the control. The 300 ms pump
        /// gives layout and painting time to finish before input is sent.
        /// </summary>
        private T Show<T>(T control, int x = 10, int y = 10) where T : Control
        {
            control.Location = new Point(x, y);
            form.Controls.Add(control);
            form.Show();
            Pump(300);
            return control;
        }

        /// <summary>
        /// Runs the application's message loop, as the program does, for the given time.
        /// </summary>
        private static void Pump(int milliseconds)
        {
            // Application.Run processes messages until the timer's tick calls ExitThread. The tick
            // arrives through that same loop, so Run returns after about the given time.
            var context = new ApplicationContext();
            using (var timer = new System.Windows.Forms.Timer { Interval = milliseconds })
            {
                timer.Tick += (s, e) => context.ExitThread();
                timer.Start();
                Application.Run(context);
            }
        }

        private static void User(string xdotoolArguments)
        {
            // xdotool is started directly and waited for, then a 200 ms pump lets the control
            // handle the X events it caused.
            Process.Start(new ProcessStartInfo("xdotool", xdotoolArguments) { UseShellExecute = false }).WaitForExit();
            Pump(200);
        }

        private static void MovePointer(Control control, int x, int y)
        {
            // Control-relative coordinates are turned into screen coordinates, which xdotool
            // expects.
            Point point = control.PointToScreen(new Point(x, y));
            User("mousemove " + point.X + " " + point.Y);
        }

        private static void Click(Control control, int x = 5, int y = 5)
        {
            MovePointer(control, x, y);
            User("click 1");
        }

        private static void MovePointerAway()
        {
            User("mousemove 5 5");
        }

        private static void Type(string text)
        {
            // Keys are sent 30 ms apart.
            User("type --delay 30 " + text);
        }

        private static Bitmap Snapshot(Control control)
        {
            // The caller owns and disposes the returned bitmap.
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        private static Color Pixel(Control control, int x, int y)
        {
            // The color is rebuilt from its ARGB value, so the comparison rests only on the four
            // channels.
            using (Bitmap bitmap = Snapshot(control))
                return Color.FromArgb(bitmap.GetPixel(x, y).ToArgb());
        }

        private static T Child<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                // This is a depth-first search in Controls order: each child is tested before its
                // descendants, and the first match wins. The result is null when nothing matches.
                T found = child as T ?? Child<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static T Field<T>(object owner, string name)
        {
            // GetField with these flags finds only non-public instance fields declared on the
            // runtime type itself. An unknown name gives a null FieldInfo and a
            // NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void InCulture(string name, Action action)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
            // The finally block puts the old culture back even when an assertion throws, so later
            // tests on the shared thread keep ru-RU.
            try { action(); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void TextBoxTakesTypingAndForwardsItsEvents()
        {
            OnUiThread(() =>
            {
                usrTextBox box = Show(new usrTextBox());
                int changes = 0, keys = 0;
                box.TextChanged_ += (s, e) => changes++;
                box.KeyDown_ += (s, e) => keys++;

                Click(box, 20, 12);
                Type("abc");
                box.ReadOnly = true;
                // ReadOnly blocks the "d" but still raises KeyDown_, so there are 4 key events and
                // only 3 text changes.
                Type("d");

                Assert.Equal("abc", box.Text);
                Assert.Equal(3, changes);
                Assert.Equal(4, keys);
                Assert.Equal(24, box.Height);
                box.Multiline = true;
                box.Size = new Size(191, 100);
                // The inner TextBox is 10 pixels smaller than the control in each direction:
                // 191x100 gives 181x90.
                Assert.Equal(new Size(181, 90), Child<TextBox>(box).Size);

                usrMaskedTextBox masked = Show(new usrMaskedTextBox { Mask = "00-00" }, 10, 150);
                Click(masked, 6, 12);
                // The "00" parts of the mask take digits only, so the "a" is dropped and "12-34"
                // remains.
                Type("12a34");
                Assert.Equal("12-34", masked.Text);
            });
        }

        [Fact]
        public void SmallBoxesTakeOneDigitEachAndGiveSnils()
        {
            OnUiThread(() =>
            {
                usrSmallTextBoxes boxes = Show(new usrSmallTextBoxes { NumberOfBoxes = 11, IsSnils = true });

                Click(boxes.Controls[0], 8, 12);
                // The "x" is rejected and the 11 digits go one per box, so the first box holds "1"
                // and the 11th holds the last digit, "1".
                Type("1x2345678901");

                Assert.Equal(176, boxes.Width);
                // The Snils layout groups the 11 digits as 3-3-3 and then 2, after a space.
                Assert.Equal("123-456-789 01", boxes.Value);
                Assert.Equal("1", boxes.Controls[0].Text);
                Assert.Equal("1", boxes.Controls[10].Text);
            });
        }

        [Fact]
        public void SmallBoxesLeaveTheirDigitsForATooLongValue()
        {
            OnUiThread(() =>
            {
                usrSmallTextBoxes boxes = Show(new usrSmallTextBoxes { NumberOfBoxes = 11, IsSnils = true });
                boxes.Value = "987-654-321 00";

                // A 12-digit value does not fit 11 boxes, so the digits from "987-654-321 00"
                // stay.
                boxes.Value = "123456789012";

                Assert.Equal("9", boxes.Controls[0].Text);
                Assert.Equal("0", boxes.Controls[10].Text);
            });
        }

        [Fact]
        public void SmallBoxesKeepAValueSetBeforeShowingAndReadAFormattedOneBack()
        {
            OnUiThread(() =>
            {
                Show(new TextBox());
                // The value is set in the initializer, before the control is on a form. A bare
                // digit string is read back in the formatted Snils form.
                usrSmallTextBoxes boxes = Show(new usrSmallTextBoxes { NumberOfBoxes = 11, IsSnils = true, Value = "98765432100" }, 10, 40);

                Assert.Equal("9", boxes.Controls[0].Text);
                Assert.Equal("0", boxes.Controls[10].Text);
                Assert.Equal("987-654-321 00", boxes.Value);
                boxes.Value = "111-222-333 44";
                Assert.Equal("111-222-333 44", boxes.Value);
            });
        }

        [Fact]
        public void NumericUpDownStepsWithItsButtonsAndKeys()
        {
            OnUiThread(() =>
            {
                var number = new usrNumericUpDown { Minimum = 0, Maximum = 10, DecimalPlaces = 1 };
                int loads = 0, sizes = 0;
                number.Load += (s, e) => loads++;
                number.SizeChanged += (s, e) => sizes++;
                Show(number);
                // Load is raised exactly once, when the control is first shown.
                Assert.Equal(1, loads);
                number.Value = 8.5m;
                int keys = 0;
                number.KeyDown_ += (s, e) => keys++;

                // Each button click moves the value by one: 8.5 goes up to 9.5, then two downs
                // reach 7.5.
                Click(Child<smallUp>(number));
                Assert.Equal(9.5m, number.Value);
                Click(Child<smallDown>(number));
                Click(Child<smallDown>(number));
                Assert.Equal(7.5m, number.Value);
                Click(Child<usrTextBox>(number), 20, 12);
                // The Up arrow key steps the value like the button does, and it is the only key
                // counted, since KeyDown_ was attached after the clicks.
                User("key Up");
                Assert.Equal(8.5m, number.Value);
                Assert.Equal(1, keys);
                // The form is refreshed before Text is read. The ru-RU culture and one decimal
                // place give "8,5".
                form.Refresh();
                Assert.Equal("8,5", number.Text);

                number.Width = 150;
                Assert.NotEqual(0, sizes);
            });
        }

        [Fact]
        public void NumericUpDownKeepsValuesBetweenMinimumAndMaximum()
        {
            OnUiThread(() =>
            {
                usrNumericUpDown number = Show(new usrNumericUpDown { Minimum = 1, Maximum = 10 });

                // Values outside 1..10 are clamped: 20 becomes 10 and -5 becomes 1. The up button
                // at the maximum leaves 10.
                number.Value = 20;
                Assert.Equal(10, number.Value);
                Click(Child<smallUp>(number));
                Assert.Equal(10, number.Value);
                number.Value = -5;
                Assert.Equal(1, number.Value);
            });
        }

        [Fact]
        public void ComboBoxPicksAnItemFromItsList()
        {
            OnUiThread(() =>
            {
                usrComboBox combo = Show(new usrComboBox());
                TextBox under = Show(new TextBox(), 10, 40);
                combo.Items.AddRange(new object[] { "один", "два", "три" });
                int indexChanges = 0, textChanges = 0;
                combo.SelectedIndexChanged += (s, e) => indexChanges++;
                combo.TextChanged += (s, e) => textChanges++;

                Click(Child<ComboButton>(combo));
                ListBox list = Field<ListBox>(combo, "_listbox");
                Assert.True(list.Visible);
                // A point one item height plus 2 pixels down lands in the second item, index 1,
                // which is "два".
                Click(list, 5, list.ItemHeight + 2);

                Assert.False(Field<Popup>(combo, "_popup").Visible);
                Assert.Equal("два", combo.Text);
                Assert.Equal(1, combo.SelectedIndex);
                Assert.Equal("два", combo.SelectedItem);
                Assert.Equal(1, indexChanges);
                Assert.NotEqual(0, textChanges);
                // Typing into the other box checks that keyboard input reaches the form again once
                // the popup has closed.
                Click(under);
                Type("abc");
                Assert.Equal("abc", under.Text);
            });
        }

        [Fact]
        public void ComboBoxKeepsItsTextWhenTheListClosesWithNoPick()
        {
            OnUiThread(() =>
            {
                usrComboBox combo = Show(new usrComboBox());
                combo.Items.AddRange(new object[] { "один", "два" });
                combo.SelectedIndex = 0;

                Click(Child<ComboButton>(combo));
                Assert.True(Field<Popup>(combo, "_popup").Visible);
                // A click on the form at 400,300 falls outside the open list and closes the popup.
                Click(form, 400, 300);

                Assert.False(Field<Popup>(combo, "_popup").Visible);
                Assert.Equal("один", combo.Text);
            });
        }

        [Fact]
        public void FooterBoxPicksAPageSize()
        {
            OnUiThread(() =>
            {
                usrComboFooterBox footer = Show(new usrComboFooterBox());
                Assert.Equal("10", footer.Text);

                Click(Child<ComboFooterButton>(footer), 25, 12);
                ListBox list = Field<ListBox>(footer, "listbox");
                // The list is hosted in the popup, which must be its Parent, and it sits flush
                // with the popup's left edge, within 2 pixels.
                Assert.Same(Field<Popup>(footer, "popup"), list.Parent);
                Assert.InRange(list.Left, 0, 2);
                // The point 2 × ItemHeight + 2 lands in the third item, whose text must be "50".
                Click(list, 5, 2 * list.ItemHeight + 2);

                Assert.Equal("50", footer.Text);
                Assert.Equal("50", footer.TextChg);
            });
        }

        [Fact]
        public void FooterBoxFallsBackToTenWithNoPick()
        {
            OnUiThread(() =>
            {
                usrComboFooterBox footer = Show(new usrComboFooterBox());

                Click(Child<ComboFooterButton>(footer), 25, 12);
                Click(form, 400, 300);

                Assert.False(Field<Popup>(footer, "popup").Visible);
                Assert.Equal("10", footer.Text);
                // With no pick, TextChg stays null while Text keeps its starting "10".
                Assert.Null(footer.TextChg);
            });
        }

        /// <summary>
        /// Scans the calendar every 2 pixels until HitTest reports a date cell whose date is that
        /// day of the SelectionStart month. Comparing the full date skips the leading and trailing
        /// days of other months. The point returned is 3 pixels further in, and an exception is
        /// thrown if no cell matches.
        /// </summary>
        private static Point DateCell(MonthCalendar calendar, int day)
        {
            DateTime shown = calendar.SelectionStart;
            for (int y = 0; y < calendar.Height; y += 2)
                for (int x = 0; x < calendar.Width; x += 2)
                {
                    MonthCalendar.HitTestInfo hit = calendar.HitTest(x, y);
                    if (hit.HitArea == MonthCalendar.HitArea.Date && hit.Time == new DateTime(shown.Year, shown.Month, day))
                        return new Point(x + 3, y + 3);
                }
            throw new InvalidOperationException("no cell for day " + day);
        }

        [Fact]
        public void DatePickerTakesADatePickedInItsCalendar()
        {
            OnUiThread(() =>
            {
                var picker = new usrDateTimePicker();
                int checks = 0, loads = 0, sizes = 0;
                picker.Load += (s, e) => loads++;
                picker.SizeChanged += (s, e) => sizes++;
                picker.IsChecked += (s, e) => checks++;
                Show(picker);
                Assert.Equal(1, loads);
                picker.Width = 200;
                Assert.NotEqual(0, sizes);

                Click(Child<dateTimePicker>(picker));
                Assert.True(Field<Popup>(picker, "_popup").Visible);
                MonthCalendar calendar = Child<MonthCalendar>(Field<usrCalendar>(picker, "clnd"));
                // The calendar must fit within 164 by 163 pixels.
                Assert.InRange(calendar.Right, 0, 164);
                Assert.InRange(calendar.Bottom, 0, 163);
                DateTime shown = calendar.SelectionStart;
                Point cell = DateCell(calendar, 15);
                // Dark pixels in a 12x12 square around the cell show that the day number is drawn
                // there.
                Assert.True(HasCaption(calendar, new Rectangle(cell.X - 6, cell.Y - 6, 12, 12)));
                Click(calendar, cell.X, cell.Y);

                Assert.False(Field<Popup>(picker, "_popup").Visible);
                // Picking a cell closes the popup, sets the value to that day, shows it as a ru-RU
                // short date, and checks the box with one IsChecked event.
                Assert.Equal(new DateTime(shown.Year, shown.Month, 15), picker.Value);
                Assert.Equal(new DateTime(shown.Year, shown.Month, 15).ToShortDateString(), picker.Text);
                Assert.True(picker.Checked);
                Assert.Equal(1, checks);
            });
        }

        [Fact]
        public void DatePickerTakesATypedDateOnEnter()
        {
            OnUiThread(() =>
            {
                usrDateTimePicker picker = Show(new usrDateTimePicker());

                Click(picker, 20, 12);
                Type("31.12.2020");
                // The refresh comes before Return, and the typed ru-RU date is committed by
                // Return.
                picker.Refresh();
                User("key Return");

                Assert.Equal(new DateTime(2020, 12, 31), picker.Value);
                Assert.True(picker.Checked);
            });
        }

        [Fact]
        public void DatePickerKeepsItsDateWhenTheBoxLosesFocusUnderAnotherCulture()
        {
            // The culture is switched to en-US only for this body. Focusing the box and leaving it
            // without typing must keep the value set in code.
            OnUiThread(() => InCulture("en-US", () =>
            {
                usrDateTimePicker picker = Show(new usrDateTimePicker());
                TextBox other = Show(new TextBox(), 10, 40);
                picker.Value = new DateTime(2020, 12, 31);

                Click(picker, 20, 12);
                Click(other);
                picker.Refresh();

                Assert.Equal(new DateTime(2020, 12, 31), picker.Value);
            }));
        }

        [Fact]
        public void DatePickerKeepsItsDateWhenTheCalendarClosesWithNoPick()
        {
            OnUiThread(() =>
            {
                usrDateTimePicker picker = Show(new usrDateTimePicker());
                picker.Value = new DateTime(2020, 1, 2);

                Click(Child<dateTimePicker>(picker));
                // Closing the calendar by clicking outside it keeps the earlier value.
                Click(form, 400, 300);

                Assert.False(Field<Popup>(picker, "_popup").Visible);
                Assert.Equal(new DateTime(2020, 1, 2), picker.Value);
            });
        }

        [Fact]
        public void DatePickerKeepsATypedDateWhenTheCalendarClosesWithEscape()
        {
            OnUiThread(() =>
            {
                usrDateTimePicker picker = Show(new usrDateTimePicker());
                Click(Child<dateTimePicker>(picker));
                MonthCalendar calendar = Child<MonthCalendar>(Field<usrCalendar>(picker, "clnd"));
                Point cell = DateCell(calendar, 15);
                // A day picked in the calendar comes first, so the later Escape has an earlier
                // pick that it could bring back.
                Click(calendar, cell.X, cell.Y);

                Click(picker, 20, 12);
                // Select-all and BackSpace empty the box before the new date is typed and
                // committed with Return.
                User("key ctrl+a BackSpace");
                Type("31.12.2020");
                User("key Return");
                Click(Child<dateTimePicker>(picker));
                // Escape closes the reopened calendar, and the typed date, not the day picked
                // earlier, must remain.
                User("key Escape");

                Assert.False(Field<Popup>(picker, "_popup").Visible);
                Assert.Equal(new DateTime(2020, 12, 31), picker.Value);
            });
        }

        [Fact]
        public void BrowseTextReportsItsButtonAndCanHideIt()
        {
            OnUiThread(() =>
            {
                usrBrowseText browse = Show(new usrBrowseText());
                int clicks = 0;
                browse.BrowseButtonClicked += (s, e) => clicks++;

                // Only the loupe click raises BrowseButtonClicked; typing in the text part adds
                // none, so the count stays 1.
                Click(Child<LoupeButton>(browse));
                Click(browse, 20, 12);
                Type("report.xml");
                browse.HideBrowseButton = true;

                Assert.Equal(1, clicks);
                Assert.Equal("report.xml", browse.Text);
                Assert.False(Child<LoupeButton>(browse).Visible);
            });
        }

        [Fact]
        public void AccordionOpensOneSectionAndClosesTheOthers()
        {
            OnUiThread(() =>
            {
                Panel host = Show(new Panel { Size = new Size(300, 300) });
                var first = new usrAccordion { TextValue = "Первый", OuterControl = new UserControl() };
                var second = new usrAccordion { TextValue = "Второй", OuterControl = new UserControl() };
                // Adding second before first gives both sections docked in the host. Each click at
                // 120,15 hits a section's header.
                host.Controls.Add(second);
                host.Controls.Add(first);
                Pump(300);

                Click(first, 120, 15);
                Assert.True(first.IsAccordionOpen);
                Assert.True(host.Controls.Contains(first.OuterControl));

                // Opening second closes first and swaps the host's content: only the open
                // section's OuterControl is in host.Controls.
                Click(second, 120, 15);
                Assert.True(second.IsAccordionOpen);
                Assert.False(first.IsAccordionOpen);
                Assert.True(host.Controls.Contains(second.OuterControl));
                Assert.False(host.Controls.Contains(first.OuterControl));

                host.Controls.Add(new Label());
                // Clicking the open section's Bird closes it and takes its OuterControl off the
                // host, even with an unrelated Label also in the host.
                Child<Bird>(second).PerformClick();
                Assert.False(second.IsAccordionOpen);
                Assert.False(host.Controls.Contains(second.OuterControl));

                Assert.Equal(Color.FromArgb(30, 57, 91), first.ForeColor);
                first.ForeColor = Color.Red;
                // ForeColor starts at 30,57,91, and setting it passes the color on to the
                // section's Label.
                Assert.Equal(Color.Red, Child<Label>(first).ForeColor);
            });
        }

        [Fact]
        public void GridDrawsItsHeadersAndGrowsThemForWrappedText()
        {
            OnUiThread(() =>
            {
                Grid grid = Show(new Grid { Size = new Size(300, 200), RowHeadersVisible = false });
                grid.Columns.Add("name", "Наименование структурного подразделения учреждения");
                grid.Columns.Add("code", "Код");
                grid.Columns[0].Width = 120;
                // A long pump leaves time for the header height to settle after the column width
                // changes.
                Pump(1000);

                float textHeight;
                using (Graphics g = grid.CreateGraphics())
                    textHeight = g.MeasureString(grid.Columns[0].HeaderText, grid.ColumnHeadersDefaultCellStyle.Font, 120).Height;
                Assert.InRange(grid.ColumnHeadersHeight, textHeight + 20, textHeight + 30);
                Assert.Equal(Color.FromArgb(255, 255, 255), Pixel(grid, 40, 3));
                // The last pixel row of the first header cell carries the 170,186,208 border,
                // while its top pixel is white.
                Assert.Equal(Color.FromArgb(170, 186, 208), Pixel(grid, 40, grid.GetCellDisplayRectangle(0, -1, false).Bottom - 1));
                Assert.True(HasCaption(grid, grid.GetCellDisplayRectangle(1, -1, false)));
            });
        }

        [Fact]
        public void GridPaintsPersonIcons()
        {
            OnUiThread(() =>
            {
                Grid grid = Show(new Grid { Size = new Size(300, 200), RowHeadersVisible = false });
                grid.Columns.Add("name", "Имя");
                grid.Columns.Add("man", "");
                grid.Rows.Add("", "");
                int painted = 0;
                // GridManPaint is called from every CellPainting with the arguments "2" and 4 as
                // given.
                grid.CellPainting += (s, e) => { painted++; grid.GridManPaint(e, "2", 4); };
                grid.Refresh();
                Pump(300);
                Assert.NotEqual(0, painted);
                // The icon's green must show in the second column of the first row, 6 pixels below
                // the cell's top.
                Assert.Equal(Color.FromArgb(80, 180, 80), Pixel(grid, 12, grid.GetCellDisplayRectangle(1, 0, false).Y + 6));

                using (var bitmap = new Bitmap(100, 40))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    var bounds = new Rectangle(0, 0, 100, 40);
                    // Hand-built event arguments with the Selected state draw into a private
                    // bitmap, so the selected colors can be read without selecting a row.
                    var selected = new DataGridViewCellPaintingEventArgs(grid, g, bounds, bounds, 0, 1, DataGridViewElementStates.Selected,
                        null, null, "", grid.DefaultCellStyle, new DataGridViewAdvancedBorderStyle(), DataGridViewPaintParts.All);
                    grid.GridManPaint(selected, "2", 4);
                    // In the selected state, the same icon is drawn in the darker 40,90,40.
                    Assert.Equal(Color.FromArgb(40, 90, 40), Color.FromArgb(bitmap.GetPixel(12, 6).ToArgb()));
                    grid.DrawMan(selected, "3", 3, 50, 20);
                    Assert.Equal(Color.FromArgb(250, 110, 110), Color.FromArgb(bitmap.GetPixel(52, 22).ToArgb()));
                }
            });
        }

        [Fact]
        public void TabPaintsItsOwnTabs()
        {
            OnUiThread(() =>
            {
                Tab tab = Show(new Tab { Size = new Size(300, 200) });
                tab.TabPages.Add("Первая");
                tab.TabPages.Add("Вторая");
                Pump(300);

                Rectangle second = tab.GetTabRect(1);
                // The strip right of the last tab shows the 170,186,208 background, and an
                // unselected tab shows 230,240,250.
                Assert.Equal(Color.FromArgb(170, 186, 208), Pixel(tab, 290, 3));
                Assert.Equal(Color.FromArgb(230, 240, 250), Pixel(tab, second.X + 4, 3));
                Color selected = Pixel(tab, tab.GetTabRect(0).X + 4, 3);
                // The selected tab is checked against a range of red and blue values rather than a
                // single color.
                Assert.InRange(selected.R, 240, 247);
                Assert.InRange(selected.B, 250, 254);

                MovePointer(tab, second.X + 10, second.Y + 5);
                // The pointer is left over the second tab before it is removed. The area it
                // covered must go back to the strip background.
                tab.TabPages.RemoveAt(1);
                Assert.Equal(Color.FromArgb(170, 186, 208), Pixel(tab, 290, 3));
            });
        }

        [Fact]
        public void PictureButtonsPaintEachStateAndClick()
        {
            OnUiThread(() =>
            {
                Button[] buttons =
                {
                    new smallUp(), new smallDown(), new ComboButton(), new ListLeftButton(), new ListRightButton(),
                    new ListAllLeftButton(), new CrossButton(), new LoupeButton(), new dateTimePicker(),
                    new NavigationButtonLeft(), new NavigationButtonRight(), new Bird(),
                };
                // The buttons are placed 30 pixels apart, so the pointer over one button never
                // hovers another.
                for (int i = 0; i < buttons.Length; i++)
                    Show(buttons[i], 10 + 30 * i, 10);

                foreach (Button button in buttons)
                {
                    int clicks = 0;
                    button.Click += (s, e) => clicks++;
                    // Each button is driven through normal, hover, pressed, one click on release,
                    // and disabled. The pointer is moved away before the next button.
                    Assert.Equal(Normal, Pixel(button, 2, 2));
                    MovePointer(button, 3, 3);
                    Assert.Equal(Hover, Pixel(button, 2, 2));
                    User("mousedown 1");
                    Assert.Equal(Pressed, Pixel(button, 2, 2));
                    User("mouseup 1");
                    Assert.Equal(1, clicks);
                    button.Enabled = false;
                    Assert.Equal(Disabled, Pixel(button, 2, 2));
                    MovePointerAway();
                }

                var bird = (Bird)buttons[11];
                bird.Enabled = true;
                bird.isOPENQS = true;
                // Switching the Bird to its open set changes the corner color to 100,107,115.
                Assert.Equal(Color.FromArgb(100, 107, 115), Pixel(bird, 2, 2));

                var strip = Show(new ToolStrip { Dock = DockStyle.None, Size = new Size(100, 30) }, 10, 60);
                var next = new NavigatorToolTipButtonRight();
                strip.Items.Add(next);
                Pump(200);
                // The item's Bounds are in strip coordinates, so pixels and pointer moves are
                // taken relative to the strip.
                Point at = next.Bounds.Location;
                Assert.Equal(Normal, Pixel(strip, at.X + 2, at.Y + 2));
                MovePointer(strip, at.X + 3, at.Y + 3);
                Assert.Equal(Hover, Pixel(strip, at.X + 2, at.Y + 2));
                User("mousedown 1");
                Assert.Equal(Pressed, Pixel(strip, at.X + 2, at.Y + 2));
                User("mouseup 1");
                next.Enabled = false;
                Assert.Equal(Disabled, Pixel(strip, at.X + 2, at.Y + 2));
            });
        }

        private static bool HasCaption(Control button, Rectangle? area = null)
        {
            using (Bitmap bitmap = Snapshot(button))
            {
                // With no area given, the whole control is searched.
                Rectangle a = area ?? new Rectangle(Point.Empty, bitmap.Size);
                for (int x = a.Left; x < a.Right; x++)
                    for (int y = a.Top; y < a.Bottom; y++)
                        if (bitmap.GetPixel(x, y).R < 120)
                            return true;
            }
            return false;
        }

        [Fact]
        public void CaptionButtonsDrawCapsMiddleAndCaption()
        {
            OnUiThread(() =>
            {
                MenuButton menu = Show(new MenuButton { Text = "Сохранить" });
                MainMenuButton main = Show(new MainMenuButton { Text = "Паспорт", Width = 90 }, 10, 50);
                ComboFooterButton footer = Show(new ComboFooterButton { Text = "100", Width = 60 }, 10, 90);

                Assert.Equal(24, menu.Height);
                // The left cap, the middle and the right cap of the menu button must all show the
                // normal color.
                Assert.Equal(Normal, Pixel(menu, 1, 2));
                Assert.Equal(Normal, Pixel(menu, menu.Width / 2, 2));
                Assert.Equal(Normal, Pixel(menu, menu.Width - 2, 2));
                Assert.True(HasCaption(menu));
                Assert.Equal(Color.FromArgb(210, 223, 237), Pixel(main, 2, 2));
                Assert.True(HasCaption(main));
                // The footer button is checked only after a forced collection and a finalizer run.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                Assert.Equal(Normal, Pixel(footer, 1, 2));
                Assert.True(HasCaption(footer));

                MovePointer(main, 3, 3);
                Assert.Equal(Hover, Pixel(main, 2, 2));
                MovePointer(menu, 3, 3);
                Assert.Equal(Hover, Pixel(menu, 1, 2));
                // The menu button is checked while the pointer still rests on it, so the disabled
                // picture must win over hover.
                menu.Enabled = false;
                Assert.Equal(Disabled, Pixel(menu, 1, 2));
            });
        }
    }
}
