using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Statistical classifier codes of the organisation, all held as free strings.
    /// </summary>
    [Serializable]
    public class Classification
    {
        /// <summary>
        /// Код медицинской организации
        /// </summary>
        public string OKPO { get; set; }
        /// <summary>
        /// Общероссийский классификатор объектов административно-территориального деления
        /// </summary>
        public string OKATO { get; set; }
        /// <summary>
        /// Общероссийский классификатор органов государственной власти и управления
        /// </summary>
        public string OKOGU { get; set; }
        /// <summary>
        /// Общероссийский классификатор форм собственности
        /// </summary>
        public string OKFS { get; set; }
        /// <summary>
        /// Общероссийский классификатор организационно-правовых форм
        /// </summary>
        public string OKOPF { get; set; }
        /// <summary>
        /// Общероссийский классификатор видов экономической деятельности
        /// </summary>
        public string OKVED { get; set; }
        /// <summary>
        /// Общероссийский классификатор единиц измерения
        /// </summary>
        public string OKUN { get; set; }
        /// <summary>
        /// Общероссийский классификатор продукции по видам экономической деятельности
        /// </summary>
        public string OKDP { get; set; }
        /// <summary>
        /// Общесоюзный классификатор отраслей народного хозяйства
        /// </summary>
        public string OKONX { get; set; }
        /// <summary>
        /// Регистрационный номер в Пенсионном фонде (ПФР).
        /// </summary>
        public string PFR { get; set; }
    }
}
