/*
 * Holds the registration details and checks that all four are filled. Validate lists each missing
 * field on its own line in ValidationInformation and returns false if any field is missing.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace PassportMU.Domain
{
    [Serializable]
    public class Registration
    {
        /// <summary>
        /// Marked XmlIgnore, so validation messages are kept out of the XML form.
        /// </summary>
        [XmlIgnore]
        public string ValidationInformation { get; set; }

        //2.1. Наименование регистрирующего органа
        public string RegOrgName { get; set; }
        //2.2. Документ о регистрации
        public string RegDoc { get; set; }
        /// <summary>
        /// 2.3. Дата регистрации
        /// <br>Формат yyyy-mm-dd</br>
        /// </summary>
        public DateTime RegDate { get; set; }
        //2.4. Регистрационный номер
        public string RegNumber { get; set; }


        /// <summary>
        /// Проверка на то, что все обязательные поля заполнены
        /// </summary>
        /// <returns>Список незаполненных полей. Сеться из  ValidationInformation</returns>
        public bool Validate()
        {
            bool result = true;
            StringBuilder StrB = new StringBuilder();

            if (string.IsNullOrEmpty(RegOrgName))
            {
                result = false;
                StrB.Append("Наименование регистрирующего органа" + "\n");
            }

            if (string.IsNullOrEmpty(RegDoc))
            {
                result = false;
                StrB.Append("Документ о регистрации" + "\n");
            }
            if (string.IsNullOrEmpty(RegNumber))
            {
                result = false;
                StrB.Append("Регистрационный номер" + "\n");
            }
             
            // An unset DateTime keeps its default, DateTime.MinValue, so this value means no date
            // was given.
            if (RegDate == DateTime.MinValue)
            {
                result = false;
                StrB.Append("Дата регистрации" + "\n");
            }

            // This is overwritten on every call, so a fully valid result leaves it empty.
            ValidationInformation = StrB.ToString();
            return result;
        }
    }
}
