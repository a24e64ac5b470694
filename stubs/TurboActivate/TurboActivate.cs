// STAND-IN: the licensing engine. The vendor's wyDay TurboActivate wrapper over the native
// TurboActivate library and the LimeLM activation server cannot be had here. This stand-in
// ALWAYS REFUSES: never activated, no product key, no trial days, not genuine; every activation,
// trial extension, activation request and deactivation fails the way the real library signals
// failure (a false answer or a thrown TurboActivateException). No key, file, setting or date
// changes that. Only the members IXMEBEX.Licence calls are here.
using System;

namespace wyDay.TurboActivate
{
    /// <summary>
    /// Node-locked licence of one product version on this machine; here never activated.
    /// </summary>
    public class TurboActivate
    {
        private const string NotActivated = "The product is not activated.";

        public TurboActivate(string vGUID, string pdetsFilename)
        {
        }

        /// <summary>
        /// Starts or continues the trial; no trial days are left.
        /// </summary>
        public void UseTrial(TA_Flags flags, string extraData = null)
        {
            throw new TurboActivateException("The trial has expired.");
        }

        public uint TrialDaysRemaining(TA_Flags useTrialFlags)
        {
            return 0;
        }

        public void ExtendTrial(string trialExtension, TA_Flags useTrialFlags)
        {
            throw new TurboActivateException("The trial extension is not valid.");
        }

        public bool IsActivated()
        {
            return false;
        }

        public bool IsProductKeyValid()
        {
            return false;
        }

        /// <summary>
        /// Checks the key against this product and saves it; no key is valid here.
        /// </summary>
        public bool CheckAndSavePKey(string productKey, TA_Flags flags)
        {
            return false;
        }

        public void Activate(string extraData)
        {
            throw new TurboActivateException("The product key is not valid.");
        }

        public void ActivateFromFile(string filename)
        {
            throw new TurboActivateException("The activation response file is not valid: " + filename);
        }

        public void ActivationRequestToFile(string filename, string extraData)
        {
            throw new TurboActivateException("The product key is not valid.");
        }

        public void Deactivate(bool eraseProductKey)
        {
            throw new TurboActivateException(NotActivated);
        }

        public void DeactivationRequestToFile(string filename, bool eraseProductKey)
        {
            throw new TurboActivateException(NotActivated);
        }

        public IsGenuineResult IsGenuine()
        {
            return IsGenuineResult.NotGenuine;
        }

        public string GetFeatureValue(string name)
        {
            throw new TurboActivateException(NotActivated);
        }

        public string GetPKey()
        {
            throw new TurboActivateException("No product key has been saved.");
        }
    }

    /// <summary>
    /// A refused TurboActivate call.
    /// </summary>
    public class TurboActivateException : Exception
    {
        public TurboActivateException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The activation server could not be reached.
    /// </summary>
    public class InternetException : TurboActivateException
    {
        public InternetException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Argument of the trial callback.
    /// </summary>
    public class StatusArgs : EventArgs
    {
    }
}
