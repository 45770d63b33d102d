/*
 * Maps label text back to route height and speed labels, accepting both the Russian and the
 * English constants from RPL_RouteHeight and RPL_RouteSpeed. The value being extended is ignored;
 * only the string decides the result.
 */
namespace ZENDALOR
{
    public static class RoutePrimitives_Extensions
    {
        /// <summary>
        /// Matching is exact and case-sensitive. F is listed once because both F constants are
        /// equal. Any other text, including null or empty, yields A and never Undef.
        /// </summary>
        public static ERPLRoute_HeighLabels Parse(this ERPLRoute_HeighLabels Label, string ConvertingStr)
        {
            string str = ConvertingStr;
            
            switch (str)
            {
                case RPL_RouteHeight.HeightMark_A_EN:
                    return ERPLRoute_HeighLabels.A;
                case RPL_RouteHeight.HeightMark_A_RU:
                    return ERPLRoute_HeighLabels.A;
                case RPL_RouteHeight.HeightMark_F_EN:
                    return ERPLRoute_HeighLabels.F;
                case RPL_RouteHeight.HeightMark_M_EN:
                    return ERPLRoute_HeighLabels.M;
                case RPL_RouteHeight.HeightMark_M_RU:
                    return ERPLRoute_HeighLabels.M;
                case RPL_RouteHeight.HeightMark_S_EN:
                    return ERPLRoute_HeighLabels.S;
                case RPL_RouteHeight.HeightMark_S_RU:
                    return ERPLRoute_HeighLabels.S;
                case RPL_RouteHeight.HeightMark_VFR_EN:
                    return ERPLRoute_HeighLabels.VFR;
                case RPL_RouteHeight.HeightMark_VFR_RU:
                    return ERPLRoute_HeighLabels.VFR;
                default:
                    return ERPLRoute_HeighLabels.A;
            }
        }
        /// <summary>
        /// Matching is exact and case-sensitive. N appears once because its Russian and English
        /// texts are equal. Unmatched text, null included, yields K.
        /// </summary>
        public static ERPLRoute_SpeedLabels Parse(this ERPLRoute_SpeedLabels Label, string  ConvertingStr)
        {
            switch (ConvertingStr) 
            { 
                case RPL_RouteSpeed.SpeedMark_K_EN: 
                    return ERPLRoute_SpeedLabels.K;
                case RPL_RouteSpeed.SpeedMark_K_RU: 
                    return ERPLRoute_SpeedLabels.K;                
                case RPL_RouteSpeed.SpeedMark_M_EN: 
                    return ERPLRoute_SpeedLabels.M; 
                case RPL_RouteSpeed.SpeedMark_M_RU: 
                    return ERPLRoute_SpeedLabels.M; 
                case RPL_RouteSpeed.SpeedMark_N_EN: 
                    return ERPLRoute_SpeedLabels.N; 
            } 
            return ERPLRoute_SpeedLabels.K;
        }
    }
}
