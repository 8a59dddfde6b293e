using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Размещение ЛПУ и его структурных подразделений
    /// </summary>
    [Serializable]
    public class DLocationLpu
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
    }
}
