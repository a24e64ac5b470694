/*
 * Activation and trial flags, trial callback codes, date-check flags and the trial callback
 * signature.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace wyDay.TurboActivate {
	[Flags]
	public enum TA_Flags : uint {
		TA_SYSTEM = 0x00000001,
		TA_USER = 0x00000002,
		TA_DISALLOW_VM = 0x00000004,

		//trials
		TA_UNVERIFIED_TRIAL = 0x00000010,
		TA_VERIFIED_TRIAL = 0x00000020,
	}
	
	public enum TA_TrialStatus : uint
	{
		/// <summary>
		/// Trial status codes are plain values, not bits, so test them with equality.
		/// </summary>
		TA_CB_EXPIRED = 0x00000000,
		TA_CB_EXPIRED_FRAUD = 0x00000001,
	}

	[Flags]
	public enum TA_DateCheckFlags : uint
	{
		TA_HAS_NOT_EXPIRED = 0x00000001,
	}

	public delegate void TrialCallbackHandler(object sender, StatusArgs e);
}
