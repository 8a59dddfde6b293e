/*
 * Describes a building site and the names and distances of nearby transport points, with a check
 * that the site itself is chosen. Distances are kept as free text, so no numeric check is made on
 * them.
 */
using System;
using System.Xml.Serialization;

namespace PassportMU.Domain
{
    [Serializable]
    public class BuildingInfrastructure
    {
        #region Fields
        #endregion
        #region Properties

        [XmlIgnore]
        public string ValidationInformation { get; set; }
        public Area Area { get; set; }
        /// <summary>
        /// Null when no Area is set; otherwise the identifier and name are joined by " - ", so
        /// identifier 3 and name "North" give "3 - North".
        /// </summary>
        public string AreaName
        {
            get { return Area == null ? null : String.Format("{0} - {1}", Area.AreaIdentificator, Area.AreaName); }
        }
        public string SnameNearJdStat { get; set; }      // Ж/д станция
        public string DistanceJdStat { get; set; }  // Расстояние
        public string SnameNearAirport { get; set; }     // Аэропорт
        public string DistanceAirport { get; set; } // Расстояние
        public string SnameNearAutov { get; set; }   // Автовокзал
        public string DistanceAutov { get; set; } // Расстояние
        public string SnameHelicopt { get; set; }   // Вертолетная площадка
        public string DistanceHelicopt { get; set; } // Расстояние
        public string SnameNearRoad { get; set; } // Ближайшая дорога
        #endregion

        public BuildingInfrastructure()
        { }

        public bool Validate()
        {
            bool isValid = true;
            System.Text.StringBuilder sB = new System.Text.StringBuilder();
            // Area is the only required field; a missing one makes Validate return false with a
            // message.
            if (Area == null)
            {
                isValid = false;
                sB.Append("Площадка\n");
            }

            ValidationInformation = sB.ToString();
            sB.Remove(0, sB.Length);
            return isValid;
        }
    }
}
