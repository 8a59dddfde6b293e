using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Операции с лицензией
    /// </summary>
    [Serializable]
    public class LicsOperation : IOperation
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
    }
}
