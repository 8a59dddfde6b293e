using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace PassportMU.Domain
{ 
    //Информация о конструкции
    [Serializable]
    public class Construction
    {
        /// <summary>
        /// Not serialized; Building copies it into its own message.
        /// </summary>
        [XmlIgnore]
        public string ValidationInformation { get; set; }

        /// <summary>
        /// 1. Тип проекта постройки (индивидуальный либо типовой)
        /// </summary>
        public TypeProjectBuild DTypeProjectBuild { get; set; }
        [XmlIgnore]
        public string DTypeProjectBuildName
        {
            get
            {
                // Derived name, not written to XML.
                return PassportLpu.ReturnNameFromDictionary(DTypeProjectBuild);
            }
        }
        /// <summary>
        /// 2. Номер проекта. Обязательное, если в пункте 1 указан типовой проект
        /// </summary>
        public string SNumberProject { get; set; }
        /// <summary>
        /// 3. Дата проекта. Обязательное, если в пункте 1 указан типовой проект
        /// </summary>
        public DateTime DProject { get; set; }
        /// <summary>
        /// 4. Дата постройки
        /// </summary>
        public DateTime DBegin { get; set; }
        /// <summary>
        /// 5. Дата ввода в эксплуатацию после реконструкции
        /// </summary>
        public DateTime DReconstruction { get; set; }
        /// <summary>
        /// 8. Кондиционирование и (или) вентиляция 
        /// </summary>
        public bool IsVentil { get; set; }
        /// <summary>
        /// 9. Типы конструкции стен 
        /// </summary>
        public TypeConstruction NTypeConstruct { get; set; }
        public string NTypeConstructName
        {
            get
            {
                // Wall type name through the shared lookup.
                return PassportLpu.ReturnNameFromDictionary(NTypeConstruct);
            }
        }
        /// <summary>
        /// 10. Типы конструкции перекрытий
        /// </summary>
        public PerecrTypesCons NOvarlap { get; set; }
        public string NOvarlapName
        {
            get
            {
                // Floor construction name through the shared lookup.
                return PassportLpu.ReturnNameFromDictionary(NOvarlap);
            }
        }
        /// <summary>
        /// 12. Количество надземных этажей
        /// </summary>
        public string NFloor { get; set; }
        /// <summary>
        /// 13. Текущий объект является пристройкой к..
        /// Обязательное, если появилось N14
        /// </summary>
        public BuildingCurrentState DCurrentState { get; set; }
        public string DCurrentStateName
        {
            get
            {
                return PassportLpu.ReturnNameFromDictionary(DCurrentState);
            }
        }

        /// <summary>
        /// Проверка на то, что все обязательные поля заполнены
        /// </summary>
        /// <returns>Список незаполненных полей. Сеться из  ValidationInformation</returns>
        public bool Validate()
        {
            bool result = true;
            StringBuilder StrB = new StringBuilder();

            // Build date is compared with the project date only when a project date is set (not MinValue).
            if (DProject != DateTime.MinValue && Business.LaterThanProjectDate(DBegin, DProject))
            {
                result = false;
                StrB.Append("Дата постройки " + DBegin.ToShortDateString() + " не может быть больше даты проекта " + DProject.ToShortDateString() + "\n");
            }
            // The reconstruction date is compared with the project date in the same way as the
            // build date.
            if (DProject != DateTime.MinValue && Business.LaterThanProjectDate(DReconstruction, DProject))
            {
                result = false;
                StrB.Append("Дата реконструкции " + DReconstruction.ToShortDateString() + " не может быть больше даты проекта " + DProject.ToShortDateString() + "\n");
            }

            // Cleared and refilled on each call, so stale messages never remain.
            ValidationInformation = StrB.ToString();
            StrB.Remove(0, StrB.Length);
            return result;
        }
    }
}
