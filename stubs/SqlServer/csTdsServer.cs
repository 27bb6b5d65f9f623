/*
 * A stand-in for SQL Server, so that SQL Parameters can be tried and tested where no server can be had.
 * It listens on 127.0.0.1, a thread to a connection, and speaks the part of TDS 7.4 that
 * System.Data.SqlClient uses here: PRELOGIN (no encryption), LOGIN7 with a SQL login, SQL batches of
 * USE and the sys.procedures list, and RPC calls of sp_executesql with frmMain's parameter query.
 * Its data comes from the T-SQL script named on its command line alone (see csScript.cs).
 * Usage: mono SqlServer.exe script.sql login password [port]
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SQLParameter.Stubs
{
    public class csTdsServer
    {
        //  frmMain._ProcedureSelected's query, compared with its white space folded; the columns that join
        //  syscolumns to systypes are read from it
        private static readonly Regex _oParameterSql = new Regex("^" + Regex.Escape("SELECT syscolumns.Name AS ParamName, " +
            "systypes.Name as DataType, syscolumns.length FROM syscolumns INNER JOIN systypes ON ") +
            @"syscolumns\.(?<column>xtype|xusertype) = systypes\.(?<type>xtype|xusertype|type)" + Regex.Escape(" INNER JOIN sys.procedures P " +
            "on SysColumns.ID = P.Object_ID where p.Name = @ProcName order by syscolumns.Name") + "$", RegexOptions.IgnoreCase);

        //  systypes' rows for the types that scripts use: xtype, xusertype and the older storage type;
        //  sysname shares nvarchar's xtype. A parameter of a type not listed here joins no row.
        private static readonly string[] SYSTYPE_COLUMNS = { "xtype", "xusertype", "type" };
        private static readonly Dictionary<string, int[]> _oSysTypes = new Dictionary<string, int[]> {
            {"bit", new[] {104, 104, 50}}, {"tinyint", new[] {48, 48, 48}}, {"smallint", new[] {52, 52, 52}}, {"int", new[] {56, 56, 56}},
            {"real", new[] {59, 59, 59}}, {"float", new[] {62, 62, 62}}, {"money", new[] {60, 60, 60}}, {"datetime", new[] {61, 61, 61}},
            {"char", new[] {175, 175, 47}}, {"varchar", new[] {167, 167, 39}}, {"nchar", new[] {239, 239, 47}},
            {"nvarchar", new[] {231, 231, 39}}, {"sysname", new[] {231, 256, 39}}, {"binary", new[] {173, 173, 45}},
            {"varbinary", new[] {165, 165, 37}}
        };

        //  SQL_Latin1_General_CP1_CI_AS, whose order and comparisons ignore case
        private static readonly byte[] COLLATION = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private static readonly Regex _oStatement = new Regex(@"\G\s*(?:USE\s+(?:\[(?<db>(?:[^\]]|\]\])*)\]|(?<db>\w+))" +
            @"|(?<procs>SELECT\s+Name\s+FROM\s+sys\.procedures\s+ORDER\s+BY\s+Name)|(?<other>[^;]+))\s*;?\s*", RegexOptions.IgnoreCase);

        private readonly csScript _oScript;
        private readonly string _sLogin;
        private readonly string _sPassword;
        private readonly TcpListener _oListener;

        public int iPort { get { return ((IPEndPoint)_oListener.LocalEndpoint).Port; } }

        public csTdsServer(csScript oScript, string sLogin, string sPassword, int iPort)
        {
            _oScript = oScript;
            _sLogin = sLogin;
            _sPassword = sPassword;
            _oListener = new TcpListener(IPAddress.Loopback, iPort);
        }

        static void Main(string[] args)
        {
            csTdsServer oServer = new csTdsServer(new csScript(File.ReadAllText(args[0])), args[1], args[2], args.Length > 3 ? int.Parse(args[3]) : 1433);
            oServer.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + oServer.iPort);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts listening; each connection is served on a background thread of its own.
        /// </summary>
        public void Start()
        {
            _oListener.Start();
            _StartThread(delegate
            {
                while (true)
                {
                    TcpClient oClient = _oListener.AcceptTcpClient();
                    _StartThread(delegate { _Serve(oClient); });
                }
            });
        }

        private static void _StartThread(ThreadStart oStart)
        {
            Thread oThread = new Thread(oStart);
            oThread.IsBackground = true;
            oThread.Start();
        }

        private void _Serve(TcpClient oClient)
        {
            using (oClient)
            {
                csConnection oConn = new csConnection(oClient.GetStream());
                try
                {
                    byte[] oData;
                    int iType, iStatus;
                    while ((oData = oConn.Read(out iType, out iStatus)) != null)
                    {
                        //  a pooled connection that is opened again is reset to its login's database
                        if ((iStatus & 0x08) != 0)
                        {
                            oConn.sDatabase = oConn.sLoginDatabase;
                        }

                        if (iType == 0x12)
                        {
                            //  PRELOGIN: version, then encryption NOT_SUP, so no TLS follows
                            oConn.Send(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2 });
                        }
                        else if (iType == 0x10 && !_Login(oConn, oData))
                        {
                            break;
                        }
                        else if (iType == 0x01 || iType == 0x03)
                        {
                            //  batches and calls start with their headers' total length, then the headers
                            int iHeaders = BitConverter.ToInt32(oData, 0);
                            if (iType == 0x01)
                            {
                                _Batch(oConn, Encoding.Unicode.GetString(oData, iHeaders, oData.Length - iHeaders));
                            }
                            else
                            {
                                _Rpc(oConn, new BinaryReader(new MemoryStream(oData, iHeaders, oData.Length - iHeaders), Encoding.Unicode));
                            }
                        }
                    }
                }
                catch (IOException)
                {
                    //  the client went away
                }
            }
        }

        /// <summary>
        /// Checks a LOGIN7 message's login, password and database; false when the login fails.
        /// </summary>
        private bool _Login(csConnection oConn, byte[] oData)
        {
            Func<int, string> fField = iAt => Encoding.Unicode.GetString(oData, BitConverter.ToUInt16(oData, iAt), 2 * BitConverter.ToUInt16(oData, iAt + 2));
            string sUser = fField(40);
            string sDatabase = fField(68);

            //  the password is sent with each byte's halves swapped and XORed with 0xA5
            byte[] oPassword = new byte[2 * BitConverter.ToUInt16(oData, 46)];
            for (int i = 0; i < oPassword.Length; i++)
            {
                int iByte = oData[BitConverter.ToUInt16(oData, 44) + i] ^ 0xA5;
                oPassword[i] = (byte)((iByte << 4 | iByte >> 4) & 0xFF);
            }

            csWriter oOut = new csWriter();
            string sKnown = sDatabase == "" ? "master" : _Database(sDatabase);
            if (sUser != _sLogin || Encoding.Unicode.GetString(oPassword) != _sPassword)
            {
                oOut.Error(18456, 14, "Login failed for user '" + sUser + "'.");
            }
            else if (sKnown == null)
            {
                oOut.Error(4060, 11, "Cannot open database \"" + sDatabase + "\" requested by the login. The login failed.");
            }
            else
            {
                oConn.sDatabase = oConn.sLoginDatabase = sKnown;
                oOut.EnvChange(1, sKnown, "master");
                oOut.Write((byte)0xE3);
                oOut.Write((ushort)(3 + COLLATION.Length));
                oOut.Write((byte)7);
                oOut.Write((byte)COLLATION.Length);
                oOut.Write(COLLATION);
                oOut.Write((byte)0);

                //  LOGINACK: T-SQL, TDS 7.4 in network order, the server's name and version
                oOut.Write((byte)0xAD);
                oOut.Write((ushort)(1 + 4 + 1 + 2 * 10 + 4));
                oOut.Write(new byte[] { 1, 0x74, 0, 0, 4 });
                oOut.BVarChar("SQL Server");
                oOut.Write(new byte[] { 11, 0, 0, 0 });

                oOut.EnvChange(4, BitConverter.ToUInt32(oData, 8).ToString(), "4096");
                oOut.Done(0, 0);
            }
            oConn.Send(oOut.ToArray());
            return oConn.sDatabase != null;
        }

        /// <summary>
        /// Runs a batch's statements in turn: USE and the sys.procedures list; anything else ends it with an error.
        /// </summary>
        private void _Batch(csConnection oConn, string sSql)
        {
            csWriter oOut = new csWriter();
            for (Match oMatch = _oStatement.Match(sSql); oMatch.Success && oMatch.Length > 0; oMatch = oMatch.NextMatch())
            {
                int iMore = oMatch.Index + oMatch.Length < sSql.Length ? 1 : 0;
                if (oMatch.Groups["db"].Success)
                {
                    string sName = oMatch.Groups["db"].Value.Replace("]]", "]");
                    string sKnown = _Database(sName);
                    if (sKnown == null)
                    {
                        oOut.Error(911, 16, "Database '" + sName + "' does not exist. Make sure that the name is entered correctly.");
                        break;
                    }
                    oOut.EnvChange(1, sKnown, oConn.sDatabase);
                    oConn.sDatabase = sKnown;
                    oOut.Done(iMore, 0);
                }
                else if (oMatch.Groups["procs"].Success)
                {
                    List<string[]> oRows = _Procedures(oConn).Keys.OrderBy(s => s, StringComparer.InvariantCultureIgnoreCase).Select(s => new[] { s }).ToList();
                    oOut.Rows(new[] { "Name" }, oRows, iMore);
                }
                else
                {
                    oOut.Error(50000, 16, "The SQL Server stand-in doesn't serve this statement: " + oMatch.Groups["other"].Value);
                    break;
                }
            }
            oConn.Send(oOut.ToArray());
        }

        /// <summary>
        /// Runs an RPC call of sp_executesql whose statement is frmMain's parameter query.
        /// </summary>
        private void _Rpc(csConnection oConn, BinaryReader oIn)
        {
            //  the procedure comes by its number (10 is sp_executesql) or by name
            int iNameLength = oIn.ReadUInt16();
            string sProc = iNameLength == 0xFFFF ? (oIn.ReadUInt16() == 10 ? "sp_executesql" : "") : new string(oIn.ReadChars(iNameLength));
            oIn.ReadUInt16();

            //  parameters: name, status, then an nvarchar type with its collation and value
            Dictionary<string, string> oParams = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            List<string> oValues = new List<string>();
            while (oIn.BaseStream.Position < oIn.BaseStream.Length)
            {
                string sName = new string(oIn.ReadChars(oIn.ReadByte()));
                oIn.ReadByte();
                int iType = oIn.ReadByte();
                int iMaxLength = oIn.ReadUInt16();
                oIn.ReadBytes(5);
                if (iType != 0xE7 && iType != 0xEF)
                {
                    break;
                }
                string sValue = "";
                if (iMaxLength == 0xFFFF)
                {
                    //  a long value comes in chunks after its total length, up to an empty chunk
                    oIn.ReadUInt64();
                    for (int iChunk = oIn.ReadInt32(); iChunk > 0; iChunk = oIn.ReadInt32())
                    {
                        sValue += Encoding.Unicode.GetString(oIn.ReadBytes(iChunk));
                    }
                }
                else
                {
                    int iLength = oIn.ReadUInt16();
                    sValue = iLength == 0xFFFF ? null : Encoding.Unicode.GetString(oIn.ReadBytes(iLength));
                }
                oValues.Add(sValue);
                oParams[sName] = sValue;
            }

            csWriter oOut = new csWriter();
            string sProcName;
            Match oQuery = null;
            if (sProc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase) && oValues.Count > 0
                && (oQuery = _oParameterSql.Match(Regex.Replace(oValues[0], @"\s+", " ").Trim())).Success
                && oParams.TryGetValue("@ProcName", out sProcName))
            {
                List<csParameter> oList;
                if (!_Procedures(oConn).TryGetValue(sProcName, out oList))
                {
                    oList = new List<csParameter>();
                }
                //  each parameter gets a row for every systypes row whose joined column holds its own number
                int iColumn = Array.IndexOf(SYSTYPE_COLUMNS, oQuery.Groups["column"].Value.ToLower());
                int iType = Array.IndexOf(SYSTYPE_COLUMNS, oQuery.Groups["type"].Value.ToLower());
                List<string[]> oRows = (from oParam in oList.OrderBy(o => o.sName, StringComparer.InvariantCultureIgnoreCase)
                                        where _oSysTypes.ContainsKey(oParam.sType)
                                        let iNumber = _oSysTypes[oParam.sType][iColumn]
                                        from oType in _oSysTypes
                                        where oType.Value[iType] == iNumber
                                        select new[] { oParam.sName, oType.Key, oParam.iLength.ToString() }).ToList();
                oOut.Rows(new[] { "ParamName", "DataType", "length" }, oRows, 0);
            }
            else
            {
                oOut.Error(50000, 16, "The SQL Server stand-in doesn't serve this call: " + sProc + " " + (oValues.Count > 0 ? oValues[0] : ""));
            }
            oConn.Send(oOut.ToArray());
        }

        /// <summary>
        /// The script's name for a database, whatever its case; null for one it didn't create.
        /// </summary>
        private string _Database(string sName)
        {
            return _oScript.Databases.Keys.FirstOrDefault(s => string.Equals(s, sName, StringComparison.OrdinalIgnoreCase));
        }

        private Dictionary<string, List<csParameter>> _Procedures(csConnection oConn)
        {
            Dictionary<string, List<csParameter>> oProcs;
            return _oScript.Databases.TryGetValue(oConn.sDatabase, out oProcs) ? oProcs : new Dictionary<string, List<csParameter>>();
        }

        /// <summary>
        /// A client's connection: reads its messages and sends replies as TDS packets.
        /// </summary>
        private class csConnection
        {
            private readonly Stream _oStream;
            public string sDatabase;
            public string sLoginDatabase;

            public csConnection(Stream oStream)
            {
                _oStream = oStream;
            }

            /// <summary>
            /// Reads one message, packet by packet up to the one marked last; null when the client has gone.
            /// </summary>
            public byte[] Read(out int iType, out int iStatus)
            {
                MemoryStream oMessage = new MemoryStream();
                iType = iStatus = 0;
                byte[] oHeader = new byte[8];
                do
                {
                    if (!_ReadFully(oHeader))
                    {
                        return null;
                    }
                    byte[] oBody = new byte[(oHeader[2] << 8 | oHeader[3]) - 8];
                    if (!_ReadFully(oBody))
                    {
                        return null;
                    }
                    if (oMessage.Length == 0)
                    {
                        iType = oHeader[0];
                        iStatus = oHeader[1];
                    }
                    oMessage.Write(oBody, 0, oBody.Length);
                } while ((oHeader[1] & 0x01) == 0);
                return oMessage.ToArray();
            }

            private bool _ReadFully(byte[] oBuffer)
            {
                for (int iRead = 0, i; iRead < oBuffer.Length; iRead += i)
                {
                    if ((i = _oStream.Read(oBuffer, iRead, oBuffer.Length - iRead)) == 0)
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// Sends a reply as tabular-result packets of at most 4096 bytes.
            /// </summary>
            public void Send(byte[] oData)
            {
                int iId = 1;
                for (int iAt = 0; iAt == 0 || iAt < oData.Length; iAt += 4088)
                {
                    int iLength = Math.Min(4088, oData.Length - iAt);
                    bool bLast = iAt + iLength >= oData.Length;
                    _oStream.Write(new byte[] { 0x04, (byte)(bLast ? 1 : 0), (byte)((iLength + 8) >> 8), (byte)(iLength + 8), 0, 0, (byte)iId++, 0 }, 0, 8);
                    _oStream.Write(oData, iAt, iLength);
                }
            }
        }

        /// <summary>
        /// Writes the tokens of a reply.
        /// </summary>
        private class csWriter : BinaryWriter
        {
            public csWriter() : base(new MemoryStream(), Encoding.Unicode) { }

            public byte[] ToArray()
            {
                return ((MemoryStream)BaseStream).ToArray();
            }

            public void BVarChar(string sText)
            {
                Write((byte)sText.Length);
                Write(Encoding.Unicode.GetBytes(sText));
            }

            public void EnvChange(int iType, string sNew, string sOld)
            {
                Write((byte)0xE3);
                Write((ushort)(3 + 2 * (sNew.Length + sOld.Length)));
                Write((byte)iType);
                BVarChar(sNew);
                BVarChar(sOld);
            }

            /// <summary>
            /// DONE, with its status bits: 0x01 more results follow, 0x02 an error, 0x10 iRows counts rows.
            /// </summary>
            public void Done(int iStatus, long iRows)
            {
                Write((byte)0xFD);
                Write((ushort)iStatus);
                Write((ushort)0);
                Write(iRows);
            }

            public void Error(int iNumber, int iClass, string sMessage)
            {
                Write((byte)0xAA);
                Write((ushort)(4 + 1 + 1 + 2 + 2 * sMessage.Length + 1 + 2 * 10 + 1 + 4));
                Write(iNumber);
                Write((byte)1);
                Write((byte)iClass);
                Write((ushort)sMessage.Length);
                Write(Encoding.Unicode.GetBytes(sMessage));
                BVarChar("SQL Server");
                Write((byte)0);
                Write(1);
                Done(0x02, 0);
            }

            /// <summary>
            /// A result set, its rows and the DONE that counts them. Every column is sent as
            /// nvarchar(128): frmMain reads the values as strings.
            /// </summary>
            public void Rows(string[] oColumns, List<string[]> oRows, int iMore)
            {
                Write((byte)0x81);
                Write((ushort)oColumns.Length);
                foreach (string sColumn in oColumns)
                {
                    Write(0);
                    Write((ushort)0);
                    Write((byte)0xE7);
                    Write((ushort)256);
                    Write(COLLATION);
                    BVarChar(sColumn);
                }
                foreach (string[] oRow in oRows)
                {
                    Write((byte)0xD1);
                    foreach (string sValue in oRow)
                    {
                        Write((ushort)(2 * sValue.Length));
                        Write(Encoding.Unicode.GetBytes(sValue));
                    }
                }
                Done(0x10 | iMore, oRows.Count);
            }
        }
    }
}
