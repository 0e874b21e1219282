/*
 * Turns each ESimErrorsEnum value into the numeric error code used outside the enum, returned as
 * text. One switch does all the mapping. Some members share a single string that holds two numbers
 * separated by a comma and a space, so the result is not always one integer. Any value without its
 * own case falls through to "40".
 */
using System;

namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public static class ESimErrorsEnumUtility
    {
        /// <summary>
        /// The return type is string rather than int because several cases return two numbers. For
        /// example, ERROR_EUICC_MISSING gives "4, 7". A caller that parses the result as one
        /// integer has to split these values first.
        /// </summary>
        public static String GetMyCustomErrorCode(ESimErrorsEnum eSimErrorsEnum)
        {
            switch (eSimErrorsEnum)
            {
                case ESimErrorsEnum.OPERATION_SYSTEM: return "1";
                // The order of the cases does not follow the numbers: this member maps to "32"
                // even though it is listed second. Order has no effect on the result, because each
                // case matches exactly one enum value.
                case ESimErrorsEnum.OPERATION_SMDX_SUBJECT_REASON_CODE: return "32";
                case ESimErrorsEnum.OPERATION_SIM_SLOT: return "2";
                case ESimErrorsEnum.ERROR_TIME_OUT: return "3";
                // This is the first of the paired codes. ERROR_CARRIER_LOCKED,
                // ERROR_DISALLOWED_BY_PPR, ERROR_INVALID_ACTIVATION_CODE and
                // ERROR_INCOMPATIBLE_CARRIER also return two numbers each.
                case ESimErrorsEnum.ERROR_EUICC_MISSING: return "4, 7";
                case ESimErrorsEnum.OPERATION_EUICC_CARD: return "5";
                case ESimErrorsEnum.OPERATION_EUICC_GSMA: return "26";
                case ESimErrorsEnum.ERROR_UNSUPPORTED_VERSION: return "6";
                case ESimErrorsEnum.OPERATION_SMDX: return "8";
                case ESimErrorsEnum.ERROR_ADDRESS_MISSING: return "9";
                case ESimErrorsEnum.ERROR_INVALID_CONFIRMATION_CODE: return "10";
                case ESimErrorsEnum.ERROR_CERTIFICATE_ERROR: return "11";
                case ESimErrorsEnum.ERROR_NO_PROFILES_AVAILABLE: return "12";
                case ESimErrorsEnum.ERROR_CONNECTION_ERROR: return "13";
                case ESimErrorsEnum.ERROR_INVALID_RESPONSE: return "14";
                case ESimErrorsEnum.OPERATION_SWITCH: return "15";
                case ESimErrorsEnum.ERROR_CARRIER_LOCKED: return "16, 20";
                case ESimErrorsEnum.OPERATION_DOWNLOAD: return "17";
                case ESimErrorsEnum.ERROR_DISALLOWED_BY_PPR: return "18, 29";
                case ESimErrorsEnum.ERROR_INVALID_ACTIVATION_CODE: return "19, 24";
                case ESimErrorsEnum.ERROR_INCOMPATIBLE_CARRIER: return "21, 25";
                case ESimErrorsEnum.ERROR_OPERATION_BUSY: return "22";
                case ESimErrorsEnum.OPERATION_METADATA: return "23";
                case ESimErrorsEnum.ERROR_INSTALL_PROFILE: return "27";
                case ESimErrorsEnum.OPERATION_APDU: return "30";
                case ESimErrorsEnum.OPERATION_HTTP: return "31";
                case ESimErrorsEnum.ERROR_EUICC_INSUFFICIENT_MEMORY: return "28";
                case ESimErrorsEnum.CTCellularPlanProvisioningAddPlanResultFail: return "33";
                case ESimErrorsEnum.CTCellularPlanProvisioningAddPlanResultUnknown: return "34";
                case ESimErrorsEnum.CTCellularPlanProvisioningSupportsCellularPlan: return "35";
                case ESimErrorsEnum.CTCellularPlanProvisioningNotAvailable: return "36";
                case ESimErrorsEnum.BE_ShortLinkNotSolved: return "37";
                case ESimErrorsEnum.BE_GenericError: return "38";
                case ESimErrorsEnum.API_NOT_SUPPORTED: return "39";
                // The default case covers any enum member without a case above, and any integer
                // cast to ESimErrorsEnum that names no member. Both are reported as "40".
                default: return "40";
            }
        }
    }
}
