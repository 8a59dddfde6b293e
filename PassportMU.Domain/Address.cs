/*
 * Holds one postal address whose region part is chosen from a classifier in up to six levels:
 * SubRf (a Territory) as level 1 and level2–level6 as Kladr entries, with house details kept as
 * plain strings. Each region setter, and Clear, calls FillKladrExport, which keeps KladrExport in
 * step with the deepest level chosen. KladrExport is the region data that XML serialization
 * writes, since the level properties themselves are XmlIgnore. Validate reports a missing address
 * type or subject through ValidationInformation, and the *Text properties turn the chosen levels
 * into display names.
 */
using System;

namespace PassportMU.Domain
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using PassportMU.Domain;
    using System.Text;

    /// <summary>
    /// [Serializable] allows binary serialization of the whole object, and the OptionalField
    /// members may be absent from older streams without deserialization failing.
    /// </summary>
    [Serializable]
    public class Address
    {
        //Максимальное количество уровней адрес классификатор
        public const int KLADR_MAX_LEVEL = 6;

        //переменные для проверки
        private Territory _SubRf;
        /// <summary>
        /// Written only by Validate: the label of each missing field, one per line, or an empty
        /// string when both checks pass.
        /// </summary>
        [XmlIgnore]
        public string ValidationInformation { get; set; }

        /// <summary>
        /// Backing fields for the level properties; Clear writes them directly so FillKladrExport
        /// runs once instead of once per setter.
        /// </summary>
        private Kladr _level2;
        private Kladr _level3;
        private Kladr _level4;
        private Kladr _level5;
        private Kladr _level6;

        //информация по району, в котором находится город
        [OptionalField]
        public Kladr AreaSubRf;
        
        /// <summary>
        /// Информация по городу, в котором находится улица
        /// </summary>
        [OptionalField]
        public Kladr CityInArea;

        [OptionalField]
        public string Street;


        /// <summary>
        /// Checks only AddressType and SubRf, so house, street and levels 2–6 are not required.
        /// Both checks always run, so both labels appear when both values are missing.
        /// </summary>
        public bool Validate()
        {
            bool result = true;
            StringBuilder sb = new StringBuilder();

            if (AddressType == null)
            {
                result = false;
                sb.Append("Тип адреса\n");
            }

            if (SubRf == null)
            {
                result = false;
                sb.Append("Субъект РФ\n");
            }

            ValidationInformation = sb.ToString();
            sb.Remove(0, sb.Length);

            return result;
        }

        //Тип адреса
        public DAddressType AddressType { get; set; }

        [XmlIgnore]
        public string AddressTypeName
        {
            get { return PassportLpu.ReturnNameFromDictionary(AddressType); }
        }

        //Текст адреса для вывода в представлении
        [XmlIgnore]
        public string TextAddress
        {
            // Joins SubRf and levels 2–5 with single spaces, and an unset level yields an empty
            // name. With only SubRf and level3 set, the result is the two names separated by two
            // spaces and followed by three.
            get { return SubRfText + " " + Level2Text + " " + Level3Text + " " + Level4Text + " " + Level5Text; }
        }

        [XmlIgnore]
        public string SubRfText
        {
            get { return ReturnNameForm<Territory>(SubRf); }
        }

        [XmlIgnore]
        public string Level2Text
        {
            get { return ReturnNameForm<Territory>(level2); }
        }

        [XmlIgnore]
        public string Level3Text
        {
            get { return ReturnNameForm<Territory>(level3); }
        }

        [XmlIgnore]
        public string Level4Text
        {
            get { return ReturnNameForm<Territory>(level4); }
        }

        [XmlIgnore]
        public string Level5Text
        {
            get { return ReturnNameForm<Territory>(level5); }
        }

        [XmlIgnore]
        public string Level6Text
        {
            get { return ReturnNameForm<Territory>(level6); }
        }

        [XmlIgnore]
        public Territory SubRf
        {
            get { return _SubRf; }
            set
            {
                _SubRf = value;
                // Every region setter calls FillKladrExport, so KladrExport follows the latest
                // choice, including when a level is set back to null.
                FillKladrExport();
            }
        }

        [XmlIgnore]
        public Kladr level2
        {
            get => _level2;
            set
            {
                _level2 = value;
                FillKladrExport();
            }
        }

        [XmlIgnore]
        public Kladr level3
        {
            get => _level3;
            set
            {
                _level3 = value;
                FillKladrExport();
            }
        }

        [XmlIgnore]
        public Kladr level4
        {
            get => _level4;
            set
            {
                _level4  = value;
                FillKladrExport();
            }
        }

        [XmlIgnore]
        public Kladr level5
        {
            get => _level5;
            set
            {
                _level5 = value;
                FillKladrExport();
            }
        }

        [XmlIgnore]
        public Kladr level6
        {
            get => _level6;
            set
            {
                _level6 = value;
                FillKladrExport();
            }
        }

        //Почтовый индекс
        public string PostIndex { get; set; }
        
        //Дом
        public string Home { get; set; }
        
        //Корпус
        public string Block { get; set; }
        
        //Строение
        public string Building { get; set; }
        
        //Квартира
        public string Appartment { get; set; }

        /// <summary>
        /// Очищает адреса
        /// <remarks>Очищает level2 - level6, SubRf из адреса</remarks>
        /// </summary>
        public void Clear()
        {
            _level6 = null;
            _level5 = null;
            _level4 = null;
            _level3 = null;
            _level2 = null;
            _SubRf = null;
            FillKladrExport();
        }

        /// <summary>
        /// Заполнение адреса для экспорта
        /// </summary>
        public void FillKladrExport()
        {
            //Преобразование выбранных значений в Kladr. Это нужно для того, чтобы можно было в tpl
            //обращаться к самым выбранным свойствам.
            // Starts empty, so a level set back to null or a cleared address leaves no old place.
            KladrExport = null;

            // SubRf is a Territory, not a Kladr, so a new Kladr is built from its ID and Name with
            // KladrLevel 1 to match the type of the other levels.
            if (SubRf != null)
            {
                KladrExport = new Kladr
                {
                    ID = SubRf.ID,
                    Name = SubRf.Name,
                    KladrLevel = 1
                };
            }


            // Checks run from shallow to deep and each non-null level overwrites the last, so the
            // deepest set level wins. With SubRf, level2 and level4 set and level3 null,
            // KladrExport ends as level4. Levels are assigned by reference, so KladrExport is then
            // the same object as the chosen level.
            if (level2 != null)
            {
                KladrExport = level2;
            }

            if (level3 != null)
            {
                KladrExport = level3;
            }

            if (level4 != null)
            {
                KladrExport = level4;
            }

            if (level5 != null)
            {
                KladrExport = level5;
            }

            if (level6 != null)
            {
                KladrExport = level6;
            }
        }
        /// <summary>
        /// получение правильного названия на основе типа
        /// </summary>
        /// <typeparam name="T">тип выбранного значения</typeparam>
        /// <param name="value">выбранное значение</param>
        /// <returns>название</returns>
        private string ReturnNameForm<T>(object value)
        {
            string result = string.Empty;
            // The type argument T is not used: the name comes from the runtime type of value, and
            // null or any other type yields an empty string.
            if (value is Territory)
            {
                Territory terr = (Territory)value;
                result = terr.Name;
            }
            if (value is Kladr)
            {
                Kladr kladr = (Kladr)value;
                result = kladr.Name;
            }
            return result;
        }

        /// <summary>
        /// Адрес для экспорта
        /// </summary>
        public Kladr KladrExport { get; set; }
    }
}
