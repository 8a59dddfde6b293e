using System;

namespace PassportMU.Domain
{
    //Противопожарные мероприятия 
   [Serializable]
    public class FireSafety
    {
        /// <summary>
        /// 1. Автоматическая пожарная сигнализация 
        /// </summary>
        public bool IsAutoSignal { get; set; }
        /// <summary>
        /// 2. Оповещение людей при пожаре
        /// </summary>
        public bool IsOxrSignal { get; set; }
        /// <summary>
        /// 3. Техническое обслуживание автоматической пожарной сигнализации
        /// </summary>
        public bool IsTrinket { get; set; }
        /// <summary>
        /// 4. Системы оповещения и управления эвакуацией людей при пожаре
        /// </summary>
        public bool IsSystemAlerts { get; set; }
        /// <summary>
        /// 5. Противопожарное водоснабжение
        /// </summary>
        public bool IsFireWater { get; set; }
        /// <summary>
        /// 6. Ежегодные проверки состояния эксплуатации объекта защиты
        /// </summary>
        public bool IsEnterFireProtect { get; set; }
        /// <summary>
        /// 7. Оборудование зданий и сооружений телефонной (радиотелефонной) связью с выводом на
        ///    единый номер диспетчерской службы охраны объекта или договор на охрану с ЧОП. 
        /// </summary>
        public bool IsTel { get; set; }
        /// <summary>
        /// 8. Количество мероприятий по устранению нарушений требований пожарной безопасности
        /// </summary>
        public int? NKolViolation { get; set; }
        /// <summary>
        /// 9. Разработка и издание государственными органами нормативных правовых и нормотворческих актов, содержащих правовые нормы о пожарной безопасности
        /// </summary>
        public bool IsStateEvak { get; set; }
        /// <summary>
        /// 10. Обеспечение деятельности подразделения пожарной охраны и паспортизация объекта защиты
        /// </summary>
        public bool IsIndividDefender { get; set; }
        /// <summary>
        /// 11. Обеспечение первичными средствами тушения
        /// </summary>
        public bool IsStretcher { get; set; }
        /// <summary>
        /// 12. Ограничение пожарной опасности строительных материалов и конструкций
        /// </summary>
        public int? NDistanceSafety { get; set; }

    }
}
