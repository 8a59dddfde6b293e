using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Уровень образования сертификата специалиста (образования)
    /// </summary>
    [Serializable]
    public class DLevelEdu
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
    }
}
