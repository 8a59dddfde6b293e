using System;

namespace PassportMU.Domain
{
    //Техническое состояние 
  [Serializable]
    public class TechnicalCondition
    {

      /// <summary>
      /// 1. Здание требует срочного ремонта до...
      /// </summary>
       public bool IsEmergency { get; set; }
      /// <summary>
      /// 2. Здание требует реконструкции до ...
      /// </summary>
       public bool IsReconstruction { get; set; }
      /// <summary>
      /// 3. Здание требует капитального ремонта до ...
      /// </summary>
       public bool IsKapRemont { get; set; }
      /// <summary>
      /// 4. Здание требует сноса до ...
      /// </summary>
       public bool IsSnos { get; set; }

    }
}
