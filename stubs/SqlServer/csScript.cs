/*
 * Part of the SQL Server stand-in (see csTdsServer.cs): reads the T-SQL script that holds its data.
 * Batches are split by GO; in each, CREATE DATABASE adds a database, USE makes it current and the
 * head of CREATE PROCEDURE (its name, then @name type[(n)] [= default] [OUTPUT], up to AS) adds a
 * procedure with its parameters to the current database. Nothing else in the script is read.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SQLParameter.Stubs
{
    /// <summary>
    /// A procedure parameter as syscolumns would list it.
    /// </summary>
    public class csParameter
    {
        public string sName;
        public string sType;
        public int iLength;
    }

    public class csScript
    {
        const string NAME = @"\[?(\w+)\]?";

        private static readonly Regex _oGo = new Regex(@"^\s*GO\s*$", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        private static readonly Regex _oStatement = new Regex(@"\bCREATE\s+DATABASE\s+" + NAME + @"|\bUSE\s+" + NAME +
            @"|\bCREATE\s+PROC(?:EDURE)?\s+(?:" + NAME + @"\.)?" + NAME + @"(.*?)\bAS\b", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex _oParameter = new Regex(@"(@\w+)\s+(\w+)(?:\s*\(\s*(\w+))?", RegexOptions.IgnoreCase);

        //  storage sizes of the types whose length isn't given in brackets; others count 0
        private static readonly Dictionary<string, int> _oSizes = new Dictionary<string, int> {
            {"bit", 1}, {"tinyint", 1}, {"smallint", 2}, {"int", 4}, {"bigint", 8}, {"real", 4}, {"float", 8},
            {"money", 8}, {"date", 3}, {"datetime", 8}, {"uniqueidentifier", 16}
        };

        /// <summary>
        /// Databases by name, each holding its procedures by name, each with its parameters in script order.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, List<csParameter>>> _Databases =
            new Dictionary<string, Dictionary<string, List<csParameter>>>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, Dictionary<string, List<csParameter>>> Databases { get { return _Databases; } }

        public csScript(string sScript)
        {
            Dictionary<string, List<csParameter>> oCurrent = null;

            foreach (string sBatch in _oGo.Split(Regex.Replace(sScript, "--.*", "")))
            {
                foreach (Match oMatch in _oStatement.Matches(sBatch))
                {
                    if (oMatch.Groups[1].Success)
                    {
                        _Databases[oMatch.Groups[1].Value] = new Dictionary<string, List<csParameter>>(StringComparer.OrdinalIgnoreCase);
                    }
                    else if (oMatch.Groups[2].Success)
                    {
                        oCurrent = _Databases[oMatch.Groups[2].Value];
                    }
                    else
                    {
                        //  the procedure's body follows its head, so nothing after it is read
                        oCurrent[oMatch.Groups[4].Value] = _ReadParameters(oMatch.Groups[5].Value);
                        break;
                    }
                }
            }
        }

        private static List<csParameter> _ReadParameters(string sHead)
        {
            List<csParameter> oParams = new List<csParameter>();

            foreach (Match oMatch in _oParameter.Matches(sHead))
            {
                csParameter oParam = new csParameter();
                oParam.sName = oMatch.Groups[1].Value;
                oParam.sType = oMatch.Groups[2].Value.ToLower();

                //  a character or binary length counts bytes, two to a character of the n types; max is -1
                string sLength = oMatch.Groups[3].Value.ToLower();
                if (oParam.sType.EndsWith("char") || oParam.sType.EndsWith("binary"))
                {
                    oParam.iLength = sLength == "max" ? -1 : int.Parse(sLength == "" ? "1" : sLength) * (oParam.sType.StartsWith("n") ? 2 : 1);
                }
                else
                {
                    _oSizes.TryGetValue(oParam.sType, out oParam.iLength);
                }

                oParams.Add(oParam);
            }

            return oParams;
        }
    }
}
