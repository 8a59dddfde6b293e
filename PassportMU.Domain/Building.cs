using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace PassportMU.Domain
{
    /// <summary>
    /// Building record; it aggregates totals, construction, utilities, valuation, fire safety and
    /// technical state.
    /// </summary>
    [Serializable]
    public class Building
    {
        [XmlIgnore]
        public string ValidationInformation { get; set; }

        /// <summary>
        /// Every section is created up front so Validate can call into them without null checks.
        /// </summary>
        public Building()
        {
            TotalsData = new Totals();
            ConstructionData = new Construction();
            CommunicationData = new Communication();
            EstimationOfCostData = new EstimationOfCost();
            FireSafetyData = new FireSafety();
            TechnicalConditionData = new TechnicalCondition();
        }
        /// <summary>
        /// Проверка на то, что все обязательные поля заполнены
        /// </summary>
        /// <returns>Список незаполненных полей. Сеться из  ValidationInformation</returns>
        public bool Validate()
        {

            bool result = true;
            StringBuilder StrB = new StringBuilder();
            // A building must be attached to a plot.
            if (Area == null)
            {
                result = false;
                StrB.Append("Площадка" + "\n");
            }

            if (string.IsNullOrEmpty(BuildingIdentificator))
            {
                result = false;
                StrB.Append("Идентификатор здания" + "\n");
            }

            if (string.IsNullOrEmpty(BuildingName))
            {
                result = false;
                StrB.Append("Наименование здания" + "\n");
            }
            

            // Each section's check runs first; failure is then detected by a non-empty message
            // rather than the returned flag.
            TotalsData.Validate();

            if (TotalsData.ValidationInformation.Length > 0)
            {
                result = false;
                StrB.Append(TotalsData.ValidationInformation);
            }

            // Construction dates are checked against the project date.
            ConstructionData.Validate();

            if (ConstructionData.ValidationInformation.Length > 0)
            {
                result = false;
                StrB.Append(ConstructionData.ValidationInformation);
            }
            // Valuation check covers wear percentage limits.
            EstimationOfCostData.Validate();

            if (EstimationOfCostData.ValidationInformation.Length > 0)
            {
                result = false;
                StrB.Append(EstimationOfCostData.ValidationInformation);
            }




            // Only totals, construction and valuation take part in the check; communication, fire
            // safety and technical state are not checked.
            ValidationInformation = StrB.ToString();
            StrB.Remove(0, StrB.Length);
            return result;
        }

        /// <summary>
        /// ПЕРВЫЙ РАЗДЕЛ. СВЕДЕНИЯ О ЗДАНИЯХ
        /// </summary>
        public Area Area { get; set; }
        //инлайновое свойство!
        public string AreaName
        {
            get
            {
                // Formats as "identifier - name" of the plot, or null when no plot is set.
                if (Area != null)
                    return string.Format("{0} - {1}", Area.AreaIdentificator, Area.AreaName);
                else
                    return null;
            }
        }

        /// <summary>
        /// 1. Идентификатор здания
        /// не меньше 1 и не больше 16 символов
        /// обязательное
        /// </summary>
        public string BuildingIdentificator { get; set; }
        /// <summary>
        /// 3. Наименование здания
        /// не больше 255 символов, обязательное
        /// </summary>
        public string BuildingName { get; set; }

        /// <summary>
        /// Alias of BuildingName kept out of XML so the value is not written twice.
        /// </summary>
        [XmlIgnore]
        public string Name { get { return BuildingName; } set { BuildingName = value; } }


        /// <summary>
        /// 9. Тип здания (по технической характеристике)
        /// </summary>
        public BuildTypesTech BuildingType { get; set; }
        public string BuildingTypeName
        {
            get
            {
                // Type name through the shared lookup.
                return PassportLpu.ReturnNameFromDictionary(BuildingType);
            }
        }
        /// <summary>
        /// 10. Тип здания (по функциональному назначению)
        /// </summary>
         public BuildTypesNazn BuildingPurpose { get; set; }
         public string BuildingPurposeName
         {
             get
             {
                 return PassportLpu.ReturnNameFromDictionary(BuildingPurpose);
             }
         }
        /// <summary>
        /// 11. Форма владения зданием
        /// </summary>
         public DFormVladen BuildingOwneship { get; set; }
         public string BuildingOwneshipName
         {
             get
             {
                 return PassportLpu.ReturnNameFromDictionary(BuildingOwneship);
             }
         }
        /// <summary>
        /// 4. Нахождение здания на балансе МУ
        /// булево
        /// </summary>
        public bool IsBalance { get; set; }
        /// <summary>
        /// 20. Единицы измерения
        /// не больше 100 символов
        /// </summary>
        public string Units { get; set; }
        /// <summary>
        /// 21. Мощность (по проекту) (пропускная способность) (ед. измерения)
        /// </summary>
        public string CapacityBeds { get; set; }
        /// <summary>
        /// 22. Фактическое число коек
        /// </summary>
        public string FactBeds { get; set; }
        /// <summary>
        /// 23. Число коек повседневного фонда
        /// </summary>
        public string UsualBeds { get; set; }
        /// <summary>
        /// 25. Всего мест в амбулатории «а также число посещений»
        /// Обяз., число в диапазоне от 1 до 10
        /// </summary>
        public string AmbulMest { get; set; }

        /// <summary>
        /// Объем помещений
        /// </summary>
        public Totals TotalsData { get; set; }
        /// <summary>
        /// 19. Информация о конструкции
        /// </summary>
        public Construction ConstructionData { get; set; }
        /// <summary>
        /// 30. Коммуникации
        /// </summary>
        public Communication CommunicationData { get; set; }
        /// <summary>
        /// 31. Оценка стоимости
        /// </summary>
        public EstimationOfCost EstimationOfCostData { get; set; }
        /// <summary>
        /// 32. Противопожарные мероприятия
        /// </summary>
        public FireSafety FireSafetyData { get; set; }
        /// <summary>
        /// 34. Техническое состояние
        /// </summary>
        public TechnicalCondition TechnicalConditionData { get; set; }

    }
}
