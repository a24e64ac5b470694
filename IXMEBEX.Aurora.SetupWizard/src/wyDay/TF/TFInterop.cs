/*
 * Licensing flags, lease callback codes, date-check flags and the lease callback signature that
 * receives StatusArgs.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace wyDay.TF {
	[Flags]
	public enum TF_Flags : uint {
		TF_SYSTEM = 0x00000001,
		TF_USER = 0x00000002,

		TF_REQUEST_OVER_HTTPS = 0x00000004
	}

	public enum TF_LeaseStatus : uint {
		/// <summary>
		/// Lease status codes run in sequence rather than as bits, so compare them with equality,
		/// not masks.
		/// </summary>
		TF_CB_EXPIRED = 0x00000000,
		TF_CB_EXPIRED_INET = 0x00000001,
		TF_CB_FEATURES_CHANGED = 0x00000002,
		TF_CB_LEASE_DROPPED = 0x00000003,
		TF_CB_LEASE_DROPPED_SLEEP = 0x00000004,
		TF_CB_LEASE_REGAINED = 0x00000005,
	}

	[Flags]
	public enum TF_DateCheckFlags : uint
	{
		TF_HAS_NOT_EXPIRED = 0x00000001,
	}

	public delegate void LeaseCallbackHandler(object sender, StatusArgs e);
}
