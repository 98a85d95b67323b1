using Carrot;
using UnityEngine;
using NimbleBridge;

[AddComponentMenu("IxlaRia/Nimble Log Wrapper")]
public class IxlaRiaLog : SingletonMonoBehaviour<IxlaRiaLog>
{
    public CarrotLog log = new CarrotLog();
    
    public bool RepeatToNimbleLog = true;
    
    private void Start()
    {
        log.Name = "IxlaRia Log";
        log.Attach();
    }
    
    protected override void OnDestroy()
    {
        log.Detach();
    }
    
    public void Log(string message, CarrotLogVerbosity verbosity)
    {
        if (!Debug.isDebugBuild)
        {
            return;
        }
        
        log.Add(message, verbosity);
        if (RepeatToNimbleLog)
        {
            NimbleBridge_Log.LOG(ConvertVerbosityToNimble(verbosity), message);
        }
    }
    
    public static void Log(string message)
    {
        if (SingletonMonoBehaviour<IxlaRiaLog>.Exists)
        {
            SingletonMonoBehaviour<IxlaRiaLog>.Instance.Log(message, CarrotLogVerbosity.Verbose);
        }
    }
    
    public static void LogWarning(string message)
    {
        if (SingletonMonoBehaviour<IxlaRiaLog>.Exists)
        {
            SingletonMonoBehaviour<IxlaRiaLog>.Instance.Log(message, CarrotLogVerbosity.Warn);
        }
    }

    public static void LogError(string message)
    {
        if (SingletonMonoBehaviour<IxlaRiaLog>.Exists)
        {
            SingletonMonoBehaviour<IxlaRiaLog>.Instance.Log(message, CarrotLogVerbosity.Error);
        }
    }
    
    private NimbleBridge_Log.NimbleBridge_Log_Level ConvertVerbosityToNimble(CarrotLogVerbosity verbosity)
    {
        switch (verbosity)
        {
            case CarrotLogVerbosity.Debug:   return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_DEBUG;
            case CarrotLogVerbosity.Error:   return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_ERROR;
            case CarrotLogVerbosity.Info:    return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_INFO;
            case CarrotLogVerbosity.Warn:    return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_WARN;
            case CarrotLogVerbosity.Verbose: 
            default: return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_VERBOSE;
        }
    }
}
