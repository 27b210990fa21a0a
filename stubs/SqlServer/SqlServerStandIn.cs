// Stand-in for the central SQL Server (which cannot run here): an ADO.NET provider that takes the
// stored procedure calls LINQ to SQL sends,
//     EXEC @RETURN_VALUE = [dbo].[Name] @Param = @p0, ...
// and hands them to the PostgreSQL function dbo."Name" through Npgsql: its rows to the reader, or
// its int into the output parameter @RETURN_VALUE. Registered as a DbProviderFactory in the
// configuration and chosen by the connection string's providerName.
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;

namespace PelnoVel.SqlServerStandIn
{
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        public override DbConnection CreateConnection()
        {
            return new StandInConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new StandInCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new NpgsqlParameter();
        }
    }

    public sealed class StandInConnection : DbConnection
    {
        private readonly NpgsqlConnection inner = new NpgsqlConnection();

        internal NpgsqlConnection Inner { get { return inner; } }

        public override string ConnectionString
        {
            get { return inner.ConnectionString; }
            set { inner.ConnectionString = value; }
        }

        public override string Database { get { return inner.Database; } }
        public override string DataSource { get { return inner.DataSource; } }
        // LINQ to SQL picks its SQL dialect from this: answer as a SQL Server 2008.
        public override string ServerVersion { get { return "10.00.1600"; } }
        public override ConnectionState State { get { return inner.State; } }

        public override void ChangeDatabase(string databaseName)
        {
            inner.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            inner.Open();
        }

        public override void Close()
        {
            inner.Close();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return inner.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new StandInCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class StandInCommand : DbCommand
    {
        private static readonly Regex Exec = new Regex(
            @"^\s*EXEC(?:UTE)?\s+(?:(@\w+)\s*=\s*)?\[?(\w+)\]?\.\[?(\w+)\]?\s*(.*)$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly NpgsqlCommand sammler = new NpgsqlCommand();
        private StandInConnection connection;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (StandInConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return sammler.Parameters; } }
        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// This body is empty, unlike SqlCommand.Cancel, which tries to stop the command running on
        /// the server.
        /// </summary>
        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new NpgsqlParameter();
        }

        /// <summary>
        /// Translates the EXEC into a call of the PostgreSQL function; the arguments keep their order.
        /// </summary>
        private NpgsqlCommand Uebersetzen(bool zeilen, out string rueckgabe)
        {
            // Any command text other than an EXEC of a schema-qualified procedure throws
            // NotSupportedException here, unlike SqlCommand, which sends any T-SQL batch to the
            // server.
            Match m = Exec.Match(CommandText ?? "");
            if (!m.Success)
                throw new NotSupportedException("Nur Aufrufe gespeicherter Prozeduren: " + CommandText);
            rueckgabe = m.Groups[1].Success ? m.Groups[1].Value : null;

            NpgsqlCommand cmd = new NpgsqlCommand { Connection = connection.Inner, CommandTimeout = CommandTimeout };
            var argumente = m.Groups[4].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(a => a.Split('=').Last().Trim()).ToList();
            foreach (string a in argumente)
            {
                NpgsqlParameter kopie = Parameter(a).Clone();
                kopie.Direction = ParameterDirection.Input;
                cmd.Parameters.Add(kopie);
            }
            string funktion = string.Format("{0}.\"{1}\"({2})", m.Groups[2].Value, m.Groups[3].Value, string.Join(", ", argumente));
            cmd.CommandText = zeilen ? "SELECT * FROM " + funktion : "SELECT " + funktion;
            return cmd;
        }

        private NpgsqlParameter Parameter(string name)
        {
            return sammler.Parameters.FirstOrDefault(q => q.ParameterName == name || "@" + q.ParameterName == name);
        }

        private void RueckgabeSetzen(string name, object wert)
        {
            if (name == null)
                return;
            NpgsqlParameter p = Parameter(name);
            if (p != null)
                p.Value = wert == null || wert is DBNull ? (object)0 : Convert.ToInt32(wert);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            string rueckgabe;
            NpgsqlCommand cmd = Uebersetzen(true, out rueckgabe);
            // The return parameter is set to 0 before the rows are read, unlike SqlClient, which
            // fills it with the procedure's own return value once the reader is closed.
            RueckgabeSetzen(rueckgabe, 0);
            return cmd.ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            ExecuteScalar();
            return -1;
        }

        public override object ExecuteScalar()
        {
            string rueckgabe;
            using (NpgsqlCommand cmd = Uebersetzen(false, out rueckgabe))
            {
                object wert = cmd.ExecuteScalar();
                RueckgabeSetzen(rueckgabe, wert);
                return wert;
            }
        }
    }
}
