/*
 * Packs a list of strings into one '|'-separated string and unpacks it again. Each value is stored
 * as the Base64 of its UTF-8 bytes, so a value that contains '|' cannot split the packed string.
 * Null and empty values are written as fixed markers instead. ParseParamString reverses
 * CreateParamString by splitting on '|', turning the markers back into null or empty and decoding
 * the rest.
 */
namespace Octopus.Common
{
    using System;
    using System.Text;

    public static class PlatformUtils
    {
        /// <summary>
        /// Base64 output never contains parentheses, so these markers cannot be mistaken for an
        /// encoded value.
        /// </summary>
        private const string MarkNull = "(n)";

        private const string MarkEmpty = "(z)";

        private static readonly char[] ParamStringSeparators = new char[] { '|' };

        public static string CreateParamString(params string[] args)
        {
            // With no arguments the result is an empty string, which ParseParamString turns back
            // into an empty array.
            if (args.Length == 0)
            {
                return string.Empty;
            }

            StringBuilder bodyBuilder = new StringBuilder();
            for (int i = 0; i < args.Length; i++)
            {
                string rawParam = args[i];
                if (rawParam == null)
                {
                    bodyBuilder.Append(MarkNull);
                }
                else if (rawParam.Length == 0)
                {
                    bodyBuilder.Append(MarkEmpty);
                }
                else
                {
                    // For example, "a" encodes to "YQ==", so the arguments ("a", null, "") give
                    // "YQ==|(n)|(z)".
                    string encodedParam = Convert.ToBase64String(Encoding.UTF8.GetBytes(rawParam));
                    bodyBuilder.Append(encodedParam);
                }

                // The separator goes only between items, so there is no trailing '|'.
                if (i + 1 < args.Length)
                {
                    bodyBuilder.Append(ParamStringSeparators[0]);
                }
            }

            return bodyBuilder.ToString();
        }

        public static string[] ParseParamString(string paramString)
        {
            if (string.IsNullOrEmpty(paramString))
            {
                return new string[0];
            }

            // Every field that CreateParamString writes is non-empty, so removing empty entries
            // drops nothing from its output.
            string[] encodedParams = paramString.Split(ParamStringSeparators, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < encodedParams.Length; i++)
            {
                string encodedParam = encodedParams[i];
                if (encodedParam == MarkNull)
                {
                    encodedParams[i] = null;
                }
                else if (encodedParam == MarkEmpty)
                {
                    encodedParams[i] = string.Empty;
                }
                else
                {
                    encodedParams[i] = Encoding.UTF8.GetString(Convert.FromBase64String(encodedParam));
                }
            }

            return encodedParams;
        }
    }
}
