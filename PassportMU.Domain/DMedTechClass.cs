using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Класс медицинского оборудования (изделий)
    /// </summary>
    [Serializable]
    public class DMedTechClass
    {
        //сквозной уникальный идентификатор
        public decimal ID { get; set; }
        //наименование класса
        public string Name { get; set; }
    }
}
