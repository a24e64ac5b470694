/*
 * Validates required WCF operation inputs and defines numeric error codes from 60001 to 60013.
 * Both checkRequiredInputParam overloads handle a missing value the same way. They look up the
 * message for ERROR_REQUIRED_PARAM_IS_NULL_MESSAGE_KEY through CeriTalkLogic and format it with
 * the parameter name. They then throw FaultException<BaseCeritalkFault>, with the same text in the
 * fault detail and the FaultReason.
 */
using System;
using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;

namespace IXMEBEX.Aurora.MasterController.Wcf.Utils
{
    public class CeriTalkUtil
    {
        /// <summary>
        /// These codes serve as message keys for CeriTalkLogic.GetErrorMessage, and this class
        /// itself only uses 60004.
        /// </summary>
        public const int ERROR_ENTITY_NAME_TAKEN = 60001;
        public const int ERROR_INVALID_MEDIASET = 60002;
        public const int ERROR_GENERAL_EXCEPTION = 60003;
        public const int ERROR_REQUIRED_PARAM_IS_NULL_MESSAGE_KEY = 60004;
        public const int ERROR_ACCESSING_FILE = 60005;
        public const int ERROR_CREATE_MEDIA_FILE = 60006;
        public const int ERROR_DATABASE_OPERATION_FAILED = 60007;
        public const int ERROR_JOB_CREATION_FAILED = 60008;
        public const int ERROR_MEDIASET_IN_USE = 60009;
        public const int ERROR_INVALID_JOB = 60010;
        public const int ERROR_INVALID_CONTROL_ACTION = 60011;
        public const int ERROR_INVALID_TIME_RANGE = 60012;
        public const int ERROR_MEDIA_FILE_LIMIT_EXCEEDS = 60013;
        
        public static void checkRequiredInputParam(String paramValue, string paramName)
        {
            // Whitespace-only strings count as missing: "   " trims to length 0 and is rejected.
            if (paramValue == null || paramValue.Trim().Length < 1)
            {
                string msg = string.Empty;
                CeriTalkLogic.Instance.GetErrorMessage(ERROR_REQUIRED_PARAM_IS_NULL_MESSAGE_KEY, out msg);
                // The looked-up template is formatted with paramName so the fault text can name
                // the parameter that was missing.
                String message = String.Format(msg, paramName);
                BaseCeritalkFault fault = new BaseCeritalkFault(message);
                throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(message));
            }
        }

        public static void checkRequiredInputParam(Object paramValue, string paramName)
        {
            // Unlike the string overload, nothing is trimmed here, so a value whose ToString()
            // returns "" is rejected but one returning "  " passes.
            if (paramValue == null || paramValue.ToString().Length < 1)
            {
                string msg = string.Empty;
                CeriTalkLogic.Instance.GetErrorMessage(ERROR_REQUIRED_PARAM_IS_NULL_MESSAGE_KEY, out msg);
                String message = String.Format(msg, paramName);
                BaseCeritalkFault fault = new BaseCeritalkFault(message);
                throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(message));
            }
        }
    }
}
