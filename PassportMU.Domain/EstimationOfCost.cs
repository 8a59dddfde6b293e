using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace PassportMU.Domain
{
    [Serializable]
    public class EstimationOfCost
    {
        [XmlIgnore]
        public string ValidationInformation { get; set; }

        //Оценка стоимости(обр)
        

        /// <summary>
        /// 1. Дата проведения последней переоценки
        /// </summary>
        public DateTime full_date { get; set; }
        /// <summary>
        /// 2. Первоначальная стоимость
        /// </summary>
        public decimal? N_STOIM_PERV { get; set; }
        /// <summary>
        /// 3. Фактическая стоимость (рыночная стоимость)
        /// </summary>
        public decimal? N_FACT_STOIM { get; set; }
        /// <summary>
        /// 4. Остаточная балансовая стоимость
        /// </summary>
        public decimal? N_OSTAT { get; set; }
        /// <summary>
        /// 1. Износ, %
        /// </summary>
        public decimal? N_WEAR { get; set; }

        /// <summary>
        /// Проверка на то, что все обязательные поля заполнены
        /// </summary>
        /// <returns>Список незаполненных полей. Сеться из  ValidationInformation</returns>
        public bool Validate()
        {
            bool result = true;
            StringBuilder StrB = new StringBuilder();

            // Wear is passed as text; an unset value becomes an empty string.
            if (Business.IznosMoreThan100orLess0(N_WEAR.ToString()))
            {
                result = false;
                StrB.Append("Оценка стоимости. Износ не может превышать 100%" + "\n");
            }

            // Empty text means the valuation passed its check.
            ValidationInformation = StrB.ToString();
            StrB.Remove(0, StrB.Length);
            return result;
        }

    }
}
