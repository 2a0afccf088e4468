/*
 * String utilities for codes and numeric text: null-safe trimming, stripping or extracting digits,
 * incrementing a serial number inside a code, and case-insensitive tests of a code against a
 * comma-separated list. Most methods first pass their input through NullToEmpty, so null behaves
 * like an empty, trimmed string.
 */
using System;
namespace Cthuvien
{
    public class StringHelpers
    {
        /// <summary>
        /// True when every char is below 128; a null input throws because Length is read directly.
        /// </summary>
        public static bool P_KTRA_ASCII(string b_in)
        {
            for (int b_i = 0; b_i < b_in.Length; b_i++)
            {
                if (b_in[b_i] >= 128)
                {
                    return false;
                }
            }
            return true;
        }
        public static string NullToEmpty(string b_in)
        {
            return b_in == null ? "" : b_in.Trim();
        }
        public static string NullToDefault(string b_in, string b_out)
        {
            b_in = NullToEmpty(b_in);
            // Null or blank input gives b_out; anything else comes back trimmed.
            return b_in == "" ? b_out : b_in;
        }

        public static string NullToEmptyTrimEnd(string b_in)
        {
            // Trims only trailing spaces, keeping leading spaces and other trailing whitespace
            // such as tabs.
            return b_in == null ? "" : b_in.TrimEnd(' ');
        }
        public static string StripDigits(string b_chu)
        {
            string v_chu = NullToEmpty(b_chu);
            string v_kq = "";
            string b_c;
            for (int b_dem = 0; b_dem < v_chu.Length; b_dem++)
            {
                b_c = v_chu.Substring(b_dem, 1);
                if ("0123456789".IndexOf(b_c) < 0) v_kq = v_kq + b_c;
            }
            return v_kq;
        }
        /// <summary>
        /// Keeps digits, plus the first dot when b_tp is set. For example "a-1.2.3" gives "1.23"
        /// and, with b_dau, "-1.23" because a minus appears anywhere in the input. A lone dot
        /// becomes empty, and any zero value becomes "0".
        /// </summary>
        public static string ExtractNumber(string b_chu, bool b_dau, bool b_tp)
        {
            string v_chu = NullToEmpty(b_chu);
            string v_kq = "";
            string b_c;
            for (int b_dem = 0; b_dem < v_chu.Length; b_dem++)
            {
                b_c = v_chu.Substring(b_dem, 1);
                if ("0123456789".IndexOf(b_c) > -1 || (b_tp && b_c == "." && v_kq.IndexOf('.') < 0))
                    v_kq = v_kq + b_c;
            }
            if (v_kq == ".") v_kq = "";
            if (v_kq != "")
            {
                if (b_dau && v_chu.IndexOf('-') > -1 && double.Parse(v_kq) > 0) v_kq = "-" + v_kq;
                if (double.Parse(v_kq) == 0) v_kq = "0";
            }
            return v_kq;
        }
        public static double ExtractNumberValue(string b_chu, bool b_dau, bool b_tp)
        {
            string v_kq = ExtractNumber(b_chu, b_dau, b_tp);
            // When the input has no digits the extracted text is empty, so double.Parse throws,
            // for example on "abc".
            return double.Parse(v_kq);
        }
        /// <summary>
        /// Increments the first run of digits in a code and keeps the prefix, the suffix and the
        /// run's width. For example "AB009X" splits into AB, 009 and X, and 009 becomes 10 padded
        /// to 010, giving "AB010X". "AB999" gives "AB1000" because padding never cuts digits, and
        /// "ABC" gets 1 appended as "ABC1".
        /// </summary>
        public static string Fs_HOI_SERI(string b_chu)
        {

            if (b_chu == "") return "";
            string v_ma = b_chu.Trim();
            string v_kt = "";
            string v_ms = "";
            string b_kt = "";
            // Blank-only text gives "1", while an exactly empty string has already returned empty.
            if (v_ma == "") return "1";
            string b_c;
            int b_dem = 0;
            for (; b_dem < v_ma.Length; b_dem++)
            {
                b_c = v_ma.Substring(b_dem, 1);
                if ("0123456789".IndexOf(b_c) > -1) break;
                v_kt = v_kt + b_c;
            }
            b_dem = v_kt.Length;
            for (; b_dem < v_ma.Length; b_dem++)
            {
                b_c = v_ma.Substring(b_dem, 1);
                if ("0123456789".IndexOf(b_c) < 0) break;
                v_ms = v_ms + b_c;
            }
            b_kt = v_ma.Substring(v_kt.Length + v_ms.Length);

            if (v_ms == "") v_ms = "1";
            else
            {
                double b_so = double.Parse(v_ms) + 1;
                b_dem = v_ms.Length;
                v_ms = b_so.ToString().Trim().PadLeft(b_dem, '0');
            }
            return v_kt + v_ms + b_kt;
        }
        /// <summary>
        /// Compares the upper-cased, trimmed code with each comma-separated part exactly. The parts
        /// are not trimmed, so "A, B" does not match "B".
        /// </summary>
        public static bool CodeInList(string b_ngoai, string b_trong)
        {
            b_ngoai = NullToEmpty(b_ngoai).ToUpper();
            b_trong = NullToEmpty(b_trong).ToUpper();
            if (b_ngoai == "" || b_trong == "") return false;
            const string c_DAU = ",";
            string[] v_ngoai = b_ngoai.Split(c_DAU.ToCharArray());
            for (int b_dem = 0; b_dem < v_ngoai.Length; b_dem++)
                if (v_ngoai[b_dem] == b_trong) return true;
            return false;
        }
        /// <summary>
        /// True when any part contains the code, so "ABC,XY" matches "B".
        /// </summary>
        public static bool CodeContainedIn(string b_ngoai, string b_trong)
        {
            b_ngoai = NullToEmpty(b_ngoai).ToUpper();
            b_trong = NullToEmpty(b_trong).ToUpper();
            if (b_ngoai == "" || b_trong == "") return false;
            const string c_DAU = ",";
            string[] v_ngoai = b_ngoai.Split(c_DAU.ToCharArray());
            for (int b_dem = 0; b_dem < v_ngoai.Length; b_dem++)
                if (v_ngoai[b_dem].IndexOf(b_trong) > -1) return true;
            return false;
        }
        /// <summary>
        /// True when the code starts with any part, so "AB,X" matches "ABC". An empty part, as in
        /// "A,,B", matches every code because IndexOf returns 0 for it.
        /// </summary>
        public static bool CodeStartsWithAny(string b_ngoai, string b_trong)
        {
            b_ngoai = NullToEmpty(b_ngoai).ToUpper();
            b_trong = NullToEmpty(b_trong).ToUpper();
            if (b_ngoai == "" || b_trong == "") return false;
            const string c_DAU = ",";
            string[] v_ngoai = b_ngoai.Split(c_DAU.ToCharArray());
            for (int b_dem = 0; b_dem < v_ngoai.Length; b_dem++)
                if (b_trong.IndexOf(v_ngoai[b_dem]) == 0) return true;
            return false;
        }
    }
}
