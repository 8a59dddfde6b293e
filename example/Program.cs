/*
 * Starts a form that gets a KLADR region list loaded from an XML file, shows a region picker above
 * six passport text fields, and runs a check button. The check builds a PassportLpu with one
 * Address, validates it and writes the outcome and the address text into a read-only box. Main
 * loads the list and hands it to PassportForm. The constructor fills the combo box and stacks the
 * rows through AddField. Check reads the controls only when the button is clicked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Dorlalix.UserControls;
using KLADR;
using PassportMU.Domain;

namespace Example
{
    /// <summary>
    /// Checks a passport's required fields and address region with the three libraries:
    /// Example.exe [regions.xml]
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the thread that runs the form.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // With no argument, the file is looked for next to the executable rather than in the
            // working directory.
            string regionsFile = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "regions.xml");
            // The regions are loaded before the form exists, and Run returns only when the form
            // closes.
            Application.Run(new PassportForm(KLADRLoader.LoadKLADRRegionList(regionsFile)));
        }
    }

    public class PassportForm : Form
    {
        private readonly usrComboBox region = new usrComboBox();
        private readonly usrTextBox identificator = new usrTextBox();
        private readonly usrTextBox fullName = new usrTextBox();
        private readonly usrTextBox shortName = new usrTextBox();
        private readonly usrTextBox inn = new usrTextBox();
        private readonly usrTextBox kpp = new usrTextBox();
        private readonly usrTextBox ogrn = new usrTextBox();
        private readonly usrTextBox result = new usrTextBox();
        /// <summary>
        /// This is the Y position of the next row; each AddField call uses it and then moves it
        /// down by 32.
        /// </summary>
        private int top = 10;

        public PassportForm(KLADRRegionList regions)
        {
            Text = "Паспорт учреждения";
            ClientSize = new Size(420, 430);
            // The combo box holds the region objects themselves, so Check can read the chosen one
            // back with its ID.
            foreach (KLADRRegion item in regions)
            {
                region.Items.Add(item);
            }
            AddField("Субъект РФ", region);
            AddField("Идентификатор", identificator);
            AddField("Полное наименование", fullName);
            AddField("Сокращенное наименование", shortName);
            AddField("ИНН", inn);
            AddField("КПП", kpp);
            AddField("ОГРН", ogrn);

            // After seven rows, top is 10 + 7 × 32 = 234. The button sits under the last field,
            // and the result box starts at 268 and ends at 408, inside the 430-high client area.
            var check = new MenuButton { Text = "Проверить", Location = new Point(200, top) };
            check.Click += Check;
            Controls.Add(check);

            result.Multiline = true;
            result.ReadOnly = true;
            result.Location = new Point(10, top + 34);
            result.Size = new Size(400, 140);
            Controls.Add(result);
        }

        private void AddField(string caption, Control field)
        {
            // The label sits 5 pixels below its field's top in the left column. Fields span x 200
            // to 410 of the 420-wide client area.
            Controls.Add(new Label { Text = caption, Location = new Point(10, top + 5), AutoSize = true });
            field.Location = new Point(200, top);
            field.Width = 210;
            Controls.Add(field);
            top += 32;
        }

        private void Check(object sender, EventArgs e)
        {
            var passport = new PassportLpu
            {
                LpuIdentificator = identificator.Text,
                FullName = fullName.Text,
                ShortName = shortName.Text,
                Inn = inn.Text,
                Kpp = kpp.Text,
                Ogrn = ogrn.Text,
            };
            var address = new Address();
            // With no region chosen, SelectedItem is null, so chosen is null and the address gets
            // no SubRf.
            var chosen = region.SelectedItem as KLADRRegion;
            if (chosen != null)
            {
                address.SubRf = new Territory { ID = chosen.ID, Name = chosen.Name };
            }
            // The passport always gets exactly one address, whether or not a region was chosen.
            passport.LpuAddressList.Add(address);

            // ValidationInformation is read only when Validate returns false.
            string check = passport.Validate() ? "Все обязательные поля заполнены" : "Не заполнено или неверно:\n" + passport.ValidationInformation;
            // Each \n becomes Environment.NewLine so that the multiline box breaks lines on every
            // platform.
            result.Text = (check + "\nАдрес: " + address.TextAddress.Trim()).Replace("\n", Environment.NewLine);
        }
    }
}
