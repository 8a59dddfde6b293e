/*
 * Checks SNILS and INN numbers by their control digits. Each method returns false for null, empty
 * or misshaped input, using a regular expression. It then forms a weighted sum of single digits
 * and compares its remainder with the trailing digits. The patterns admit only ASCII digits, so
 * the later Int32.Parse calls never meet a non-digit. The methods share no state.
 */
using System;
using System.Text.RegularExpressions;

namespace PassportMU.Domain
{
    public static class ControlSum
    {
        /// <summary>
        /// Проверка СНИЛС на контрольное число.
        /// </summary>
        /// <param name="value"> СНИЛС</param>
        /// <returns></returns>
        public static bool CheckSNILS(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            //проверка на NNN-NNN-NNN NN, NNN-NNN-NNN-NN или NNNNNNNNNNN
            string pattern = @"^([0-9]{3}-[0-9]{3}-[0-9]{3}[ -][0-9]{2}|[0-9]{11})$";
            if (!Regex.IsMatch(value, pattern))
                return false;
            
            bool result = true;

            // Plain digits are grouped as NNN-NNN-NNN NN first. Four groups split on the dashes
            // and the space; the fourth holds the two control digits.
            if (value.Length == 11)
                value = value.Insert(9, " ").Insert(6, "-").Insert(3, "-");
            // For "123-456-789 64" this yields "123", "456", "789" and "64". The fourth element is
            // the control group compared below.
            string[] snils = value.Split('-', ' ');
            int firstSet = Int32.Parse(snils[0]);
            int secondSet = Int32.Parse(snils[1]);
            int thirdSet = Int32.Parse(snils[2]);

            // Numbers whose first two groups are below 2 and whose third group is below 999, such
            // as 001-001-998, are accepted without checking the control digits.
            if (firstSet < 2 && secondSet < 2 && thirdSet < 999)
                result = true;
            else
            {
                // Only dashes are removed, so a space before the control group stays. The loop
                // reads indices 0 to 8, which hold the nine leading digits in either form.
                string newval = value.Replace("-", "");


                int i = 9;
                int Z = 0;
                int j;
                for (; i > 0; i--)
                {
                    // The digit at position k (from 1) is weighted 10 - k, so the first digit gets
                    // 9 and the ninth gets 1. For 123456789 the sum is 165.
                    j = Int32.Parse((newval.Substring(9 - i, 1)));
                    j *= i;
                    Z = Z + j;
                }
                // 165 % 101 = 64, so "123-456-789 64" passes. Remainders here range from 0 to 100.
                Z = Z % 101;

                string controlNumber = string.Empty;
                // Remainders 0 and 100 both map to "00".
                if(Z == 0 || Z == 100)
                {
                    controlNumber = "00";
                }
                //если количество цифр 1 то добавляем
                else if (Z.ToString().Length == 1)
                {
                    // Single-digit remainders are zero-padded to match the two-character fourth
                    // group, so 7 becomes "07".
                    controlNumber = "0" + Z.ToString();
                }
                else
                {
                    controlNumber = Z.ToString();
                }
                //если оба числа равны
                if (controlNumber == snils[3])
                {
                    result = true;
                }
                else
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// Проверка ИНН для юр. лиц на контрольное число
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool CheckINN(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            //проверка на NNNN NNNN NN
            string pattern = @"^([0-9]){10}$";
            if (!Regex.IsMatch(value, pattern))
                return false;

            bool result = true;

            // Weighted sum of the first nine digits. For "1234567890" it is 279.
            int CSum = (2 * int.Parse(value[0].ToString())) + (4 * int.Parse(value[1].ToString())) + 
                       (10 * int.Parse(value[2].ToString())) + (3 * int.Parse(value[3].ToString()))+ 
                       (5 * int.Parse(value[4].ToString()))  + (9 * int.Parse(value[5].ToString()))  + 
                       (4 * int.Parse(value[6].ToString())) +  (6 * int.Parse(value[7].ToString())) + 
                       (8 * int.Parse(value[8].ToString()));

           // A remainder of 10 counts as 0. Since 279 % 11 = 4, "1234567894" passes and
           // "1234567890" fails.
           int CS = (CSum % 11) == 10 ? 0 : CSum % 11;

           if (CS != int.Parse(value[9].ToString()))
               result = false;

            return result;
        }

        /// <summary>
        /// Проверка ИНН для физ. лиц на контрольное число
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool CheckINNPHYS(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            //проверка на 12 цифр
            string pattern = @"^([0-9]){12}$";
            if (!Regex.IsMatch(value, pattern))
                return false;
            
            bool result = true;

            // CSum1 weights digits 1 to 10 and is checked against digit 11. CSum2 weights digits 1
            // to 11, including that first control digit, and is checked against digit 12.
            int CSum1 = (7 * int.Parse(value[0].ToString())) + (2 * int.Parse(value[1].ToString())) + (4 * int.Parse(value[2].ToString())) + (10 * int.Parse(value[3].ToString())) + (3 * int.Parse(value[4].ToString())) + (5 * int.Parse(value[5].ToString())) + (9 * int.Parse(value[6].ToString())) + (4 * int.Parse(value[7].ToString())) + (6 * int.Parse(value[8].ToString())) + (8 * int.Parse(value[9].ToString()));
            int CSum2 = (3 * int.Parse(value[0].ToString())) + (7 * int.Parse(value[1].ToString())) + (2 * int.Parse(value[2].ToString())) + (4 * int.Parse(value[3].ToString())) + (10 * int.Parse(value[4].ToString())) + (3 * int.Parse(value[5].ToString())) + (5 * int.Parse(value[6].ToString())) + (9 * int.Parse(value[7].ToString())) + (4 * int.Parse(value[8].ToString())) + (6 * int.Parse(value[9].ToString())) + (8 * int.Parse(value[10].ToString()));
            int CS1 = (CSum1 % 11) == 10 ? 0 : CSum1 % 11;
            int CS2 = (CSum2 % 11) == 10 ? 0 : CSum2 % 11;

            // For "123456789047", CSum1 = 257 gives 4 and CSum2 = 282 gives 7, so it passes. A
            // mismatch in either digit fails.
            if (CS1 != int.Parse(value[10].ToString()) || CS2 != int.Parse(value[11].ToString()))
                result = false;

            return result;
        }
    }

}
