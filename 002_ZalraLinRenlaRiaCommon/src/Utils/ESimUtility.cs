/*
 * Builds the Italian eSIM installation error message, with codes shown as three-digit "[eSIM_nnn]"
 * tags. Enum values become code strings through ESimErrorsEnumUtility.GetMyCustomErrorCode.
 * GetStringMultipleError flattens those codes across several enum values, and
 * GetErrorMessageFromErrorString places the list between the fixed first and last parts of the
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Utils
{
    public static class ESimUtility
    {
        private static string eSimErrorStringComplete = "Si è verificato un errore durante l'installazione della eSIM [eSIM_{0:000}]. Ti consigliamo di riprovare o contattare il nostro servizio clienti.";
        private static string eSimErrorStringFirstPart = "Si è verificato un errore durante l'installazione della eSIM ";
        private static string eSimErrorStringErrorCode = "[eSIM_{0:000}]";
        private static string eSimErrorStringLastPart = ". Ti consigliamo di riprovare o contattare il nostro servizio clienti.";

        /// <summary>
        /// The 000 format pads the code to three digits: 7 gives "eSIM_007", while 1234 keeps all
        /// four digits.
        /// </summary>
        public static string GetErrorString(int error)
        {
            return string.Format(eSimErrorStringComplete, error);
        }

        public static string GetErrorMessageFromErrorString(string[] errors)
        {
            string message = "";
            message += eSimErrorStringFirstPart;

            foreach (string error in errors)
            {
                // Each entry must parse as an integer, or Int32.Parse throws. Tags are joined with
                // no separator, so {"5","12"} yields "[eSIM_005][eSIM_012]".
                message += string.Format(eSimErrorStringErrorCode, Int32.Parse(error));
            }

            message += eSimErrorStringLastPart;

            return message;
        }

        public static string[] GetStringOperationOrErrorCode(ESimErrorsEnum eSimError)
        {
            // Spaces are removed before splitting on commas, so "5, 12" becomes {"5","12"}, and a
            // string with no comma yields one element.
            return ESimErrorsEnumUtility.GetMyCustomErrorCode(eSimError).Replace(" ", "").Split(',');
        }

        public static string[] GetStringMultipleError(ESimErrorsEnum[] eSimErrors)
        {
            List<string> errors = new List<string>();
            foreach (var eSimError in eSimErrors)
            {
                foreach (var error in ESimUtility.GetStringOperationOrErrorCode(eSimError))
                {
                    errors.Add(error);
                }
            }
            return errors.ToArray();
        }
    }
}
