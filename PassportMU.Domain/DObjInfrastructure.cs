using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Объект инфраструктуры (на территории организации, вне функциональной инфраструктуры)
    /// </summary>
    [Serializable]
    public class DObjInfrastructure
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
    }
}
