using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// An information system in use, with its type, developer, start of use, price and support.
    /// </summary>
    [Serializable]
    public class InformationSystem
    {
        public string Name { get; set; }               // Наименование информационной системы
        public DInfSys TypeITSystem { get; set; }      // Тип информационной системы
        public String TypeITSystemName
        {
            // Type name looked up in the DInfSys reference list.
            get { return PassportLpu.ReturnNameFromDictionary<DInfSys>(this.TypeITSystem); }
        }
        public string DeveloperName { get; set; }      // Наименование разработчика
        public DateTime DateOfImplementation { get; set; } // Дата ввода в эксплуатацию 
        public decimal? Price { get; set; } // Стоимость
        public bool IsSupported { get; set; }           // Флаг: наличие договора на поддержку
        public string Support { get; set; }            // Фирма, осуществляющая держку
    }
}
