using ZENDALOR;

namespace Zentenor.Navigation
{
    /// <summary>
    /// Формат IN_RPL . RPL сообщения от ЕВРОСТАТ на ИВП.  
    /// </summary>
    public class FlightPlanMessage : AirspaceElement
    {
        /// <summary>
        /// Every field starts as null, or zero for the decimal ones, so a caller must set each
        /// field it needs after calling this empty constructor.
        /// </summary>
        public FlightPlanMessage() { }
        ///DEP_DAYS  Планируемая дата вылета
        public string dEP_DAYS;
        ///ACFT_IDENT_S  Опознавательный знак ВС из подачи плана полетов
        public string aCFT_IDENT_S;
        ///DEP_TIME_PLAN  Планируемое время вылета ()расчетное FLY_TIME + TIME_IN)
        public string dEP_TIME_PLAN;
        ///FLY_TIME  Предполагаемое время полета по ИВП
        public string fLY_TIME;
        /// <summary>
        /// Holds the departure aerodrome as text, with no check of its format.
        /// </summary>
        public string DepartureAerodrome;
        public string DestinationAerodrome;
        ///AIRCRAFT  Тип ВС , выделен 2-я часть после /
        public string aIRCRAFT;    
        /// <summary>
        /// Keeps the route text exactly as it arrives in the message, with no parsing.
        /// </summary>
        public string rOUTEMESSAGE;  
        /// <summary>
        /// Kept as text, like the departure and flight times, so it carries the source format
        /// unchanged.
        /// </summary>
        public string EstimatedElapsedTime;    
        ///POINT_IN  Расчетное ППМ входа в ИВП
        public string pOINT_IN;  
        ///POINT_OUT  Расчетное ППМ выхода из ИВП
        public string pOINT_OUT;
        ///SPEED  Расчетная скорость на входе в ИВП
        public decimal sPEED;

        ///TFLEVEL 2-я часть сообщения из ОРВД в после маски RC-PFLEV
        public decimal fLYLEVEL;
    
        ///STS  – Статус полета (подается из ИВП для отмены полета в ОРВД), выделяется в сообщении с датой > DD+0600:
        ///STS “CNL” – это отмена(удаление), в этом случае нужно сообщить в ИВП о статусе полета как “С”
        public decimal Status;

         ///TIME_IN Расчетное время входа в ИВП до 19:40 - Time of arrival to the RPL sector
        public string EntryTime;
    }

}
