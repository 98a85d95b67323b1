/*
 * Singleton component that writes messages to a Carrot log named "IxlaRia Log" and, when
 * RepeatToNimbleLog is set, also to the Nimble bridge log. Static helpers tag the message as
 * Verbose, Warn or Error and do nothing when no instance exists. The instance Log method returns
 * early outside debug builds, so neither log receives anything in release.
 */
using UnityEngine;
using Carrot;

[AddComponentMenu("IxlaRia/Nimble Log Wrapper")]
public class IxlaRiaLog : SingletonMonoBehaviour<IxlaRiaLog>
{
    public CarrotLog log = new CarrotLog();
    /// <summary>
    /// Inspector-editable switch for mirroring each accepted message to the Nimble bridge log.
    /// </summary>
    public bool RepeatToNimbleLog = true;

    void Start()
    {
        log.Name = "IxlaRia Log";
        log.Attach();
    }

    override protected void OnDestroy()
    {
        log.Detach();
    }

    public void Log(string message, CarrotLogVerbosity verbosity)
    {
        // This check comes first, so in release builds neither the Carrot log nor the Nimble log
        // receives the message.
        if (Debug.isDebugBuild == false)
            return;

        log.Add(message, verbosity);

        if (RepeatToNimbleLog)
        {
            NimbleBridge_Log.LOG(ConvertVerbosityToNimble(verbosity), message);
        }
    }

    public static void Log(string message)
    {
        // Plain Log uses Verbose, which ConvertVerbosityToNimble maps to LEVEL_VERBOSE through its
        // default branch.
        if (IxlaRiaLog.Exists)
            IxlaRiaLog.Instance.Log(message, CarrotLogVerbosity.Verbose);
    }

    public static void LogWarning(string message)
    {
        if (IxlaRiaLog.Exists)
            IxlaRiaLog.Instance.Log(message, CarrotLogVerbosity.Warn);
    }

    public static void LogError(string message)
    {
        if (IxlaRiaLog.Exists)
            IxlaRiaLog.Instance.Log(message, CarrotLogVerbosity.Error);
    }

    /// <summary>
    /// Maps Carrot verbosity to the bridge level one to one for Error, Warn, Info and Debug.
    /// </summary>
    private NimbleBridge_Log.NimbleBridge_Log_Level ConvertVerbosityToNimble(CarrotLogVerbosity verbosity)
    {
        switch (verbosity)
        {
            case CarrotLogVerbosity.Error:
                return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_ERROR;
            case CarrotLogVerbosity.Warn:
                return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_WARN;
            case CarrotLogVerbosity.Info:
                return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_INFO;
            case CarrotLogVerbosity.Debug:
                return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_DEBUG;
            // Verbose and any other unmatched value become LEVEL_VERBOSE.
            default:
                return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_VERBOSE;
        }
    }
}
