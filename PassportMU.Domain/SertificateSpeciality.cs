using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Номенклатура специалистов
    /// Для записи сертификатов специалиста
    /// </summary>
    [Serializable]
    public class SertificateSpeciality
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
        public decimal? Parent { get; set; }
    }
}
