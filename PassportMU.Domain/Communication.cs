using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Utility connections; flags show what is connected, dictionary entries name the kind.
    /// </summary>
    [Serializable]
    public class Communication
    {
        //Коммуникации
        //Признак включения на данный момент
        /// <summary>
        /// 1. Электроснабжение
        /// </summary>
        public bool IsCondition { get; set; }
        /// <summary>
        /// Free-text detail next to the electricity flag IsCondition.
        /// </summary>
        public string ElectroName { get; set; }
        /// <summary>
        /// 3. Холодное водоснабжение
        /// </summary>
        public bool IsColdWater { get; set; }
        /// <summary>
        /// 4. Горячее водоснабжение
        /// </summary>
        public DHotWater HotWater { get; set; }
        public string HotWaterName
        {
            get
            {
                // Name through the shared lookup, the same for the other utility entries.
                return PassportLpu.ReturnNameFromDictionary(HotWater);
            }
        }
        /// <summary>
        /// 5. Отопление
        /// </summary>
        public DHeating Heating { get; set; }
        public string HeatingName
        {
            get
            {
                return PassportLpu.ReturnNameFromDictionary(Heating);
            }
        }
        /// <summary>
        /// 6. Канализация
        /// </summary>
        public DCanalization Canalization { get; set; }
        public string CanalizationName
        {
            get
            {
                return PassportLpu.ReturnNameFromDictionary(Canalization);
            }
        }
        /// <summary>
        /// 7. Газоснабжение
        /// </summary>
        public bool IsMedGaz { get; set; }
        /// <summary>
        /// 8. Баллонами с кислородом
        /// </summary>
        public bool IsBitGaz { get; set; }
        /// <summary>
        /// 14. Связь
        /// </summary>
        public DLink Link { get; set; }
        public string LinkName
        {
            get
            {
                return PassportLpu.ReturnNameFromDictionary(Link);
            }
        }
        /// <summary>
        /// 15. Пассажирский лифт
        /// </summary>
        public bool IsPasLift { get; set; }
        /// <summary>
        /// 16. Медицинский лифт
        /// </summary>
        public bool IsMedLift { get; set; }

    }
}
