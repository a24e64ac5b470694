// Plain stand-in for the FIMS/EBU QC template translator (FimsEbu), which is not here: only the
// member the profile import (TransferProfile) calls. It has no mapping of EBU QC tests to the
// product's tests, so it translates nothing: every translation fails with a message saying so.
using System.Collections.Generic;

namespace FimsEbu
{
    /// <summary>
    /// Translates an EBU QC template (qat:qaTemplate) into a QC-tests profile.
    /// </summary>
    public class FimsEbuTranslator
    {
        /// <summary>
        /// Always fails: adds the reason to errors and leaves translatedXml unset.
        /// </summary>
        public bool TranslateFimsEbuXML(string ebuXml, string profileName, ref string translatedXml, ref List<string> errors)
        {
            errors.Add("EBU QC template '" + profileName + "' cannot be translated: the FIMS/EBU translator is not available.");
            return false;
        }
    }
}
