/*
 * Exception for eSim service failures whose message is the text ESimUtility.GetErrorString returns
 * for the numeric value of an ESimErrorsEnum member.
 */
using ZalraLin.RenlaRia.Common.Utils;
using System;
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Exceptions
{
    public class ESimServiceException : Exception
    {
        public string errorStringFormatted;
    
        private ESimServiceException()
        {
        }

       
        public ESimServiceException(ESimErrorsEnum errorEnum) : base(ESimUtility.GetErrorString((int)errorEnum))
        { 
        }

    }

 
}
