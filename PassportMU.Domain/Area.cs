using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace PassportMU.Domain
{
    /// <summary>
    /// Land plot; buildings point to it through Building.Area.
    /// </summary>
    [Serializable]
    public class Area
    {
        [XmlIgnore]
        public string ValidationInformation { get; set; }

        /// <summary>
        /// Address list starts empty so addresses can be added without a null check.
        /// </summary>
        public Area()
        {
            AddressData = new List<Address>();
        }
        /// <summary>
        /// Проверка на то, что все обязательные поля заполнены
        /// </summary>
        /// <returns>Список незаполненных полей. Сеться из  ValidationInformation</returns>
        public bool Validate()
        {

            bool result = true;
            StringBuilder StrB = new StringBuilder();
            // Only the plot name and identifier are checked here; size and territory code are not.
            if (string.IsNullOrEmpty(AreaName))
            {
                result = false;
                StrB.Append("Наименование площадки" + "\n");
            }
            if( string.IsNullOrEmpty(AreaIdentificator))
            {
                result = false;
                StrB.Append("Идентификатор участка" + "\n");
            }


            ValidationInformation = StrB.ToString();
            StrB.Remove(0, StrB.Length);
            return result;
        }

        /// <summary>
        /// 3. Наименование участка
        /// </summary>
        public string AreaName { get; set; }
        /// <summary>
        /// Read-only alias of AreaName with no setter, so only AreaName carries the value.
        /// </summary>
        public string Name
        {
            get
            {
                return AreaName;
            }
        }
        /// <summary>
        /// 1. Идентификатор участка
        /// не меньше 1 и не больше 16 символов
        /// обязательное
        /// </summary>
        public string AreaIdentificator { get; set; }
        /// <summary>
        /// 4. Право пользования участком
        /// не больше 255 символов
        /// </summary>
        public string AreaRights { get; set; }
        /// <summary>
        /// 5. Размер участка (земельный участок)(кв.м)
        /// не меньше 1 и не больше 10 цифр
        /// обязательное
        /// </summary>
        public string AreaSize { get; set; }
        /// <summary>
        /// 7. Территория обслуживания (код по ОКАТО)
        /// не выбран ни один элемент, обязательное
        /// </summary>
        public string AreaTerritoryCode { get; set; }

        //Автономный адрес объекта .Обязательное к заполнению
        public Okato AreaOkato { get; set; }
        /// <summary>
        /// Derived name is not written to XML; only AreaOkato itself is stored.
        /// </summary>
        [XmlIgnore]
        public string AreaOkatoName
        {
            get
            {
                return PassportLpu.ReturnNameFromDictionary(AreaOkato);
            }
        }
        /// <summary>
        /// 3.24 

        /// Дата начала функционирования учреждения в качестве медицинской и (или фармацевтической) организации 
        /// </summary>
        public DateTime DateBegin { get; set; }
        public string PlaceAreaSize { get; set; }

        public List<Address> AddressData { get; set; }
    }
}
