/*
 * Builds empty DataTable schemas for users, fingerprint templates and log records, as plain static
 * factories with no shared state. Each call returns a new table with columns and no rows, so
 * callers can fill and change tables without affecting one another. In the user table, the
 * fingers, faces and palms columns are typed as DataTable, so each user row carries its own nested
 * tables.
 */
using System;
using System.Data;

namespace AccessUtils
{
    public static class AccessUtils
    {
        public static DataTable GenerateUserInformationTable()
        {
            DataTable userTable = new DataTable();
            // enrollNumber is a string here, while the event arguments carry it as an int, so
            // callers must convert when they match the two.
            userTable.Columns.Add("enrollNumber", typeof(string));
            userTable.Columns.Add("name", typeof(string));
            userTable.Columns.Add("password", typeof(string));
            userTable.Columns.Add("privilege", typeof(int));
            userTable.Columns.Add("enabled", typeof(bool));
            userTable.Columns.Add("cardNumber", typeof(string));
            // The cell holds a whole DataTable; a row added without setting it holds DBNull, not
            // an empty table.
            userTable.Columns.Add("fingers", typeof(DataTable));
            userTable.Columns.Add("hasAccess", typeof(bool));
            userTable.Columns.Add("group", typeof(int));
            userTable.Columns.Add("faces", typeof(DataTable));
            userTable.Columns.Add("palms", typeof(DataTable));
            return userTable;
        }

        /// <summary>
        /// Three columns: template id, template text, and its length as a separate int that is not
        /// checked against the text.
        /// </summary>
        public static DataTable GenerateFingerTable()
        {
            DataTable fingerTable = new DataTable();
            fingerTable.Columns.Add("fingerId", typeof(int));
            fingerTable.Columns.Add("tmpData", typeof(string));
            fingerTable.Columns.Add("tmpLength", typeof(int));
            return fingerTable;
        }

        public static DataTable GenerateGeneralLogTable()
        {
            DataTable logTable = new DataTable();
            logTable.Columns.Add("enrollNumber", typeof(string));
            logTable.Columns.Add("verifyMode", typeof(int));
            logTable.Columns.Add("inOutMode", typeof(int));
            logTable.Columns.Add("machineNumber", typeof(int));
            // A typed DateTime column, so a row holding text that cannot convert to DateTime fails
            // when the row is added.
            logTable.Columns.Add("dateTime", typeof(DateTime));
            logTable.Columns.Add("workCode", typeof(string));
            logTable.Columns.Add("doorNumber", typeof(int));
            return logTable;
        }

        /// <summary>
        /// This table has the same column types as the finger table but keys by version instead of
        /// finger id.
        /// </summary>
        public static DataTable GenerateFingerStrTable()
        {
            DataTable fingerStrTable = new DataTable();
            fingerStrTable.Columns.Add("version", typeof(int));
            fingerStrTable.Columns.Add("template", typeof(string));
            fingerStrTable.Columns.Add("length", typeof(int));
            return fingerStrTable;
        }
    }
}
