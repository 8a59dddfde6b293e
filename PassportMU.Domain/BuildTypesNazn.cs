using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Тип здания (по функциональному назначению)
    /// </summary>
    [Serializable]
    public class BuildTypesNazn
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
    }
}
