/*
 * Loads and queries software licences through the TurboActivate library for machine-bound keys, or
 * through the TurboFloat library for leases from a floating licence server. InitLicenceEngine must
 * run first. It sets the static mode flag, copies the native DLL for the process bitness beside
 * the entry assembly, and creates the matching wrapper in ta or tf, which every later call uses. A
 * static cached status, lastActType, is refreshed by status and feature lookups. Feature getters
 * then read it to choose trial defaults when a feature is missing. Most public members are marked
 * Synchronized, so those members run one at a time on one instance.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using AuroraLicence.Properties;
using IXMEBEX.Aurora.Shared.Errors;

namespace IXMEBEX.Licence
{
  /// <summary>
  /// Implements ILicense. One shared object is handed out by Instance, and its wrappers stay null
  /// until one of the init methods runs.
  /// </summary>
  public class CommonLicence : ILicense
  {

    #region Constructor

    /// <summary>
    /// Picks LimeLm\x86 or LimeLm\x64 under the entry assembly's folder and copies
    /// TurboActivate.dll from there into that folder, overwriting any copy already present. For a
    /// 64-bit process it copies appdir\LimeLm\x64\TurboActivate.dll to appdir\TurboActivate.dll. A
    /// failed copy is only written to the event log, so initialisation goes on with whatever DLL is
    /// already beside the executable.
    /// </summary>
    private static void GetAppropriateTurboActivateDll()
    {
      String appLocation = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
      String sourceLocation = Path.Combine(appLocation, "LimeLm");

      // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one. For any other size no
      // subfolder is added, and the DLL is read straight from LimeLm.
      if (System.IntPtr.Size == 4)
      {
        sourceLocation = Path.Combine(sourceLocation, "x86");
      }
      else if (System.IntPtr.Size == 8)
      {
        sourceLocation = Path.Combine(sourceLocation, "x64");
      }
      sourceLocation = Path.Combine(sourceLocation, "TurboActivate.dll");

      try
      {
        System.IO.File.Copy(sourceLocation, Path.Combine(appLocation, "TurboActivate.dll"), true);
      }
      catch (Exception ex)
      {
        EventLogger.WriteToEventLog("CommonLicence->Init copy from " + sourceLocation + " to " + appLocation + " failed msg: " + ex.Message, "Common Licence", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
      }

    }
    #endregion

    /// <summary>
    /// Chooses the licensing mode and runs the matching initialisation. It returns true in every
    /// case because the results of the called methods are dropped. Callers learn whether a licence
    /// is usable from IsValidLicence.
    /// </summary>
    public bool InitLicenceEngine(bool isFloatingLicenceInUse, string floatingLicenseServerIP, string floatingLicenseServerPort)
    {
      // The flag is static, so the mode chosen here steers every later call on all instances,
      // including GetFeature, IsValidLicence and GetLicInfo.
      useFloatingLicense = isFloatingLicenceInUse;
      if (!useFloatingLicense)
      {
        EventLogger.WriteToEventLog("CommonLicence->Initialize LicenceEngine : License type is Fixed/SystemSpecific", "Common Licence", System.Diagnostics.EventLogEntryType.Information, Resource.EventViewerFolder);
        InitLicenceEngineForSystemSpecificLicense();
      }
      else
      {
        EventLogger.WriteToEventLog("CommonLicence->Initialize LicenceEngine : License type is Floating", "Common Licence", System.Diagnostics.EventLogEntryType.Information, Resource.EventViewerFolder);
        InitLicenceEngineForFloatingLicense(floatingLicenseServerIP, floatingLicenseServerPort);
      }

      return true;
    }

    public bool InitLicenceEngineForSystemSpecificLicense()
    {
      // The copy runs before the wrapper is created, so the native library in the application
      // folder matches the process bitness by the time the wrapper uses it.
      GetAppropriateTurboActivateDll();

      ta = new wyDay.TurboActivate.TurboActivate(LIMELM_GUID_AURORA, null);

      // Determine the Trial status 
      try
      {
        // Calls UseTrial with the system flag only, unlike trialFlags used elsewhere, which also
        // asks for a verified trial. A failure is ignored, so a machine without trial data still
        // reaches the status check.
        ta.UseTrial(wyDay.TurboActivate.TA_Flags.TA_SYSTEM, null);
      }
      catch (Exception)
      {
      }
      // Seeds the cached status that later feature fallbacks and IsValidLicence start from.
      // GetLicenceStatus also writes it itself.
      lastActType = GetLicenceStatus();

      return true; 
    }

    public bool InitLicenceEngineForFloatingLicense(string floatingLicenseServerIP, string floatingLicenseServerPort)
    {
      // Order matters: DLL copy, wrapper creation, then saving the server. That way the lease
      // request below goes to the host and port given here.
      GetAppropriateFloatingLicenseDll();
      tf = new wyDay.TF.TurboFloat(LIMELM_GUID_AURORA, null);
      // A port that is not a number, or is above 65535, throws from the conversion in
      // SaveFloatingLicenseServerDetails. This call sits outside the try block below, so that
      // exception leaves this method.
      SaveFloatingLicenseServerDetails(floatingLicenseServerIP, floatingLicenseServerPort);
      try
      {
       
        // The handler is attached before any lease request, so status callbacks raised by that
        // request are delivered to it.
        tf.LeaseChange += TurboFloat_LeaseChange;

        // If it's not leased already, request a lease
        if (!tf.HasLease())
        {
          EventLogger.WriteToEventLog("CommonLicence-> Request license from license server " + floatingLicenseServerIP, "Common Licence", System.Diagnostics.EventLogEntryType.Information, Resource.EventViewerFolder);
          tf.RequestLease();
        }
      }
      catch (Exception ex)
      {
        EventLogger.WriteToEventLog("CommonLicence->Initialize LicenceEngine For FloatingLicense  - Error msg: " + ex.Message, "Common Licence", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
      }

      // Returns true even when the lease request threw; that error only reaches the event log.
      return true;
    }

    /// <summary>
    /// Uses the same folder layout and bitness choice as the TurboActivate copy, but for
    /// TurboFloat.dll. It is called only in floating mode.
    /// </summary>
    private static void GetAppropriateFloatingLicenseDll()
    {
      String appLocation = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
      String sourceLocation = Path.Combine(appLocation, "LimeLm"); 

      if (System.IntPtr.Size == 4)
      {
        sourceLocation = Path.Combine(sourceLocation, "x86");
      }
      else if (System.IntPtr.Size == 8)
      {
        sourceLocation = Path.Combine(sourceLocation, "x64");
      }
      sourceLocation = Path.Combine(sourceLocation, "TurboFloat.dll");

      try
      {
        File.Copy(sourceLocation, Path.Combine(appLocation, "TurboFloat.dll"), true);
      }
      catch (Exception ex)
      {
        EventLogger.WriteToEventLog("CommonLicence->Init copy from " + sourceLocation + " to " + appLocation + " failed msg: " + ex.Message, "Common Licence", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
      }
    }

    #region Private

    /// <summary>
    /// Derives the fixed-licence status by trying checks in order. Activated gives LIC_ACTIVATED.
    /// Otherwise a saved, valid product key gives LIC_WAIT_ACT. Otherwise, if the UserTrialRequired
    /// setting is true, the trial decides between LIC_TRIAL and LIC_NOT_ACTIVATED. Anything else is
    /// LIC_NOT_ACTIVATED. An exception in one check just moves on to the next, so with ta still
    /// null every check throws and the result is LIC_NOT_ACTIVATED. Each exit also stores the
    /// result in lastActType.
    /// </summary>
    private LicenceActivationType GetLicenceStatus()
    {
      bool isActivated = false;
      try
      {

        isActivated = ta.IsActivated();

        if (isActivated)
        {
          lastActType = LicenceActivationType.LIC_ACTIVATED;
          return lastActType;
        }
      }
      catch (Exception)
      {
      }
      try
      {
        if (ta.IsProductKeyValid())
        {
          lastActType = LicenceActivationType.LIC_WAIT_ACT;
          return lastActType;
        }
      }
      catch (Exception) { }

      string isUserTrialRequired;
      uint trialDays;
      try
      {
        // Only a value equal to "true", ignoring case, enables the trial check. "True" or "TRUE"
        // pass, while "yes", "1" or a missing key fall through to LIC_NOT_ACTIVATED.
        isUserTrialRequired = System.Configuration.ConfigurationManager.AppSettings["UserTrialRequired"];
        if (!string.IsNullOrWhiteSpace(isUserTrialRequired) && bool.TrueString.Equals(isUserTrialRequired, StringComparison.OrdinalIgnoreCase))
        {
          ta.UseTrial(trialFlags);
          // TrialDaysRemaining returns an unsigned count, so the second test only matches zero.
          // For example, 3 days gives LIC_TRIAL and 0 days gives LIC_NOT_ACTIVATED.
          trialDays = ta.TrialDaysRemaining(trialFlags);
          if (trialDays > 0)
          {
            lastActType = LicenceActivationType.LIC_TRIAL;
          }
          else if (trialDays <= 0)
          {
            lastActType = LicenceActivationType.LIC_NOT_ACTIVATED;
          }

          return lastActType;
        }

      }
      catch (Exception) { }

      lastActType = LicenceActivationType.LIC_NOT_ACTIVATED;
      return lastActType;
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Static cache of the last computed status, shared by all instances. It starts as
    /// LIC_ACT_FAILED until a status check runs. Feature getters read it just after GetFeature has
    /// refreshed it, to tell "activated but feature missing" apart from trial defaults. In floating
    /// mode GetFeature does not refresh it.
    /// </summary>
    private static LicenceActivationType lastActType = LicenceActivationType.LIC_ACT_FAILED;

    /// <summary>
    /// Feature names passed to GetFeature and to the TurboFloat helper as lookup keys.
    /// </summary>
    private static string AS11_LICENSE_FEATURE = "MXF-AS11 (Enter On or Off)";
    private static string AS10_LICENSE_FEATURE = "MXF-AS10 (Enter On or Off)";
    private static string AUTO_FIX_CORRECTION_COUNT = "AutoFixCorrectionCount";
    private static string VU_COUNT = "VU Count";
    private static string HARDING_FPA = "Harding FPA";
    private static string HARDING_FPA_4K = "Harding FPA 4K";
    private static string PVQ = "PVQ";
    private static string TEKMOS = "TekMOS";

    // This method activates a fixed/nonfloating license.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public LicenceActivationType Activate(string licInfo, out string outMessage)
    {
      // Starts as failure. The input is then sorted into product key, offline response file or
      // trial extension string.
      LicenceActivationType retVal = LicenceActivationType.LIC_ACT_FAILED;
      outMessage = string.Empty;

      // Null or empty input is rejected before any call into the library, with no change to the
      // cached status.
      if (string.IsNullOrEmpty(licInfo))
      {
        outMessage = "Empty licence key provided";
        return LicenceActivationType.LIC_ACT_FAILED;
      }

      // The pattern wants seven groups of four upper-case letters or digits joined by dashes, such
      // as AAAA-BBBB-CCCC-DDDD-EEEE-FFFF-GGGG. It is not anchored, so a longer string containing
      // such a run also matches. A lower-case key does not match and is handled as a file path or
      // trial extension instead.
      Regex r = new Regex("([A-Z0-9]{4}-){6}([A-Z0-9]{4})");

      if (r.Match(licInfo).Success)
      {
        //Product key - Activate
        bool bResult = ActivateLicence(licInfo, out outMessage);

        // When activation with the key fails, the cached status written by ActivateLicence decides
        // whether the same string is then tried as a trial extension.
        if (bResult)
        {
          retVal = LicenceActivationType.LIC_ACTIVATED;
        }
        else if (lastActType == LicenceActivationType.LIC_NOT_ACTIVATED)
        {
          //check trial
          try
          {
            // Applies the string as a trial extension with the verified system flags. It reports
            // LIC_TRIAL with an empty message, then re-runs UseTrial with the same flags.
            ta.ExtendTrial(licInfo, trialFlags);
            retVal = LicenceActivationType.LIC_TRIAL;
            outMessage = string.Empty;
            ta.UseTrial((wyDay.TurboActivate.TA_Flags)trialFlags);
          }
          catch (wyDay.TurboActivate.InternetException ex)
          {
            // A network failure is reported as waiting for activation rather than as failure,
            // carrying the library's message. The TurboActivate and TurboFloat exception types map
            // the same way.
            lastActType = LicenceActivationType.LIC_WAIT_ACT;
            retVal = lastActType;
            outMessage = ex.Message;
          }
          catch (wyDay.TF.InternetException ex)
          {
            lastActType = LicenceActivationType.LIC_WAIT_ACT;
            retVal = lastActType;
            outMessage = ex.Message;
          }
          catch (Exception ex)
          {
            lastActType = LicenceActivationType.LIC_ACT_FAILED;
            retVal = lastActType;
            outMessage = ex.Message;
          }
        }
      }
      else
      {
        // A string not shaped like a key is treated either as the path of an offline activation
        // response file or as a trial extension code.
        bool isFile = false;
        //Offline activation file
        try
        {
          isFile = File.Exists(licInfo);
        }
        catch
        {
          isFile = false;
        }

        if (isFile)
        {
          try
          {
            // Activates offline from the response file. Any error from the library becomes
            // LIC_ACT_FAILED with its message.
            ta.ActivateFromFile(licInfo);
            retVal = LicenceActivationType.LIC_ACTIVATED;
            outMessage = string.Empty;
          }
          catch (Exception ex)
          {
            retVal = LicenceActivationType.LIC_ACT_FAILED;
            outMessage = ex.Message;
          }
        }
        else
        {
          try
          {
            // Whatever is not an existing file is offered as a trial extension. A rejected code
            // gives LIC_ACT_FAILED with the library's message.
            ta.ExtendTrial(licInfo, trialFlags);
            retVal = LicenceActivationType.LIC_TRIAL;
            outMessage = string.Empty;
          }
          catch (Exception ex)
          {
            retVal = LicenceActivationType.LIC_ACT_FAILED;
            outMessage = ex.Message;
          }

          try
          {
            // UseTrial runs even when the extension failed, and its errors are ignored, so the
            // reported result comes only from the extension step.
            ta.UseTrial((wyDay.TurboActivate.TA_Flags)trialFlags);
          }
          catch { }
        }
      }

      // Successful-looking results are replaced by a fresh GetLicenceStatus, so the caller gets
      // the engine's own view. For example, after a trial extension sets LIC_TRIAL, a valid saved
      // key turns the answer into LIC_WAIT_ACT. With UserTrialRequired not set to true, it becomes
      // LIC_NOT_ACTIVATED. Failures are returned as they are.
      if (retVal == LicenceActivationType.LIC_ACTIVATED || retVal == LicenceActivationType.LIC_TRIAL || retVal == LicenceActivationType.LIC_WAIT_ACT)
      {
        retVal = this.GetLicenceStatus();
      }
      return retVal;
    }

    private bool ActivateLicence(string licKey, out string outMessage)
    {

      // Activates a product key online in four steps: deactivate any current activation, save the
      // key, activate, then run a genuineness check. The whole run is timed for the event log, and
      // lastActType is set on every path.
      bool retVal = false;
      outMessage = string.Empty;
      DateTime startTime = DateTime.Now;
      try
      {
        string deactErrorMsg = String.Empty;
        // The current activation is released first so the new key replaces it. The deactivation
        // result and message are dropped, and an exception is only logged.
        DeactivateLicence(true, out deactErrorMsg);
      }
      catch (Exception ex)
      {
        EventLogger.WriteToEventLog("Exception on deactivating " + ex.Message, "Common Licence", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
      }
      try
      {
        // The library validates the key and saves it system-wide; false means the key was
        // rejected. An exception becomes false here, and the next block then overwrites the
        // message with "Invalid key".
        retVal = ta.CheckAndSavePKey(licKey, wyDay.TurboActivate.TA_Flags.TA_SYSTEM);
      }
      catch (Exception ex)
      {
        retVal = false;
        lastActType = LicenceActivationType.LIC_ACT_FAILED;
        outMessage = "Failed to activate the license";
        EventLogger.WriteToEventLog("Exception on Check And SavePKey " + ex.Message, "Common Licence", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
      }
      try
      {

        if (retVal)
        {
          // Marks the status as waiting while the online activation call runs. A network exception
          // from that call leaves this state for the caller.
          lastActType = LicenceActivationType.LIC_WAIT_ACT;
          ta.Activate(null);
          try
          {
            wyDay.TurboActivate.IsGenuineResult genuineResult = ta.IsGenuine();

            // Genuine, GenuineFeaturesChanged and InternetError all count as passing, so being
            // offline at this point does not fail the activation.
            bool isLicGenuine = (genuineResult == wyDay.TurboActivate.IsGenuineResult.Genuine || genuineResult == wyDay.TurboActivate.IsGenuineResult.GenuineFeaturesChanged
              || genuineResult == wyDay.TurboActivate.IsGenuineResult.InternetError);
            if (!isLicGenuine)
            {
              retVal = false;
            }
          }
          catch (Exception ex)
          {
            EventLogger.WriteToEventLog("Exception on is genuine " + ex.Message, "Common Licence", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
          }
          lastActType = LicenceActivationType.LIC_ACTIVATED;
        }
        else
        {
          lastActType = LicenceActivationType.LIC_ACT_FAILED;
          outMessage = "Invalid key";
        }
      }
      catch (wyDay.TurboActivate.InternetException ex)
      {
        // A network exception maps to LIC_WAIT_ACT, matching a key that is saved but not yet
        // activated. Other exceptions map to LIC_ACT_FAILED.
        retVal = false;
        lastActType = LicenceActivationType.LIC_WAIT_ACT;
        outMessage = ex.Message;
        EventLogger.WriteToEventLog("InternetException on activate license " + ex.Message, "Common Licence", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
      }
      catch (wyDay.TF.InternetException ex)
      {
        retVal = false;
        lastActType = LicenceActivationType.LIC_WAIT_ACT;
        outMessage = ex.Message;
        EventLogger.WriteToEventLog("InternetException on activate license " + ex.Message, "Common Licence", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
      }
      catch (Exception ex)
      {
        retVal = false;
        lastActType = LicenceActivationType.LIC_ACT_FAILED;
        outMessage = ex.Message;
        EventLogger.WriteToEventLog("Exception on activate license " + ex.Message, "Common Licence", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
      }
      try
      {
        TimeSpan ts;
        DateTime endTime = DateTime.Now;
        ts = endTime.Subtract(startTime);
        // Elapsed time is formatted without padding. So 1 second and 5 ms shows as 0:0:1.5, while
        // 1 second and 250 ms shows as 0:0:1.250.
        EventLogger.WriteToEventLog("Time Taken for Activate API " + String.Format("{0}:{1}:{2}.{3}", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds), "Common Licence", System.Diagnostics.EventLogEntryType.Information, Resource.EventViewerFolder);
      }
      catch { }
      return retVal;
    }

    // Saves the floating license server details for the whole system.
    public bool SaveFloatingLicenseServerDetails(string serverHost, string serverPort)
    {
      // The host is saved system-wide, with the port converted to a 16-bit unsigned number. "8080"
      // works, "abc" throws FormatException and "70000" throws OverflowException. Only
      // TurboFloatException is caught and returns false; the conversion errors propagate to the
      // caller. It needs tf to exist, so it can only follow creation of the TurboFloat wrapper.
      try
      {
        tf.SaveServer(serverHost, Convert.ToUInt16(serverPort), wyDay.TF.TF_Flags.TF_SYSTEM);

      }
      catch (wyDay.TF.TurboFloatException ex)
      {
        EventLogger.WriteToEventLog("Failed to save the floating license server details: " + ex.Message, "Common Licence", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
        return false;
      }
      return true;
    }

    // The LeaseChanged callback, which is called when a lease is activated,
    // deactivated, or fails (or when it it changed when connecting to a different
    // server).
    private static void TurboFloat_LeaseChange(object sender, wyDay.TF.StatusArgs e)
    {
      // Only the features-changed status is logged; every other lease status passes through with
      // no action.
      if (e.Status == wyDay.TF.TF_LeaseStatus.TF_CB_FEATURES_CHANGED)
      {
        EventLogger.WriteToEventLog("Features in the floating license have been updated", "Common Licence", System.Diagnostics.EventLogEntryType.Information, Resource.EventViewerFolder);
      }
    }




    // This should be called on every startup to ensure the license is still valid.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public bool IsValidLicence(out string outMessage)
    {

      // Checks validity in the current mode. The fixed path returns from inside the switch, so
      // retVal is only used by the floating path.
      bool retVal = false;
      outMessage = string.Empty;

      if (!useFloatingLicense)
      {
        // Status is recomputed from the library on each call rather than taken from the cache.
        lastActType = GetLicenceStatus();
        
        try
        {

          // The genuineness check runs only for an activated licence. Any exception from it is
          // swallowed, leaving the licence treated as activated.
          if (lastActType == LicenceActivationType.LIC_ACTIVATED)
          {

            wyDay.TurboActivate.IsGenuineResult genuineResult = ta.IsGenuine();

            bool isLicGenuine = (genuineResult == wyDay.TurboActivate.IsGenuineResult.Genuine ||
            genuineResult == wyDay.TurboActivate.IsGenuineResult.GenuineFeaturesChanged ||
            genuineResult == wyDay.TurboActivate.IsGenuineResult.InternetError);

            // If the license is genuine, then it's fine. If we have just been unable to contact the
            // activation server (InternetError), then it's also fine, and we still want to allow access
            // if needed.
            if (!isLicGenuine)
            {
              retVal = false;
              // Demotes the cached status so the switch returns false, and later feature fallbacks
              // also see the licence as not activated.
              lastActType = LicenceActivationType.LIC_NOT_ACTIVATED;
              outMessage = "Licence is not valid";
            }
          }
        }
        catch
        {
        }
        // ACTIVATED and TRIAL pass; FAILED and NOT_ACTIVATED fail. LIC_WAIT_ACT passes only while
        // trial days remain. For example, a saved but unactivated key with 5 trial days left
        // returns true, and with 0 days returns false.
        switch (lastActType)
        {
          case LicenceActivationType.LIC_ACTIVATED:
          case LicenceActivationType.LIC_TRIAL: return true;
          case LicenceActivationType.LIC_ACT_FAILED:
          case LicenceActivationType.LIC_NOT_ACTIVATED: return false;
          case LicenceActivationType.LIC_WAIT_ACT:
            uint remTrialDays = 0;
            try
            {
              ta.UseTrial((wyDay.TurboActivate.TA_Flags)trialFlags);
              remTrialDays = ta.TrialDaysRemaining(trialFlags);
              if (remTrialDays > 0) return true;
              else if (remTrialDays <= 0) return false;

              return false;
            }
            catch
            {
              return false;
            }
          default: return false;
        }
      }
      else
      {
        // Floating mode delegates to the TurboFloatLicense helper with the wrapper, and outMessage
        // stays empty there.
        retVal = TurboFloatLicense.IsValidLicense(tf);
      }


      return retVal;
    }

    // This should be called only after verifying the license trial is still valid,
    // but could be useful to show "Your Trial Expires on..."
    // "Expiration date"
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public bool GetExpireDate(ref DateTime expDate, out string outMessage)
    {
      // In fixed mode the fallbacks below depend on lastActType as just refreshed by GetFeature.
      bool retVal = false;
      outMessage = string.Empty;
      string retVal1 = string.Empty;
      // When the licence holds the feature, its text is parsed as the expiry date.
      if (GetFeature("Expire On", out retVal1, out outMessage))
      {
        try
        {
          // Convert.ToDateTime follows the current culture, so the same text can parse differently
          // under other regional settings. Unparseable text returns false with the year-1900
          // sentinel.
          expDate = Convert.ToDateTime(retVal1);
          retVal = true;
        }
        catch (Exception ex)
        {
          retVal = false;
          expDate = new DateTime(1900, 1, 1);
          outMessage = ex.Message;
        }
      }
      else if (lastActType == LicenceActivationType.LIC_ACTIVATED)
      {
        // An activated licence without this feature reports false with the sentinel, and
        // GetFeature's reason is appended to the message.
        retVal = false;
        expDate = new DateTime(1900, 1, 1);
        outMessage = "Licence is activated but data can not be obtained. " + outMessage;
      }
      else if (lastActType == LicenceActivationType.LIC_TRIAL || lastActType == LicenceActivationType.LIC_WAIT_ACT)
      {
        uint remTrialDays = 0;
        try
        {
          // For a trial or waiting key, the expiry is now plus the remaining trial days. For
          // example, 10 days left gives ten days from now and true, while 0 gives the current time
          // and false. Errors from the library return the sentinel.
          ta.UseTrial((wyDay.TurboActivate.TA_Flags)trialFlags);
          remTrialDays = ta.TrialDaysRemaining(trialFlags);
          expDate = DateTime.Now.AddDays(remTrialDays);
		      return (remTrialDays != 0);
        }
        catch
        {
          expDate = new DateTime(1900, 1, 1);
          outMessage = "Can not obtain TrialDaysRemaining. " + outMessage;
          return false;
        }
      }
      else
      {
        expDate = new DateTime(1900, 1, 1);
        outMessage = "Licence is not valid. " + outMessage;
        return false;
      }

      return retVal;
    }

    // Call this to check the license has a given feature and get its value

    public bool GetFeature(string featureName, out string outVal, out string outMessage)
    {
      // Returns true only when a value was actually read. Callers fall back to their own defaults
      // on false.
      bool retVal = false;
      outVal = string.Empty;
      outMessage = string.Empty;
      if (!useFloatingLicense)
      {
        // In fixed mode each call refreshes the cached status first, and only an activated licence
        // is asked for the feature. A trial or waiting key gets false with "Not Activated", which
        // the calling getters turn into trial defaults.
        lastActType = GetLicenceStatus();
        if (lastActType == LicenceActivationType.LIC_ACTIVATED)
        {
          try
          {
            // A feature the licence lacks, or a library error, arrives as an exception and becomes
            // false with the library's message.
            outVal = ta.GetFeatureValue(featureName);
            retVal = true;
          }
          catch (Exception ex)
          {
            retVal = false;
            outVal = string.Empty;
            outMessage = ex.Message;
          }
        }
        else
        {
          outVal = string.Empty;
          outMessage = "Not Activated";
        }



      }
      else
      {
        // Floating mode leaves lastActType untouched, so getters that read it afterwards see
        // whatever status was cached last.
        retVal = TurboFloatLicense.GetFeature(tf, featureName, out outVal, out outMessage);
      }

      return retVal;

    }

    // Call this to get the number of 'VU Count'. A return value of '0' means unlimited.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public int GetVUCount(out string outMessage)
    {
      outMessage = string.Empty;
      int units = 0;
      string retVal1 = string.Empty;
      // Fixed mode can fall back to trial defaults; floating mode only reads the feature.
      if (!useFloatingLicense)
      {
        if (GetFeature(VU_COUNT, out retVal1, out outMessage))
        {
          try
          {
            // The value must be a whole number: "16" gives 16, while "" or "sixteen" throws and
            // gives 0 with the exception text.
            units = Convert.ToInt32(retVal1);
          }
          catch (Exception ex)
          {
            units = 0;
            outMessage = ex.Message;
          }
        }
        else if (lastActType == LicenceActivationType.LIC_ACTIVATED)
        {
          // An activated licence without the feature yields 0, with GetFeature's message left
          // unchanged.
          units = 0;
        }
        else if (lastActType == LicenceActivationType.LIC_TRIAL || lastActType == LicenceActivationType.LIC_WAIT_ACT)
        {
          uint remTrialDays = 0;
          try
          {
            ta.UseTrial((wyDay.TurboActivate.TA_Flags)trialFlags);
            remTrialDays = ta.TrialDaysRemaining(trialFlags);
            if (remTrialDays > 0)
            {
              // Read VU count from demo License in App config
              int vUDemoCount = 8;
              // The demoVUCount setting can lower the trial default of 8, but anything above 8 is
              // cut to 8, so 12 gives 8 and 4 gives 4. A missing or non-integer setting makes
              // AppSettingsReader throw; that is ignored and keeps 8.
              try
              {
                System.Configuration.AppSettingsReader r = new System.Configuration.AppSettingsReader();
                if (r.GetValue("demoVUCount", typeof(int)) != null)
                {
                  vUDemoCount = Convert.ToInt32(r.GetValue("demoVUCount", typeof(int)));
                  if (vUDemoCount > 8)
                  {
                    vUDemoCount = 8;
                  }
                }
              }
              catch { }
              units = vUDemoCount;
            }
            else
            {
              units = 0;
              // An expired trial gives 0 units with a message, the same number an activated
              // licence without the feature gets.
              outMessage = "Trial period has expired. " + outMessage;

            }
          }
          catch
          {
            units = 0;
            outMessage = "Can not obtain VU Count data. " + outMessage;
          }
        }
        else
        {
          units = 0;
          outMessage = "Licence is not valid. " + outMessage;
        }

      }
      else
      {
        // Floating mode has no trial fallback; a missing feature gives 0 with the helper's message
        // prefixed.
        if (TurboFloatLicense.GetFeature(tf, VU_COUNT, out retVal1, out outMessage))
        {
          try
          {
            units = Convert.ToInt32(retVal1);
          }
          catch (Exception ex)
          {
            units = 0;
            outMessage = ex.Message;
          }
        }
        else
        {
          units = 0;
          outMessage = "Licence is not valid. " + outMessage;
        }
      }
      return units;

    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public DateTime GetUpdateExpireDate(out string outMessage)
    {
      // Returns the year-1900 sentinel, not a success flag, whenever no date can be given, so
      // callers must compare against it.
      outMessage = string.Empty;
      DateTime retVal = new DateTime(1900, 1, 1);
      string retVal1 = string.Empty;
      // Follows the same fallback order as GetExpireDate. For a trial or waiting key the date is
      // now plus the remaining trial days, and 0 days gives the current time.
      if (GetFeature("Updates Expire On", out retVal1, out outMessage))
      {
        try
        {
          retVal = Convert.ToDateTime(retVal1);
        }
        catch (Exception ex)
        {
          retVal = new DateTime(1900, 1, 1);
          outMessage = ex.Message;
        }
      }
      else if (lastActType == LicenceActivationType.LIC_ACTIVATED)
      {
        retVal = new DateTime(1900, 1, 1);
        outMessage = "Licence is activated but data can not be obtained. " + outMessage;
      }
      else if (lastActType == LicenceActivationType.LIC_TRIAL || lastActType == LicenceActivationType.LIC_WAIT_ACT)
      {
        uint remTrialDays = 0;
        try
        {
          // Unlike GetExpireDate, no UseTrial call comes before the day count here.
          remTrialDays = ta.TrialDaysRemaining(trialFlags);
          retVal = DateTime.Now.AddDays(remTrialDays);
        }
        catch
        {
          retVal = new DateTime(1900, 1, 1);
          outMessage = "Can not obtain TrialDaysRemaining. " + outMessage;
        }
      }
      else
      {
        retVal = new DateTime(1900, 1, 1);
        outMessage = "Licence is not valid. " + outMessage;
      }

      return retVal;
    }

    // Call this to get the number of Harding FPA units. A return value of '0' means unlimited.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public int GetHardingFPAUnitsCount()
    {
      string retVal;
      string outMessage;
      // When found, GetFeature's string goes straight to TryParse. Otherwise a trial with days
      // left grants one unit, and every other case gives 0. outMessage is a local, so its text
      // never reaches the caller.
      if (!GetFeature(HARDING_FPA, out retVal, out outMessage))
      {
        if (lastActType == LicenceActivationType.LIC_TRIAL || lastActType == LicenceActivationType.LIC_WAIT_ACT)
        {
          uint remTrialDays = 0;
          try
          {
            remTrialDays = ta.TrialDaysRemaining(trialFlags);
            if (remTrialDays > 0)
            {
              retVal = "1";
              outMessage = "";
            }
            else
            {
              retVal = "0";
              outMessage = "Trial period has expired. " + outMessage;
            }
          }
          catch
          {
            retVal = "0";
            outMessage = "Can not obtain HardingFPA data. " + outMessage;
          }
        }
        else
        {
          retVal = "0";
          outMessage = "Licence is not valid. " + outMessage;
        }


      }
      // return 0 for all errors
      int units;
      // TryParse turns any non-numeric value into 0: "3" gives 3, while "three" or "" give 0.
      return Int32.TryParse(retVal, out units) ? units : 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public int GetHardingFPA4KUnitsCount()
    {
      string retVal;
      string outMessage;
      // Uses the same lookup and single-unit trial default as the non-4K count, under its own
      // feature key.
      if (!GetFeature(HARDING_FPA_4K, out retVal, out outMessage))
      {
        if (lastActType == LicenceActivationType.LIC_TRIAL || lastActType == LicenceActivationType.LIC_WAIT_ACT)
        {
          uint remTrialDays = 0;
          try
          {
            remTrialDays = ta.TrialDaysRemaining(trialFlags);
            if (remTrialDays > 0)
            {
              retVal = "1";
              outMessage = "";
            }
            else
            {
              retVal = "0";
              outMessage = "Trial period has expired. " + outMessage;

            }
          }
          catch
          {
            retVal = "0";
            outMessage = "Can not obtain Harding FPA 4K data. " + outMessage;
          }
        }
        else
        {
          retVal = "0";
          outMessage = "Licence is not valid. " + outMessage;
        }

      }
      // return 0 for all errors
      int units;
      return Int32.TryParse(retVal, out units) ? units : 0;
    }

    /*
     * If feature is not found in License the feature will be enabled
     * while the trial is still running.
     */
    private void EnableLicenseTrialFeature(ref string outMessage, ref string retVal)
    {
      // Fills in a missing On/Off feature from the cached status. An activated licence without the
      // feature gets an empty value, and a trial or waiting key with days left gets "On". An
      // expired or invalid state gets an empty value. The reason is prefixed to GetFeature's
      // message so both stay visible, and no UseTrial call is made here.
      if (lastActType == LicenceActivationType.LIC_ACTIVATED)
      {
        retVal = string.Empty;
        outMessage = "Licence is activated but data can not be obtained. " + outMessage;
      }

      else if (lastActType == LicenceActivationType.LIC_TRIAL || lastActType == LicenceActivationType.LIC_WAIT_ACT)
      {
        uint remTrialDays = 0;
        try
        {
          remTrialDays = ta.TrialDaysRemaining(trialFlags);
          if (remTrialDays > 0)
          {
            retVal = "On";
          }
          else
          {
            retVal = string.Empty;
            outMessage = "Trial period has expired. " + outMessage;
          }
        }
        catch
        {
          retVal = string.Empty;
          outMessage = "Can not obtain feature On or Off data. " + outMessage;
        }
      }
      else
      {
        retVal = string.Empty;
        outMessage = "Licence is not valid. " + outMessage;
      }
    }

    // Gets the Standard Dolby E license feature
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public string GetStdDolbyEProcessing(out string outMessage)
    {
      outMessage = string.Empty;
      string retVal = string.Empty;
      // Returns the raw text, such as "On" or "Off", leaving its meaning to the caller; a missing
      // feature goes through the shared trial fallback.
      if (!GetFeature("Dolby E (Enter On or Off)", out retVal, out outMessage))
      {
        EnableLicenseTrialFeature(ref outMessage, ref retVal);
      }
      return retVal;
    }

    // Gets the Standard Metaglue license feature
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public string GetStdMetaglueProcessing(out string outMessage)
    {
      outMessage = string.Empty;
      string retVal = string.Empty;
      // The AS11 key is tried first, and the second key only when AS11 is missing. So an AS11
      // value of "Off" wins even if the second key holds "On". The trial fallback applies only
      // when both lookups fail.
      if (!GetFeature(AS11_LICENSE_FEATURE, out retVal, out outMessage))
      {
        if (!GetFeature("Metaglue (Enter On or Off)", out retVal, out outMessage))
        {
          EnableLicenseTrialFeature(ref outMessage, ref retVal);
        }
      }
      return retVal;
    }

    // Gets the AS10 license feature
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public bool GetAS10Enabled(out string outMessage)
    {
      outMessage = string.Empty;
      string retVal = string.Empty;
      if (!GetFeature(AS10_LICENSE_FEATURE, out retVal, out outMessage))
      {
        EnableLicenseTrialFeature(ref outMessage, ref retVal);
      }
      // Only "On" or "Yes", in any case, enable the feature; "Off", "No", empty or any other value
      // disable it.
      if (string.IsNullOrEmpty(retVal))
      {
        return false;
      }
      if (retVal.Equals("On", StringComparison.OrdinalIgnoreCase) || retVal.Equals("Yes", StringComparison.OrdinalIgnoreCase))
      {
        return true;
      }
      return false;
    }

    // Gets the VU SKU license feature
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public string GetVUProPlusFeature(out string outMessage)
    {
      outMessage = string.Empty;
      string retVal = string.Empty;
      // The trial fallback yields "On" here as for the other On/Off features. GetVUSKU reads this
      // value to decide whether to upgrade "Pro".
      if (!GetFeature("VU SKU ProPlus (Enter On or Off)", out retVal, out outMessage))
      {
        EnableLicenseTrialFeature(ref outMessage, ref retVal);
      }
      return retVal;
    }

    // Gets the VU SKU license feature
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public string GetVUSKU(out string outMessage)
    {
      outMessage = string.Empty;
      string retVal = string.Empty;

      try
      {
        // The trial default here is "ProPlus" rather than "On", so a running trial reports that
        // SKU.
        if (!GetFeature("VU SKU (Enter Pro or Std)", out retVal, out outMessage))
        {
          if (lastActType == LicenceActivationType.LIC_ACTIVATED)
          {
            retVal = string.Empty;
            outMessage = "Licence is activated but data can not be obtained. " + outMessage;
          }

          else if (lastActType == LicenceActivationType.LIC_TRIAL || lastActType == LicenceActivationType.LIC_WAIT_ACT)
          {
            uint remTrialDays = 0;
            try
            {
              remTrialDays = ta.TrialDaysRemaining(trialFlags);
              if (remTrialDays > 0)
              {
                retVal = "ProPlus";
              }
              else
              {
                retVal = string.Empty;
                outMessage = "Trial period has expired. " + outMessage;
              }
            }
            catch
            {
              retVal = string.Empty;
              outMessage = "Can not obtain VU SKU data. " + outMessage;
            }
          }
          else
          {
            retVal = string.Empty;
            outMessage = "Licence is not valid. " + outMessage;
          }
        }

        // Only the exact text "Pro" is upgraded, and only when the ProPlus feature reads "on" in
        // any case; "pro" or "Std" stay as they are. The ProPlus lookup's message lands in the
        // local proplus and is dropped.
        if (retVal == "Pro")
        {
          string proplus = "";
          // Double Check
          if (GetVUProPlusFeature(out proplus).ToLower() == "on")
          {
            retVal = "ProPlus";
          }
        }
      }
      catch (Exception ex)
      {
        // An exception keeps whatever retVal already held and replaces the message.
        outMessage = "Cannot obtain VU SKU data. " + ex.Message;
      }
      return retVal;

    }

    // Gets the Canopus license feature
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public bool GetCanopusEnabled(out string outMessage)
    {
      outMessage = string.Empty;
      string retVal = string.Empty;
      // Uses the same lookup, trial fallback and On/Yes test as GetAS10Enabled, under its own
      // feature key.
      if (!GetFeature("Canopus (Enter On or Off)", out retVal, out outMessage))
      {
        EnableLicenseTrialFeature(ref outMessage, ref retVal);
      }
      if (string.IsNullOrEmpty(retVal))
      {
        return false;
      }
      if (retVal.Equals("On", StringComparison.OrdinalIgnoreCase) || retVal.Equals("Yes", StringComparison.OrdinalIgnoreCase))
      {
        return true;
      }
      return false;
    }

    // Gets the Comprimato GPU license feature
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public bool GetJ2KGPUEnabled(out string outMessage)
    {
      outMessage = string.Empty;
      string retVal = string.Empty;
      // Follows the same On/Yes pattern, so a running trial with days left enables this feature
      // too.
      if (!GetFeature("Comprimato GPU (Enter On or Off)", out retVal, out outMessage))
      {
        EnableLicenseTrialFeature(ref outMessage, ref retVal);
      }
      if (string.IsNullOrEmpty(retVal))
      {
        return false;
      }
      if (retVal.Equals("On", StringComparison.OrdinalIgnoreCase) || retVal.Equals("Yes", StringComparison.OrdinalIgnoreCase))
      {
        return true;
      }
      return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public bool GetHEVCEnabled(out string outMessage)
    {
      outMessage = string.Empty;
      string retVal = string.Empty;
      // Follows the same On/Yes pattern with the shared trial fallback, under its own feature key.
      if (!GetFeature("HEVC (Enter On or Off)", out retVal, out outMessage))
      {
        EnableLicenseTrialFeature(ref outMessage, ref retVal);
      }
      if (string.IsNullOrEmpty(retVal))
      {
        return false;
      }
      if (retVal.Equals("On", StringComparison.OrdinalIgnoreCase) || retVal.Equals("Yes", StringComparison.OrdinalIgnoreCase))
      {
        return true;
      }
      return false;
    }

    // Gets the Result Comparison license feature
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public bool GetResultComparisonEnabled(out string outMessage)
    {
      outMessage = string.Empty;
      string retVal = string.Empty;
      if (!GetFeature("Result Analytics", out retVal, out outMessage))
      {
        EnableLicenseTrialFeature(ref outMessage, ref retVal);
      }
      if (string.IsNullOrEmpty(retVal))
      {
        return false;
      }
      // Only "On" enables this one; "Yes" returns false, unlike the other On/Off getters.
      return (retVal.Equals("On", StringComparison.OrdinalIgnoreCase));
    }

    // Deactivates an online or offline license
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public bool DeactivateLicence(bool isOnLine, out string outMessage)
    {
      bool retVal = false;
      outMessage = string.Empty;
      try
      {
        // Online mode deactivates through the activation server. Offline mode writes a
        // deactivation request into a new temporary file from Path.GetTempFileName. Either way,
        // success only means no exception was thrown. With ta still null, the
        // NullReferenceException comes back as false with its message. The cached status is not
        // changed.
        if (isOnLine)
        {
          // Online Deactivation
          ta.Deactivate(true);
        }
        else
        {
          // Write out an offline deactivation request.
          string outFileLoc = Path.GetTempFileName();
          ta.DeactivationRequestToFile(outFileLoc, true);
        }
        retVal = true;
      }
      catch (Exception ex)
      {
        retVal = false;
        outMessage = ex.Message;
      }

      return retVal;
    }

    // Writes the activation request to the given file.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public bool GetActivationRequest(string licKey, string actReqFilePath, out string outMessage)
    {
      bool retVal = false;
      outMessage = string.Empty;
      try
      {
        // Prepares offline activation in three steps. It runs an offline deactivation first with
        // the result ignored, then checks and saves the key system-wide, then writes the request
        // to the given path. The response to that request is the kind of file Activate's file
        // branch accepts.
        try
        {
          string deactErrorMsg = String.Empty;
          DeactivateLicence(false, out deactErrorMsg);
        }
        catch { }
        retVal = ta.CheckAndSavePKey(licKey, wyDay.TurboActivate.TA_Flags.TA_SYSTEM);
        if (retVal)
        {
          // Marks the status as waiting, since the key is saved but not activated until a response
          // file is applied.
          lastActType = LicenceActivationType.LIC_WAIT_ACT;
          ta.ActivationRequestToFile(actReqFilePath, null);
          retVal = true;
        }
        else
        {
          retVal = false;
          outMessage = "Licence Key is not valid.";
        }
      }
      catch (Exception ex)
      {
        retVal = false;
        outMessage = ex.Message;
      }

      return retVal;
    }

    // Gets the license key and licence status
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public LicenceActivationType GetLicInfo(out string licKey)
    {
      licKey = string.Empty;
      // Fixed mode refreshes the status and reads the saved key, leaving the key empty when the
      // read fails. Floating mode takes the status from the helper and never fills the key.
      if (!useFloatingLicense)
      {
        lastActType = GetLicenceStatus();
        try
        {
          licKey = ta.GetPKey();
        }
        catch { }
      }
      else
      {
        lastActType = TurboFloatLicense.GetLicenceStatus(tf);
      }
      return lastActType;
    }

    // Gets the Count for AutoFixCorrectionCount.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public uint GetAutoFixCorrectionCount(out string outMessage)
    {
      outMessage = string.Empty;
      string retVal = string.Empty;
      // Any failure gives 0, with no trial fallback. That covers a missing feature, "" or a
      // negative such as "-1", which makes Convert.ToUInt32 throw OverflowException; "25" gives
      // 25.
      if (GetFeature(AUTO_FIX_CORRECTION_COUNT, out retVal, out outMessage))
      {
        try
        {
          uint rstval = Convert.ToUInt32(retVal);
          return rstval;
        }
        catch { }
      }
      return 0;
    }

    // Gets the AutoFix Expire On date.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public DateTime GetAutoFixExpireOn(out string outMessage)
    {
      outMessage = string.Empty;
      string retVal = string.Empty;
      // Returns DateTime.MinValue on any failure, not the year-1900 sentinel used by the other
      // date getters. Callers must check for the right value per method.
      if (GetFeature("AutoFixExpireOn", out retVal, out outMessage))
      {
        try
        {
          DateTime rstval = Convert.ToDateTime(retVal);
          return rstval;
        }
        catch { }
      }
      // return the least possible time
      return DateTime.MinValue;
    }

    // Gets the Count for PVQ Processing.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public uint GetPVQCount(out string outMessage)
    {
      outMessage = string.Empty;
      string retVal = string.Empty;
      // Same parsing and 0-on-failure rules as the AutoFix count.
      if (GetFeature(PVQ, out retVal, out outMessage))
      {
        try
        {
          uint rstval = Convert.ToUInt32(retVal);
          return rstval;
        }
        catch { }
      }
      return 0;
    }

    // Gets the Count for Zalrotor QC Processing.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public uint GetTekMOSCount(out string outMessage)
    {
      outMessage = string.Empty;
      string retVal = string.Empty;
      // Same parsing and 0-on-failure rules, with no trial fallback, under its own feature key.
      if (GetFeature(TEKMOS, out retVal, out outMessage))
      {
        try
        {
          uint rstval = Convert.ToUInt32(retVal);
          return rstval;
        }
        catch { }
      }
      return 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public bool ReleaseFloatingLicense(out string outMessage)
    {
      bool returnVal = false;
      outMessage = string.Empty;
      try
      {
        // Only floating mode releases anything; in fixed mode the method returns false with an
        // empty message.
        if (useFloatingLicense)
        {
          returnVal = TurboFloatLicense.ReleaseLicense(tf);
          if (!returnVal)
          {
            // A failed release is logged at Information level and reported to the caller as false.
            EventLogger.WriteToEventLog("Turbo Float license could not be released ", "Slave Verification Service", System.Diagnostics.EventLogEntryType.Information, Resource.EventViewerFolder);
          }
        }
      }
      catch (Exception ex)
      {
        returnVal = false;
        outMessage = ex.Message;
        // Unlike the other members, an exception is rethrown after outMessage is set, so callers
        // must catch it.
        throw ex;
      }
      return returnVal;
    }

    // Gets the Standard Dolby license feature
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public bool GetDolbyEnabled(out string outMessage)
    {
      outMessage = string.Empty;
      string retVal = string.Empty;
      // Uses the same lookup, trial fallback and On/Yes test as the other On/Off getters, under
      // its own feature key.
      if (!GetFeature("Dolby (Enter On or Off)", out retVal, out outMessage))
      {
        EnableLicenseTrialFeature(ref outMessage, ref retVal);
      }
      if (string.IsNullOrEmpty(retVal))
      {
        return false;
      }
      if (retVal.Equals("On", StringComparison.OrdinalIgnoreCase) || retVal.Equals("Yes", StringComparison.OrdinalIgnoreCase))
      {
        return true;
      }
      return false;
    }

    #endregion

    /// <summary>
    /// Single shared object, created on the first read of Instance and reused afterwards.
    /// </summary>
    private static CommonLicence instance = null;

    public static CommonLicence Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new CommonLicence();
        }

        return instance;
      }
    }

    /// <summary>
    /// The wrappers belong to the instance, while the mode flag and cached status are static. A
    /// second instance would therefore share the mode and status but start with null wrappers.
    /// </summary>
    private wyDay.TurboActivate.TurboActivate ta;
    private wyDay.TF.TurboFloat tf;
    private static bool useFloatingLicense = false;
    /// <summary>
    /// System-wide verified trial flags, used by every trial call except the UseTrial in
    /// InitLicenceEngineForSystemSpecificLicense, which passes only TA_SYSTEM.
    /// </summary>
    private readonly wyDay.TurboActivate.TA_Flags trialFlags = wyDay.TurboActivate.TA_Flags.TA_SYSTEM | wyDay.TurboActivate.TA_Flags.TA_VERIFIED_TRIAL;
    /// <summary>
    /// Version identifier passed to both the TurboActivate and TurboFloat constructors.
    /// </summary>
    private static string LIMELM_GUID_AURORA = "YOUR_LIMELM_VERSION_GUID";
  }
}
