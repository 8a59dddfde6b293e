using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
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
        private static readonly Color Normal = Color.FromArgb(200, 215, 230);
        private static readonly Color Hover = Color.FromArgb(255, 220, 120);
        private static readonly Color Pressed = Color.FromArgb(120, 160, 210);
        private static readonly Color Disabled = Color.FromArgb(220, 220, 220);

        private readonly Form form;
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public ControlsTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(50, 50), Size = new Size(500, 400) };
            MovePointerAway();
        }

        public void Dispose()
        {
            form.Dispose();
            Thread.CurrentThread.CurrentCulture = culture;
        }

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
            Process.Start(new ProcessStartInfo("xdotool", xdotoolArguments) { UseShellExecute = false }).WaitForExit();
            Pump(200);
        }

        private static void MovePointer(Control control, int x, int y)
        {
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
            User("type --delay 30 " + text);
        }

        private static Color Pixel(Control control, int x, int y)
        {
            using (var bitmap = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
                return Color.FromArgb(bitmap.GetPixel(x, y).ToArgb());
            }
        }

        private static T Child<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                T found = child as T ?? Child<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void TextBoxTakesTypingAndForwardsItsEvents()
        {
            usrTextBox box = Show(new usrTextBox());
            int changes = 0, keys = 0;
            box.TextChanged_ += (s, e) => changes++;
            box.KeyDown_ += (s, e) => keys++;

            Click(box, 20, 12);
            Type("abc");
            box.ReadOnly = true;
            Type("d");

            Assert.Equal("abc", box.Text);
            Assert.Equal(3, changes);
            Assert.Equal(4, keys);
            Assert.Equal(24, box.Height);
            box.Multiline = true;
            box.Size = new Size(191, 100);
            Assert.Equal(new Size(181, 90), Child<TextBox>(box).Size);

            usrMaskedTextBox masked = Show(new usrMaskedTextBox { Mask = "00-00" }, 10, 150);
            Click(masked, 6, 12);
            Type("12a34");
            Assert.Equal("12-34", masked.Text);
        }

        [Fact]
        public void SmallBoxesTakeOneDigitEachAndGiveSnils()
        {
            usrSmallTextBoxes boxes = Show(new usrSmallTextBoxes { NumberOfBoxes = 11, IsSnils = true });

            Click(boxes.Controls[0], 8, 12);
            Type("1x2345678901");

            Assert.Equal(176, boxes.Width);
            Assert.Equal("123-456-789 01", boxes.Value);
            Assert.Equal("1", boxes.Controls[0].Text);
            Assert.Equal("1", boxes.Controls[10].Text);
        }

        [Fact]
        public void SmallBoxesLeaveTheirDigitsForATooLongValue()
        {
            usrSmallTextBoxes boxes = Show(new usrSmallTextBoxes { NumberOfBoxes = 11, IsSnils = true });
            boxes.Value = "987-654-321 00";

            boxes.Value = "123456789012";

            Assert.Equal("9", boxes.Controls[0].Text);
            Assert.Equal("0", boxes.Controls[10].Text);
        }

        [Fact]
        public void NumericUpDownStepsWithItsButtonsAndKeys()
        {
            usrNumericUpDown number = Show(new usrNumericUpDown { Minimum = 0, Maximum = 10, DecimalPlaces = 1 });
            number.Value = 8.5m;
            int keys = 0;
            number.KeyDown_ += (s, e) => keys++;

            Click(Child<smallUp>(number));
            Assert.Equal(9.5m, number.Value);
            Click(Child<smallDown>(number));
            Click(Child<smallDown>(number));
            Assert.Equal(7.5m, number.Value);
            Click(Child<usrTextBox>(number), 20, 12);
            User("key Up");
            Assert.Equal(8.5m, number.Value);
            Assert.Equal(1, keys);
            form.Refresh();
            Assert.Equal("8,5", number.Text);
        }

        [Fact]
        public void NumericUpDownKeepsValuesBetweenMinimumAndMaximum()
        {
            usrNumericUpDown number = Show(new usrNumericUpDown { Minimum = 1, Maximum = 10 });

            number.Value = 20;
            Assert.Equal(10, number.Value);
            Click(Child<smallUp>(number));
            Assert.Equal(10, number.Value);
            number.Value = -5;
            Assert.Equal(1, number.Value);
        }

        [Fact]
        public void ComboBoxPicksAnItemFromItsList()
        {
            usrComboBox combo = Show(new usrComboBox());
            combo.Items.AddRange(new object[] { "один", "два", "три" });
            int indexChanges = 0, textChanges = 0;
            combo.SelectedIndexChanged += (s, e) => indexChanges++;
            combo.TextChanged += (s, e) => textChanges++;

            Click(Child<ComboButton>(combo));
            ListBox list = Field<ListBox>(combo, "_listbox");
            Assert.True(list.Visible);
            Click(list, 5, list.ItemHeight + 2);

            Assert.False(Field<Popup>(combo, "_popup").Visible);
            Assert.Equal("два", combo.Text);
            Assert.Equal(1, combo.SelectedIndex);
            Assert.Equal("два", combo.SelectedItem);
            Assert.Equal(1, indexChanges);
            Assert.NotEqual(0, textChanges);
        }

        [Fact]
        public void ComboBoxKeepsItsTextWhenTheListClosesWithNoPick()
        {
            usrComboBox combo = Show(new usrComboBox());
            combo.Items.AddRange(new object[] { "один", "два" });
            combo.SelectedIndex = 0;

            Click(Child<ComboButton>(combo));
            Assert.True(Field<Popup>(combo, "_popup").Visible);
            Click(form, 400, 300);

            Assert.False(Field<Popup>(combo, "_popup").Visible);
            Assert.Equal("один", combo.Text);
        }

        [Fact]
        public void FooterBoxPicksAPageSize()
        {
            usrComboFooterBox footer = Show(new usrComboFooterBox());
            Assert.Equal("10", footer.Text);

            Click(Child<ComboFooterButton>(footer), 25, 12);
            ListBox list = Field<ListBox>(footer, "listbox");
            Click(list, 5, 2 * list.ItemHeight + 2);

            Assert.Equal("50", footer.Text);
            Assert.Equal("50", footer.TextChg);
        }

        [Fact]
        public void FooterBoxFallsBackToTenWithNoPick()
        {
            usrComboFooterBox footer = Show(new usrComboFooterBox());

            Click(Child<ComboFooterButton>(footer), 25, 12);
            Click(form, 400, 300);

            Assert.False(Field<Popup>(footer, "popup").Visible);
            Assert.Equal("10", footer.Text);
            Assert.Null(footer.TextChg);
        }
    }
}
