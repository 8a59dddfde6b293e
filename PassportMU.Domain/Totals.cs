using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace PassportMU.Domain
{
    /// <summary>
    /// Floor and area totals; areas are text and compared against total area.
    /// </summary>
    [Serializable]
    public class Totals
    {
        //Объем помещений
        [XmlIgnore]
        public string ValidationInformation { get; set; }


        /// <summary>
        /// 5. Этажность здания в целом
        /// не ноль, число в диапазоне от 1 до 3 цифр
        /// обязательное
        /// </summary>
        public string NScope { get; set; }
        /// <summary>
        /// 23. Общая площадь здания (в кв. м)
        /// не ноль, число в диапазоне от 1 до 10 цифр
        /// обязательное
        /// </summary>
        public string NSquare { get; set; }
        /// <summary>
        /// 24. Эффективная площадь здания коллективного пользования (кв. м) 
        /// не ноль, число в диапазоне от 1 до 10 цифр
        /// обязательное
        /// </summary>
        public string NSquareEffect { get; set; }
        /// <summary>
        /// 26-30. Площадь палат и боксов (кв. м)
        /// число в диапазоне от 1 до 4 цифр
        /// обязательное
        /// </summary>
        public string NSquareKoek { get; set; }
        /// <summary>
        /// 32. Количество кабинетов
        /// число в диапазоне от 1 до 5 цифр
        /// обязательное
        /// </summary>
        public string NCabinets { get; set; }
        /// <summary>
        /// 33. Площадь кабинетов (кв. м)
        /// не ноль, число в диапазоне от 1 до 4 цифр
        /// обязательное
        /// </summary>
        public string NSquareCabinets { get; set; }
        //кол-во посетителей в смену (35-37 ом пункт manual)
        /// <summary>
        /// 24. Число посещений в смену (ед)
        /// </summary>
        public string NCapacity { get; set; }

        /// <summary>
        /// Проверка на то, что все обязательные поля заполнены
        /// </summary>
        /// <returns>Список незаполненных полей. Сеться из  ValidationInformation</returns>
        public bool Validate()
        {
            bool result = true;
            StringBuilder StrB = new StringBuilder();

            // Each partial area is checked against NSquare, the total building area.
            if (Business.MoreThanTotalSquare(NSquareEffect, NSquare))
            {
                result = false;
                // The message repeats the offending value so the user sees which number failed.
                StrB.Append("Эффективная Площадь здания " + NSquareEffect + "(м2) не может быть больше общей площади здания" + "\n");
            }
            if (Business.MoreThanTotalSquare(NSquareKoek, NSquare))
            {
                result = false;
                StrB.Append("Площадь коек " + NSquareKoek + "(м2) не может быть больше общей площади здания" + "\n");
            }

            if (Business.MoreThanTotalSquare(NSquareCabinets, NSquare))
            {
                result = false;
                StrB.Append("Площадь кабинетов " + NSquareCabinets + "(м2) не может быть больше общей площади здания" + "\n");
            }
            
            // Parent Building treats any non-empty text here as failure.
            ValidationInformation = StrB.ToString();
            StrB.Remove(0, StrB.Length);
            return result;
        }

    }
}
