using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Calls into natively linked functions; the calls are skipped in the editor.
/// </summary>
public class SDK
{

    [DllImport("__Internal", CharSet = CharSet.Ansi)]
    static extern void _PressButton0(string str);

    [DllImport("__Internal", CharSet = CharSet.Ansi)]
    static extern void _PressButton1(string str1);

    public static void ActivateButton0(string str)
    {
        if (!Application.isEditor)
            _PressButton0(str);
    }

    public static void ActivateButton1(string str1)
    {
        if (!Application.isEditor)
            _PressButton1(str1);
    }

}
