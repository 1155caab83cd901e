/*
 * Logs StringUtils.FormatNumber results at Start for a spread of integers, one of them with
 * showSign set to true.
 */
using UnityEngine;
using SoltaDor;

/// <summary>
/// 方法测试
/// </summary>
public class MethodTest : MonoBehaviour
{
    private void Start()
    {
        FormatNumberTest();
    }

    private void FormatNumberTest()
    {
        LogFormatNumber(1234, true);
        LogFormatNumber(1234);
        LogFormatNumber(12345);
        LogFormatNumber(123456);
        LogFormatNumber(1234567);
        LogFormatNumber(12345678);
        LogFormatNumber(123456789);
        LogFormatNumber(1230456789);
    }

    private void LogFormatNumber(int num, bool showSign = false)
    {
        string result = StringUtils.FormatNumber(num, showSign);
        string showSignStr = showSign ? ", true" : string.Empty;
        // Each log line reads like [1234, true] -> [result], with the flag shown only when it is
        // true.
        Debug.LogFormat("[{0}{1}] -> [{2}]", num, showSignStr, result);
    }
}
