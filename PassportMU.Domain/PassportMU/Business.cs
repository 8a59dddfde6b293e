/*
 * Static checks for form values given as text. The number checks read unparsable text as 0, so a
 * bad entry does not throw but counts as zero.
 */
using System;

namespace PassportMU
{
    public static class Business
    {
        /// <summary>
        /// Only strictly longer text counts: "abcd" with length 4 gives false, "abcde" gives true.
        /// A null value throws NullReferenceException.
        /// </summary>
        public static bool MoreThan(string value, int length)
        {
            if (value.Length > length)
                return true;
            return false;
        }

        /// <summary>
        /// A failed parse gives 0, so value "30" against an empty NSquare is 30 &gt; 0 and returns
        /// true.
        /// </summary>
        public static bool MoreThanTotalSquare(string value, string NSquare)
        {
            double dvalue;
            double.TryParse(value, out dvalue);

            double totalSquare;
            double.TryParse(NSquare, out totalSquare);

            if (dvalue > totalSquare)
                return true;

            return false;
        }

        /// <summary>
        /// Each unparsable part counts as 0, so "1200" and "abc" give 1200.
        /// </summary>
        public static double ComputePopulation(string cityPopul, string countryPopul)
        {
            double dcityPopul;
            double.TryParse(cityPopul, out dcityPopul);

            double dcountryPopul;
            double.TryParse(countryPopul, out dcountryPopul);

            return dcityPopul + dcountryPopul;
        }

        /// <summary>
        /// True when date is strictly after projectDate; equal dates give false.
        /// </summary>
        public static bool LaterThanProjectDate(DateTime date, DateTime projectDate)
        {
            if (date > projectDate)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True outside the range 0 to 100; both ends are allowed, and unparsable text reads as 0
        /// and passes.
        /// </summary>
        public static bool IznosMoreThan100orLess0(string text)
        {
            double d;
            double.TryParse(text, out d);

            if (d > 100 || d < 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both values are parsed as int, so "12.5" becomes 0. Returns true only when the dynamic
        /// beds strictly exceed the total.
        /// </summary>
        public static bool MoreThanBedsInDepartment(string totalBeds, string dynamicBeds)
        {
            int d_totalBeds;
            int.TryParse(totalBeds, out d_totalBeds);

            int d_dynamicBeds;
            int.TryParse(dynamicBeds, out d_dynamicBeds);

            if (d_dynamicBeds > d_totalBeds)
            {
                return true;
            }

            return false;
        }
    }
}
