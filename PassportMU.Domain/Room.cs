using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace PassportMU.Domain
{
    /// <summary>
    /// Ward or room; it belongs to a Building and owns comfort and bed lists.
    /// </summary>
    [Serializable]
    public class Room
    {
        [XmlIgnore]
        public string ValidationInformation { get; set; }

        /// <summary>
        /// Lists start empty so callers and serialization can add without null checks.
        /// </summary>
        public Room()
        {
            ComfortList = new List<Comfort>();
            BedList = new List<Bed>();
        }

        /// <summary>
        /// Проверка на то, что все обязательные поля заполнены
        /// </summary>
        /// <returns>Список незаполненных полей. Сеться из  ValidationInformation</returns>
        public bool Validate()
        {
            bool result = true;
            StringBuilder StrB = new StringBuilder();
            // A room without a building reference is reported as incomplete.
            if (Building == null)
            {
                result = false;
                StrB.Append("Здание" + "\n");
            }
            if (string.IsNullOrEmpty(RoomIdentifyer))
            {
                result = false;
                StrB.Append("Идентификатор номера/палаты" + "\n");
            }
            if (string.IsNullOrEmpty(NameOfTheRoom))
            {
                result = false;
                StrB.Append("Наименование номера/палаты" + "\n");
            }

            // An empty string here means every required field is filled.
            ValidationInformation = StrB.ToString();
            StrB.Remove(0, StrB.Length);
            return result;
        }

        //привязка к зданию
        public Building Building { get; set; }

        //инлайн ready readonly
        public string BuildingName
        {
            get
            {
                // Returns "identifier - name" of the building, or null when none is set.
                if (Building != null)
                {
                    return string.Format("{0} - {1}", Building.BuildingIdentificator, Building.Name);
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// 1.1Идентификатор
        /// не меньше 1 и не больше 16 символов
        /// обязательное
        /// </summary>
         public string RoomIdentifyer { get; set; }
        /// <summary>
        /// 1.2Наименование помещения
        /// не больше 255 символов
        /// обязательное
        /// </summary>
         public string NameOfTheRoom { get; set; }
        /// <summary>
        /// Не обяз.
        /// </summary>
         public PalataType DPalataType { get; set; }
         public string DPalataTypeName
         {
             get
             {
                 // Name lookup is delegated so an unset ward type is handled in one place.
                 return PassportLpu.ReturnNameFromDictionary(DPalataType);
             }
         }
        /// <summary>
        /// не меньше 1 и не больше 3 цифр
        /// обязательное
        /// </summary>
         public string NKol { get; set; }
        /// <summary>
        /// не меньше 1 и не больше 3 цифр
        /// </summary>
         public string NKolRoom { get; set; }
        /// <summary>
        /// не меньше 1 и не больше 3 цифр
        /// обязательное
        /// </summary>
         public string NOsnMest { get; set; }
        /// <summary>
        /// не меньше 1 и не больше 3 цифр
        /// </summary>
         public string NDopMest { get; set; }
        /// <summary>
        /// не меньше 1 и не больше 10 цифр
        /// </summary>
         public string NSquare { get; set; }
        /// <summary>
        /// не меньше 1 и не больше 100 символов
        /// </summary>
         public string NView { get; set; }

         //Сведения о комфортности помещения палаты ЛПУ
         public List<Comfort> ComfortList { get; set; }

         //Сведения о койках по профилям и другая информация о коеках
         public List<Bed> BedList { get; set; }
    }
}
