using System;
using System.Collections.Generic;

namespace PassportMU.Domain
{
    /// <summary>
    /// Bed group within a room, with its profile, counts and operations.
    /// </summary>
    [Serializable]
    public class Bed
    {
        /// <summary>
        /// OperationsList starts empty so operations can be appended directly.
        /// </summary>
        public Bed()
        {
            OperationsList = new List<Operations>();
        }

        //инлайн
        //корпус, отделение  к которому относятся k9,k10
        public Department Department { get; set; }
        public string DepartmentName
        {
            get
            {
                // Returns null instead of throwing when no department is linked.
                if (Department != null)
                    return Department.Name;
                else
                    return null;
            }
        }
        //Название/Наименование  
        //обязательное
        public string NameBed { get; set; }

        //Профиль койки ЛПУ c2.29
        //обязательное
        public DPodrazdelProfile BedProfile { get; set; }
        public string BedProfileName
        {
            get
            {
                // Profile name comes from the shared dictionary name lookup.
                return PassportLpu.ReturnNameFromDictionary(BedProfile);
            }
        }
        //Количество
        public string NValue { get; set; }
        //Планируемое число к-дней на койке/мест
        public string NPlanDays { get; set; }
        //Фактическое число к-дней на койке/мест
        public string NFactDays { get; set; }
        //Признак наличия круглосуточного пребывания
        public bool IsDayStasionar { get; set; }
        //Признак развертывания в режиме детской/женской койки
        public bool IsChild { get; set; }

        public List<Operations> OperationsList { get; set; }
    }
}
