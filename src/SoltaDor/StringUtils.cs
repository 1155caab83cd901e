using System;
using System.Text;

namespace SoltaDor
{
    public static class StringUtils
    {
        private static readonly string[] s_chineseDigits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
        private static readonly string[] s_chineseUpperDigits = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
        private static readonly string[] s_chineseUnits = { "", "十", "百", "千" };
        private static readonly string[] s_chineseUpperUnits = { "", "拾", "佰", "仟" };

        /// <summary>
        /// Short form of a count: under 10000 as is, then in 万 and 亿 with at most two decimals,
        /// cut (not rounded) and without trailing zeros: 12345 -> "1.23万", 1230456789 -> "12.3亿".
        /// showSign puts "+" before a value that is not negative.
        /// </summary>
        public static string FormatNumber(long num, bool showSign = false)
        {
            string sign = num < 0 ? "-" : (showSign ? "+" : string.Empty);
            long abs = Math.Abs(num);
            string text;
            if (abs < 10000L)
            {
                text = abs.ToString();
            }
            else if (abs < 100000000L)
            {
                text = CutDecimals(abs, 10000L) + "万";
            }
            else
            {
                text = CutDecimals(abs, 100000000L) + "亿";
            }
            return sign + text;
        }

        private static string CutDecimals(long value, long unit)
        {
            long hundredths = value * 100L / unit;
            string text = (hundredths / 100L).ToString();
            long frac = hundredths % 100L;
            if (frac == 0)
            {
                return text;
            }
            return text + "." + frac.ToString("00").TrimEnd('0');
        }

        /// <summary>
        /// value rounded up at the given number of decimals and shown with exactly that many:
        /// (2.5f, 0) -> "3", (0.43f, 1) -> "0.5".
        /// </summary>
        public static string ToCeilString(this float value, int digits)
        {
            double factor = Math.Pow(10, digits);
            // Rounding first keeps float noise (0.3f * 10 = 3.0000001) from adding a step.
            double ceil = Math.Ceiling(Math.Round(value * factor, 4)) / factor;
            return ceil.ToString("F" + digits);
        }

        /// <summary>
        /// A number in Chinese numerals: 12 -> "十二", 105 -> "一百零五"; upper uses the
        /// financial forms (壹, 拾 ...). Works up to 99999999.
        /// </summary>
        public static string ToChineseNum(int num, bool upper)
        {
            if (num == 0)
            {
                return upper ? s_chineseUpperDigits[0] : s_chineseDigits[0];
            }
            if (num < 0)
            {
                return "负" + ToChineseNum(-num, upper);
            }
            string result;
            if (num >= 10000)
            {
                int low = num % 10000;
                result = ToChineseNum(num / 10000, upper) + (upper ? "萬" : "万");
                if (low > 0)
                {
                    result += (low < 1000 ? (upper ? s_chineseUpperDigits[0] : s_chineseDigits[0]) : string.Empty)
                        + ToChineseNum(low, upper);
                }
                return result;
            }
            string[] digits = upper ? s_chineseUpperDigits : s_chineseDigits;
            string[] units = upper ? s_chineseUpperUnits : s_chineseUnits;
            StringBuilder sb = new StringBuilder();
            bool zero = false;
            for (int pos = 3; pos >= 0; pos--)
            {
                int d = num / (int)Math.Pow(10, pos) % 10;
                if (d == 0)
                {
                    zero = sb.Length > 0;
                    continue;
                }
                if (zero)
                {
                    sb.Append(digits[0]);
                    zero = false;
                }
                // 10-19 read as 十, 十一 ... rather than 一十.
                if (!(pos == 1 && d == 1 && sb.Length == 0 && !upper))
                {
                    sb.Append(digits[d]);
                }
                sb.Append(units[pos]);
            }
            return sb.ToString();
        }
    }
}
