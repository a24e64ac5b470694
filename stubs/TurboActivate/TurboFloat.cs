// STAND-IN: the floating licensing engine. The vendor's wyDay TurboFloat wrapper over the native
// TurboFloat library and a TurboFloat licence server cannot be had here. This stand-in ALWAYS
// REFUSES: it never holds a lease; requesting a lease, reading a feature and dropping a lease
// throw TurboFloatException, as the real library does when the server refuses. Only the members
// IXMEBEX.Licence calls are here.
using System;

namespace wyDay.TF
{
    /// <summary>
    /// Floating licence leased from a licence server; here no lease is ever granted.
    /// </summary>
    public class TurboFloat
    {
        private const string NoLease = "No floating licence lease is held.";

        public TurboFloat(string vGUID, string pdetsFilename)
        {
        }

        /// <summary>
        /// Raised when a lease changes; no lease ever changes here.
        /// </summary>
        public event LeaseCallbackHandler LeaseChange;

        /// <summary>
        /// Accepts the licence server's address; no lease is ever granted from it.
        /// </summary>
        public void SaveServer(string hostAddress, ushort port, TF_Flags flags)
        {
        }

        public bool HasLease()
        {
            return false;
        }

        public void RequestLease()
        {
            throw new TurboFloatException("The floating licence server refused the lease.");
        }

        public string GetFeatureValue(string name)
        {
            throw new TurboFloatException(NoLease);
        }

        public void DropLease()
        {
            throw new TurboFloatException(NoLease);
        }
    }

    /// <summary>
    /// A refused TurboFloat call.
    /// </summary>
    public class TurboFloatException : Exception
    {
        public TurboFloatException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The licence server could not be reached.
    /// </summary>
    public class InternetException : TurboFloatException
    {
        public InternetException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Argument of the lease callback.
    /// </summary>
    public class StatusArgs : EventArgs
    {
        public TF_LeaseStatus Status;
    }
}
