/*
 * Declares a P/Invoke binding to the Win32 SystemParametersInfo function in User32.dll, which
 * takes its pvParam argument as a string.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

public static class SystemParametersNative
{
    #region Imports

    [DllImportAttribute("User32.dll", EntryPoint = "SystemParametersInfo")]
    public static extern bool SystemParametersInfo(uint uiAction, uint iParam, string pvParam, uint uiWinIni);

    #endregion
}
